using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// Maps each key to one value and, the other way, each value to all the keys that map to it.
    /// The <see cref="TwoWayDictionaryType"/> says whether a value is expected to have one key
    /// (the reverse side then keeps single keys until a second one comes) or many; with
    /// <see cref="TwoWayDictionaryType.KeysHaveMultipleValuesAndValuesHaveMultipleKeys"/> a key keeps
    /// every value it is added under.
    /// </summary>
    [DebuggerDisplay("KeyCount = {KeyCount}")]
    public class TwoWayDictionary<TKey, TValue> : ICollection<KeyValuePair<TKey, TValue>>
    {
        readonly Dictionary<TKey, List<TValue>> keyToValues = new Dictionary<TKey, List<TValue>>();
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
        /// Maps the key to the value, replacing the value the key had before (many-to-many: adding
        /// the value to the key's values).
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (type != TwoWayDictionaryType.KeysHaveMultipleValuesAndValuesHaveMultipleKeys)
                RemoveKey(key);
            else if (keyToValues.TryGetValue(key, out values) && values.Contains(value))
                return;
            if (!keyToValues.TryGetValue(key, out values))
            {
                values = new List<TValue>(1);
                keyToValues.Add(key, values);
            }
            values.Add(value);
            List<TKey> keys;
            if (!valueToKeys.TryGetValue(value, out keys))
            {
                keys = new List<TKey>(type == TwoWayDictionaryType.DuplicateValuesAreCommon ? 4 : 1);
                valueToKeys.Add(value, keys);
            }
            keys.Add(key);
        }

        /// <summary>
        /// Removes the key and its values; a value left with no key is removed too.
        /// </summary>
        public bool RemoveKey(TKey key)
        {
            List<TValue> values;
            if (!keyToValues.TryGetValue(key, out values))
                return false;
            keyToValues.Remove(key);
            foreach (TValue value in values)
            {
                List<TKey> keys = valueToKeys[value];
                keys.Remove(key);
                if (keys.Count == 0)
                    valueToKeys.Remove(value);
            }
            return true;
        }

        /// <summary>
        /// Removes the value and every key that maps to it (many-to-many: a key left with no value).
        /// </summary>
        public bool RemoveValue(TValue value)
        {
            List<TKey> keys;
            if (!valueToKeys.TryGetValue(value, out keys))
                return false;
            valueToKeys.Remove(value);
            foreach (TKey key in keys)
            {
                List<TValue> values = keyToValues[key];
                values.Remove(value);
                if (values.Count == 0)
                    keyToValues.Remove(key);
            }
            return true;
        }

        /// <summary>
        /// The key's value (many-to-many: the first it was added under).
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            List<TValue> values;
            if (keyToValues.TryGetValue(key, out values))
            {
                value = values[0];
                return true;
            }
            value = default(TValue);
            return false;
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
            return keyToValues.ContainsKey(key);
        }

        public bool ContainsValue(TValue value)
        {
            return valueToKeys.ContainsKey(value);
        }

        public ICollection<TKey> Keys
        {
            get { return keyToValues.Keys; }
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
            get { return keyToValues.Count; }
        }

        public int Count
        {
            get { return keyToValues.Count; }
        }

        public void Clear()
        {
            keyToValues.Clear();
            valueToKeys.Clear();
        }

        /// <summary>
        /// Every key with each of its values, one pair per key and value.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, List<TValue>> entry in keyToValues)
                foreach (TValue value in entry.Value)
                    yield return new KeyValuePair<TKey, TValue>(entry.Key, value);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // As a collection of its key-value pairs (124 SheetMetalUnfoldInfoDef saves the pairs as an array).
        int ICollection<KeyValuePair<TKey, TValue>>.Count
        {
            get { return keyToValues.Values.Sum(values => values.Count); }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get { return false; }
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            List<TValue> values;
            return keyToValues.TryGetValue(item.Key, out values) && values.Contains(item.Value);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<TKey, TValue> pair in this)
                array[arrayIndex++] = pair;
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            List<TValue> values;
            if (!keyToValues.TryGetValue(item.Key, out values) || !values.Remove(item.Value))
                return false;
            if (values.Count == 0)
                keyToValues.Remove(item.Key);
            List<TKey> keys = valueToKeys[item.Value];
            keys.Remove(item.Key);
            if (keys.Count == 0)
                valueToKeys.Remove(item.Value);
            return true;
        }
    }
}
