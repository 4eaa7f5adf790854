/*
 * Dictionary that can also be queried by value: test for a value, remove by value, or look up the
 * key that holds a value.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public interface ITwoWayDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        bool ContainsValue(TValue value);
        bool RemoveValue(TValue value);

        bool TryGetKey(TValue value, out TKey key);
    }
}
