/*
 * The same two-key wrapper as the ordered version, but over a plain Dictionary keyed by Pair, so
 * no key order is kept. Two-key members build a Pair and call the matching single-Pair Dictionary
 * member.
 */
using System.Collections.Generic;
using Wintellect.PowerCollections;

namespace com.bribevex.Common
{
    public class PairKeyDictionary<TKey1, TKey2, TValue> : Dictionary<Pair<TKey1, TKey2>, TValue>, IPairKeyDictionary<TKey1, TKey2, TValue>
    {
        public void AddAll(IPairKeyDictionary<TKey1, TKey2, TValue> propDic)
        {
            if (propDic == null)
            {
                return;
            }

            foreach (Pair<TKey1, TKey2> key in propDic.Keys)
            {
                // A null source is ignored, and keys already present are overwritten with the
                // source's values.
                this[key] = propDic[key.First, key.Second];
            }
        }

        public new ICollection<Pair<TKey1, TKey2>> Keys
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
                // this[pair] takes one argument, so it binds to the Dictionary indexer, not back
                // to the two-key indexer; the same holds for the single-Pair calls in TryGetValue,
                // Add and Remove below.
                return this[pair];
            }
            set
            {
                Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(key1, key2);
                this[pair] = value;
            }
        }

        public bool TryGetValue(TKey1 k1, TKey2 k2, out TValue value)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            return this.TryGetValue(pair, out value);
        }

        public void Add(TKey1 k1, TKey2 k2, TValue value)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            this.Add(pair, value);
        }

        public bool Remove(TKey1 k1, TKey2 k2)
        {
            Pair<TKey1, TKey2> pair = new Pair<TKey1, TKey2>(k1, k2);
            return this.Remove(pair);
        }
    }
}
