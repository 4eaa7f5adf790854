/*
 * Lets Unity serialize a dictionary by mirroring it into two parallel lists. OnBeforeSerialize
 * copies the pairs out in the dictionary's enumeration order, and OnAfterDeserialize rebuilds the
 * dictionary from the lists by index. All reads and writes go through the private dictionary; the
 * lists hold data only around serialization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 可被 JsonUtility 序列化的字典：序列化前把内容写入键、值两个列表，反序列化后再由列表重建。
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : ISerializationCallbackReceiver
    {
        [SerializeField]
        private List<TKey> _keys = new List<TKey>();

        [SerializeField]
        private List<TValue> _values = new List<TValue>();

        /// <summary>
        /// Unity doesn't serialize this field, so its contents survive only through the two lists.
        /// </summary>
        private readonly Dictionary<TKey, TValue> _dictionary = new Dictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get { return _dictionary[key]; }
            set { _dictionary[key] = value; }
        }

        public bool ContainsKey(TKey key)
        {
            return _dictionary.ContainsKey(key);
        }

        public void Add(TKey key, TValue value)
        {
            _dictionary.Add(key, value);
        }

        public void OnBeforeSerialize()
        {
            _keys.Clear();
            _values.Clear();
            foreach (var pair in _dictionary)
            {
                _keys.Add(pair.Key);
                _values.Add(pair.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            _dictionary.Clear();
            // If the lists differ in length, the extra entries of the longer one are ignored, and
            // a repeated key keeps the value of its last occurrence because the indexer
            // overwrites.
            for (int i = 0; i < _keys.Count && i < _values.Count; i++)
            {
                _dictionary[_keys[i]] = _values[i];
            }
        }
    }
}
