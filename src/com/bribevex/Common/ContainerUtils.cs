using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 容器工具。
    /// </summary>
    public static class ContainerUtils
    {
        /// <summary>
        /// 把数组追加到 result（为空时新建）并返回它。
        /// </summary>
        public static List<T> ToList<T>(this T[] array, List<T> result = null)
        {
            if (result == null)
            {
                result = new List<T>(array.Length);
            }
            result.AddRange(array);
            return result;
        }

        /// <summary>
        /// 把列表调整到 size 个元素：多的删掉，少的用 create 补齐。
        /// </summary>
        public static void Resize<T>(List<T> list, int size, Func<T> create)
        {
            if (list.Count > size)
            {
                list.RemoveRange(size, list.Count - size);
            }
            while (list.Count < size)
            {
                list.Add(create());
            }
        }

        public static T Last<T>(List<T> list)
        {
            return list[list.Count - 1];
        }
    }
}
