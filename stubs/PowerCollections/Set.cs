// Replacement for Wintellect.PowerCollections.Set<T> (Power Collections library): an unordered hash set.
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>Unordered set of distinct items, backed by a HashSet.</summary>
    public class Set<T> : ICollection<T>
    {
        private readonly HashSet<T> _items = new HashSet<T>();

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        /// <summary>Adds the item; returns true when it was already present (as PowerCollections does).</summary>
        public bool Add(T item)
        {
            return !_items.Add(item);
        }

        void ICollection<T>.Add(T item)
        {
            _items.Add(item);
        }

        public bool Contains(T item) => _items.Contains(item);

        public bool Remove(T item) => _items.Remove(item);

        public void Clear() => _items.Clear();

        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public T[] ToArray()
        {
            T[] array = new T[_items.Count];
            _items.CopyTo(array);
            return array;
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }
}
