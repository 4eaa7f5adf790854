/*
 * Dictionary keyed by two values at once. Its keys are exposed as PowerCollections Pair objects,
 * and AddAll merges in the entries of another dictionary of the same shape.
 */
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    public interface IPairKeyDictionary<TKey1, TKey2, TValue>
    {
        void AddAll(IPairKeyDictionary<TKey1, TKey2, TValue> propDic);

        /// <summary>
        /// The indexer is get-only, so entries can only be added through Add or AddAll.
        /// </summary>
        TValue this[TKey1 key1, TKey2 key2] { get; }

        ICollection<Pair<TKey1, TKey2>> Keys { get; }

        bool TryGetValue(TKey1 k1, TKey2 k2, out TValue value);

        void Add(TKey1 k1, TKey2 k2, TValue value);

        bool Remove(TKey1 k1, TKey2 k2);
    }
}
