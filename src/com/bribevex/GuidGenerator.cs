/*
 * Keeps one counter per ObjectType in memory, so the first id of each type gets serial 1.
 */
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex
{
    /// <summary>
    /// 生成对象 Guid：高 8 位是对象类型，低 56 位是该类型的递增序号，不会重复。
    /// </summary>
    public class GuidGenerator
    {
        private readonly Dictionary<ObjectType, ulong> _serials = new Dictionary<ObjectType, ulong>();

        public ulong GenerateGUID(ObjectType objectType)
        {
            ulong serial;
            _serials.TryGetValue(objectType, out serial);
            ++serial;
            _serials[objectType] = serial;
            // Example: type value 3 with serial 5 gives 0x0300000000000005.
            return ((ulong)objectType << 56) | serial;
        }
    }
}
