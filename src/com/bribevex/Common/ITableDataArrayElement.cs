/*
 * Table-row element that maps itself from a serializer, can skip its fields and reports whether it
 * is valid.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public interface ITableDataArrayElement
    {
        void MapData(ITableSerializer s, int lineIndex);

        void SkipField(ITableSerializer s, int lineIndex);

        bool Valid { get; }
    }
}
