/*
 * Enum helpers built on System.Enum: a -1 sentinel value, a defined-value check, and a
 * name-to-value map.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 类型与枚举工具。
    /// </summary>
    public static class TypeUtils
    {
        /// <summary>
        /// 枚举的无效值 -1。
        /// </summary>
        public static T GetEnumInvalid<T>()
        {
            // Enum.ToObject accepts numbers with no named member, so this returns -1 as T even
            // when T defines no such value; a T that isn't an enum throws ArgumentException.
            return (T)Enum.ToObject(typeof(T), -1);
        }

        public static bool IsEnumDefined(this Enum value)
        {
            // A combination of flags that isn't itself a named value returns false.
            return Enum.IsDefined(value.GetType(), value);
        }

        public static string GetTypeNameWithoutNamespace<T>()
        {
            return typeof(T).Name;
        }

        /// <summary>
        /// 枚举名到枚举值（装箱）的有序映射，按名字区分大小写。
        /// </summary>
        public static SortedDictionary<string, object> GetEnumSortedDictionary<T>()
        {
            // Ordinal comparison sorts by character code, so "Zeta" comes before "alpha".
            var result = new SortedDictionary<string, object>(StringComparer.Ordinal);
            foreach (var name in Enum.GetNames(typeof(T)))
            {
                // Names that share one value each get their own entry.
                result[name] = Enum.Parse(typeof(T), name);
            }
            return result;
        }
    }
}
