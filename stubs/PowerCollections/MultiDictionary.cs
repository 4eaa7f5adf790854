// Replacement for Wintellect.PowerCollections.MultiDictionary<TKey,TValue> (Power Collections library): a key with many values.
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Maps each key to a list of values (duplicates kept, as with allowDuplicateValues true). A key
    /// with no values left is removed.
    /// </summary>
    public class MultiDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, List<TValue>> _items = new Dictionary<TKey, List<TValue>>();

        public MultiDictionary(bool allowDuplicateValues)
        {
        }

        /// <summary>The values of a key (empty when the key is missing).</summary>
        public List<TValue> this[TKey key] => _items.TryGetValue(key, out List<TValue> values) ? values : new List<TValue>();

        public void Add(TKey key, TValue value)
        {
            if (!_items.TryGetValue(key, out List<TValue> values))
            {
                values = new List<TValue>();
                _items.Add(key, values);
            }
            values.Add(value);
        }

        public bool ContainsKey(TKey key) => _items.ContainsKey(key);

        public bool Contains(TKey key, TValue value)
        {
            return _items.TryGetValue(key, out List<TValue> values) && values.Contains(value);
        }

        /// <summary>Removes the key and all its values.</summary>
        public bool Remove(TKey key) => _items.Remove(key);

        /// <summary>Removes one occurrence of the value under the key.</summary>
        public bool Remove(TKey key, TValue value)
        {
            if (!_items.TryGetValue(key, out List<TValue> values) || !values.Remove(value))
            {
                return false;
            }
            if (values.Count == 0)
            {
                _items.Remove(key);
            }
            return true;
        }

        public void Clear() => _items.Clear();
    }
}
