/*
 * Reads typed table fields for a given line index into ref variables. Each Parse returns the
 * serializer, so calls can be chained, for example s.Parse(i, ref a).Parse(i, ref b). The
 * overloads cover integers, bool, float, strings, int, float and string arrays, Unity vectors and
 * Color.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public interface ITableSerializer
    {
        ITableSerializer Parse(int lineIndex, ref int value);
        ITableSerializer Parse(int lineIndex, ref uint value);
        ITableSerializer Parse(int lineIndex, ref bool value);
        ITableSerializer Parse(int lineIndex, ref long value);
        ITableSerializer Parse(int lineIndex, ref ulong value);
        ITableSerializer Parse(int lineIndex, ref float value);
        ITableSerializer Parse(int lineIndex, ref string value);
        ITableSerializer Parse(int lineIndex, ref string[] value);

        ITableSerializer Parse(int lineIndex, ref int[] value);
        ITableSerializer Parse(int lineIndex, ref float[] value);

        ITableSerializer Parse(int lineIndex, ref Vector2 value);
        ITableSerializer Parse(int lineIndex, ref Vector3 value);
        ITableSerializer Parse(int lineIndex, ref Vector4 value);
        ITableSerializer Parse(int lineIndex, ref Color value);

        /// <summary>
        /// The generic forms take an extra T value, named as a default enum value, alongside the
        /// ref target; how it is applied is left to the implementation.
        /// </summary>
        ITableSerializer Parse<T>(int lineIndex, ref T value, T defualtEnumValue);
        ITableSerializer Parse<T>(int lineIndex, ref T[] value, T defualtEnumValue);

        void SkipField(int lineIndex);
    }
}
