/*
 * Stores values under two keys combined into a PowerCollections Pair, on top of the
 * PowerCollections OrderedDictionary, so entries follow that base's key order. Every two-key
 * member builds a Pair from its arguments and forwards it to the pair-keyed base member. AddAll
 * copies another two-key dictionary into this one.
 */
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    public class OrderredPairKeyDictionary<TKey1, TKey2, TValue> : Wintellect.PowerCollections.OrderedDictionary<Pair<TKey1, TKey2>, TValue>, IPairKeyDictionary<TKey1, TKey2, TValue>
    {
        /// <summary>
        /// A null source does nothing; each source key is written through the indexer, so a key
        /// already present takes the source's value instead of raising a duplicate error.
        /// </summary>
        public void AddAll(IPairKeyDictionary<TKey1, TKey2, TValue> propDic)
        {
            if (propDic == null)
            {
                return;
            }

            foreach (Pair<TKey1, TKey2> key in propDic.Keys)
            {
                this[key] = propDic[key.First, key.Second];
            }
        }

        public override ICollection<Pair<TKey1, TKey2>> Keys
        {
            get
            {
                return base.Keys;
            }
        }

        public TValue this[TKey1 key1, TKey2 key2]
        {
            get
            {
                Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(key1, key2);
                return base[pair];
            }
            set
            {
                Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(key1, key2);
                base[pair] = value;
            }
        }

        public bool TryGetValue(TKey1 k1, TKey2 k2, out TValue value)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            return base.TryGetValue(pair, out value);
        }

        public void Add(TKey1 k1, TKey2 k2, TValue value)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            base.Add(pair, value);
        }

        public bool Remove(TKey1 k1, TKey2 k2)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            return base.Remove(pair);
        }
    }
}
