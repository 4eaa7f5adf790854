// Replacement for Wintellect.PowerCollections.MultiDictionary<TKey,TValue> (Power Collections library): a key with many values.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>
    /// Maps each key to a collection of values. With allowDuplicateValues false an equal value is
    /// kept once per key. Count is the number of keys; a key with no values left is removed.
    /// </summary>
    public class MultiDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
    {
        private readonly Dictionary<TKey, List<TValue>> _items = new Dictionary<TKey, List<TValue>>();
        private readonly bool _allowDuplicateValues;

        public MultiDictionary(bool allowDuplicateValues)
        {
            _allowDuplicateValues = allowDuplicateValues;
        }

        /// <summary>Number of keys.</summary>
        public int Count => _items.Count;

        public ICollection<TKey> Keys => _items.Keys;

        /// <summary>Live view of the values of a key (empty when the key is missing).</summary>
        public ValueCollection this[TKey key] => new ValueCollection(this, key);

        public void Add(TKey key, TValue value)
        {
            if (!_items.TryGetValue(key, out List<TValue> values))
            {
                values = new List<TValue>();
                _items.Add(key, values);
            }
            else if (!_allowDuplicateValues)
            {
                int index = values.IndexOf(value);
                if (index >= 0)
                {
                    values[index] = value;
                    return;
                }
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

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, List<TValue>> pair in _items)
            {
                yield return new KeyValuePair<TKey, ICollection<TValue>>(pair.Key, new ValueCollection(this, pair.Key));
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The values stored under one key; changes go through to the dictionary.</summary>
        public sealed class ValueCollection : ICollection<TValue>
        {
            private readonly MultiDictionary<TKey, TValue> _owner;
            private readonly TKey _key;

            internal ValueCollection(MultiDictionary<TKey, TValue> owner, TKey key)
            {
                _owner = owner;
                _key = key;
            }

            private List<TValue> Values => _owner._items.TryGetValue(_key, out List<TValue> values) ? values : null;

            public int Count => Values?.Count ?? 0;

            public bool IsReadOnly => false;

            public void Add(TValue item) => _owner.Add(_key, item);

            public bool Remove(TValue item) => _owner.Remove(_key, item);

            public bool Contains(TValue item) => _owner.Contains(_key, item);

            public void Clear() => _owner.Remove(_key);

            public void CopyTo(TValue[] array, int arrayIndex) => Values?.CopyTo(array, arrayIndex);

            /// <summary>A copy of the values, so the caller may change the dictionary while walking it.</summary>
            public TValue[] ToArray() => Values?.ToArray() ?? new TValue[0];

            public IEnumerator<TValue> GetEnumerator()
            {
                List<TValue> values = Values;
                return values == null ? ((IEnumerable<TValue>)new TValue[0]).GetEnumerator() : values.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
