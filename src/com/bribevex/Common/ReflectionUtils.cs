/*
 * Creates an instance through Activator.CreateInstance, which picks the public constructor
 * matching the argument types; if none matches it throws MissingMethodException.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 反射工具。
    /// </summary>
    public static class ReflectionUtils
    {
        /// <summary>
        /// 用与参数匹配的构造函数创建实例。
        /// </summary>
        public static object New(Type type, object[] args)
        {
            return Activator.CreateInstance(type, args);
        }
    }
}
