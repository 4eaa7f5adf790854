// Replacement for Wintellect.PowerCollections.Set<T> (Power Collections library): an unordered hash set.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>Unordered set of distinct items, backed by a HashSet.</summary>
    public class Set<T> : IEnumerable<T>
    {
        private readonly HashSet<T> _items = new HashSet<T>();

        public int Count => _items.Count;

        /// <summary>Adds the item; returns true when it was already present (as PowerCollections does).</summary>
        public bool Add(T item)
        {
            return !_items.Add(item);
        }

        public bool Contains(T item) => _items.Contains(item);

        public void Clear() => _items.Clear();

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
