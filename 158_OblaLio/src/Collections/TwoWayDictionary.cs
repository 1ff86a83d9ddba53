using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// Maps each key to one value and, the other way, each value to all the keys that map to it.
    /// The <see cref="TwoWayDictionaryType"/> says whether a value is expected to have one key
    /// (the reverse side then keeps single keys until a second one comes) or many.
    /// </summary>
    [DebuggerDisplay("KeyCount = {KeyCount}")]
    public class TwoWayDictionary<TKey, TValue>
    {
        readonly Dictionary<TKey, TValue> keyToValue = new Dictionary<TKey, TValue>();
        readonly Dictionary<TValue, List<TKey>> valueToKeys = new Dictionary<TValue, List<TKey>>();
        readonly TwoWayDictionaryType type;

        public TwoWayDictionary()
            : this(TwoWayDictionaryType.DuplicateValuesAreRare)
        { }

        public TwoWayDictionary(TwoWayDictionaryType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Maps the key to the value, replacing the value the key had before.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            RemoveKey(key);
            keyToValue.Add(key, value);
            List<TKey> keys;
            if (!valueToKeys.TryGetValue(value, out keys))
            {
                keys = new List<TKey>(type == TwoWayDictionaryType.DuplicateValuesAreCommon ? 4 : 1);
                valueToKeys.Add(value, keys);
            }
            keys.Add(key);
        }

        /// <summary>
        /// Removes the key and its value; a value left with no key is removed too.
        /// </summary>
        public bool RemoveKey(TKey key)
        {
            TValue value;
            if (!keyToValue.TryGetValue(key, out value))
                return false;
            keyToValue.Remove(key);
            List<TKey> keys = valueToKeys[value];
            keys.Remove(key);
            if (keys.Count == 0)
                valueToKeys.Remove(value);
            return true;
        }

        /// <summary>
        /// Removes the value and every key that maps to it.
        /// </summary>
        public bool RemoveValue(TValue value)
        {
            List<TKey> keys;
            if (!valueToKeys.TryGetValue(value, out keys))
                return false;
            valueToKeys.Remove(value);
            foreach (TKey key in keys)
                keyToValue.Remove(key);
            return true;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return keyToValue.TryGetValue(key, out value);
        }

        /// <summary>
        /// The keys that map to the value; empty if none does.
        /// </summary>
        public ICollection<TKey> GetKeys(TValue value)
        {
            List<TKey> keys;
            if (!valueToKeys.TryGetValue(value, out keys))
                return EmptyCollection<TKey>.Default;
            return keys.AsReadOnly();
        }

        public bool ContainsKey(TKey key)
        {
            return keyToValue.ContainsKey(key);
        }

        public bool ContainsValue(TValue value)
        {
            return valueToKeys.ContainsKey(value);
        }

        public ICollection<TKey> Keys
        {
            get { return keyToValue.Keys; }
        }

        /// <summary>
        /// Each value once, however many keys map to it.
        /// </summary>
        public ICollection<TValue> UniqueValues
        {
            get { return valueToKeys.Keys; }
        }

        public int KeyCount
        {
            get { return keyToValue.Count; }
        }

        public int Count
        {
            get { return keyToValue.Count; }
        }

        public void Clear()
        {
            keyToValue.Clear();
            valueToKeys.Clear();
        }
    }
}
