// Replacement for Wintellect.PowerCollections.OrderedDictionary<TKey,TValue> (Power Collections library): a dictionary enumerated in key order.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>Dictionary kept sorted by key (Comparer&lt;TKey&gt;.Default), backed by a SortedDictionary.</summary>
    public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly SortedDictionary<TKey, TValue> _items = new SortedDictionary<TKey, TValue>();

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        /// <summary>Gets the value (throws KeyNotFoundException when missing) or sets/replaces it.</summary>
        public virtual TValue this[TKey key]
        {
            get => _items[key];
            set => _items[key] = value;
        }

        /// <summary>Keys in sorted order.</summary>
        public virtual ICollection<TKey> Keys => _items.Keys;

        /// <summary>Values in the order of their keys.</summary>
        public virtual ICollection<TValue> Values => _items.Values;

        /// <summary>Adds a new key; throws ArgumentException when the key is already present.</summary>
        public void Add(TKey key, TValue value) => _items.Add(key, value);

        public void Add(KeyValuePair<TKey, TValue> item) => _items.Add(item.Key, item.Value);

        public bool ContainsKey(TKey key) => _items.ContainsKey(key);

        public bool TryGetValue(TKey key, out TValue value) => _items.TryGetValue(key, out value);

        public bool Remove(TKey key) => _items.Remove(key);

        public void Clear() => _items.Clear();

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return _items.TryGetValue(item.Key, out TValue value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && _items.Remove(item.Key);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) => ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex);

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
