/*
 * Keeps a one-to-one map as two dictionaries: Forward from key to value and Reverse from value to
 * key. Every write updates both, so either side can be looked up directly. Adds reject a repeated
 * key or value, the indexer setter replaces pairs on both sides, and removal by key or by value
 * clears the matching entry in each map. Enumeration, Count, Keys and Values all read Forward.
 */
using System.Collections;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class TwoWayDictionary<TKey, TValue> : ITwoWayDictionary<TKey, TValue>
    {
        /// <summary>
        /// Reverse holds the inverted pairs of Forward; values act as Reverse keys, so they must be
        /// unique and non-null.
        /// </summary>
        private readonly IDictionary<TKey, TValue> Forward = new Dictionary<TKey, TValue>();
        private readonly IDictionary<TValue, TKey> Reverse = new Dictionary<TValue, TKey>();

        #region Constructors
        public TwoWayDictionary()
        {
        }

        /// <summary>
        /// Each item goes through Add, so a repeated key or value throws partway through, keeping
        /// the items added before it.
        /// </summary>
        public TwoWayDictionary(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            foreach (var item in items)
                this.Add(item);
        }
        #endregion

        #region Enumeration
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return Forward.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            Forward.Clear();
            Reverse.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            // The pair matches only when the key exists and the stored value Equals item.Value.
            if (TryGetValue(item.Key, out value))
                return item.Value.Equals(value);
            return false;
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Writes in Forward's enumeration order and does no length check of its own.
            foreach (var item in Forward)
                array[arrayIndex++] = item;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && Remove(item.Key);
        }

        public int Count
        {
            get { return Forward.Count; }
        }

        public bool IsReadOnly
        {
            // Both inner maps are writable Dictionary instances, so this is false.
            get { return Forward.IsReadOnly && Reverse.IsReadOnly; }
        }
        #endregion

        #region IDictionary<K, V>
        public void Add(TKey key, TValue value)
        {
            // A value that another key holds throws before either map is written, as a duplicate
            // key does in Forward.Add, so the two maps stay in step.
            if (Reverse.ContainsKey(value))
                throw new System.ArgumentException("An item with the same value has already been added.");
            Forward.Add(key, value);
            Reverse.Add(value, key);
        }

        public bool ContainsKey(TKey key)
        {
            return Forward.ContainsKey(key);
        }

        public bool Remove(TKey key)
        {
            if (!ContainsKey(key))
                return false;
            return Reverse.Remove(Forward[key]) && Forward.Remove(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return Forward.TryGetValue(key, out value);
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                // A missing key gives default(TValue) instead of throwing.
                TryGetValue(key, out value);
                return value;
            }
            set
            {
                // The old pair of this key, and the pair of any other key holding the value, are
                // removed first so the new value is mapped back to this key only.
                if (ContainsKey(key))
                    Remove(key);
                // Example: with a→1 and b→2, setting this[a] = 2 drops a→1, then drops b→2, then
                // adds a→2, leaving only a→2.
                RemoveValue(value);

                Add(key, value);
            }
        }

        public ICollection<TKey> Keys
        {
            get { return Forward.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return Forward.Values; }
        }
        #endregion

        #region IReversable<TKey, TValue>
        public bool ContainsValue(TValue value)
        {
            return Reverse.ContainsKey(value);
        }

        public bool RemoveValue(TValue value)
        {
            if (!ContainsValue(value))
                return false;
            // Removes the key that holds the value from Forward, then the value from Reverse;
            // returns false when the value is absent.
            return Forward.Remove(Reverse[value]) && Reverse.Remove(value);
        }

        public bool TryGetKey(TValue value, out TKey key)
        {
            return Reverse.TryGetValue(value, out key);
        }
        #endregion
    }
}
