using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A <see cref="MultiValueDictionary{TKey, TValue}"/> that also takes null as a key. The values
    /// under null are held beside the dictionary and follow the same rules: distinct values, and
    /// the key is present only while it has at least one value.
    /// </summary>
    public class NullableKeyMultiValueDictionary<TKey, TValue> : IMultiValueDictionary<TKey, TValue>
    {
        readonly MultiValueDictionary<TKey, TValue> dictionary;
        List<TValue> nullKeyValues;

        public NullableKeyMultiValueDictionary()
        {
            dictionary = new MultiValueDictionary<TKey, TValue>();
        }

        /// <summary>
        /// Deep copy of the value lists, as the <see cref="MultiValueDictionary{TKey, TValue}"/>
        /// copy constructor makes it; the values themselves are not copied.
        /// </summary>
        public NullableKeyMultiValueDictionary(NullableKeyMultiValueDictionary<TKey, TValue> other)
        {
            dictionary = new MultiValueDictionary<TKey, TValue>(other.dictionary);
            if (other.nullKeyValues != null)
                nullKeyValues = new List<TValue>(other.nullKeyValues);
        }

        public int KeyCount
        {
            get { return dictionary.KeyCount + (nullKeyValues != null ? 1 : 0); }
        }

        public int ValueCount
        {
            get { return dictionary.ValueCount + (nullKeyValues != null ? nullKeyValues.Count : 0); }
        }

        public void Clear()
        {
            dictionary.Clear();
            nullKeyValues = null;
        }

        public void Add(TKey key, TValue value)
        {
            if (key != null)
            {
                dictionary.Add(key, value);
                return;
            }
            if (nullKeyValues == null)
                nullKeyValues = new List<TValue>();
            if (!nullKeyValues.Contains(value))
                nullKeyValues.Add(value);
        }

        public void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values) where TDerivedValue : TValue
        {
            foreach (TDerivedValue value in values)
                Add(key, value);
        }

        public void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in values)
                AddRange<TValue>(pair.Key, pair.Value);
        }

        public bool Remove(TKey key, TValue value)
        {
            if (key != null)
                return dictionary.Remove(key, value);
            if (nullKeyValues == null || !nullKeyValues.Remove(value))
                return false;
            if (nullKeyValues.Count == 0)
                nullKeyValues = null;
            return true;
        }

        public bool RemoveKey(TKey key)
        {
            if (key != null)
                return dictionary.RemoveKey(key);
            if (nullKeyValues == null)
                return false;
            nullKeyValues = null;
            return true;
        }

        /// <summary>
        /// A read-only view of the live list; an absent key gives an empty collection, never null.
        /// </summary>
        public ICollection<TValue> GetValues(TKey key)
        {
            if (key != null)
                return dictionary.GetValues(key);
            if (nullKeyValues != null)
                return nullKeyValues.AsReadOnly();
            return EmptyCollection<TValue>.Default;
        }

        public bool TryGetValues(TKey key, out ICollection<TValue> outValues)
        {
            if (key != null)
                return dictionary.TryGetValues(key, out outValues);
            outValues = GetValues(key);
            return nullKeyValues != null;
        }

        /// <summary>
        /// A new flattened copy built on each call, the null key's values last.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                List<TValue> list = new List<TValue>(dictionary.Values);
                if (nullKeyValues != null)
                    list.AddRange(nullKeyValues);
                return list;
            }
        }

        /// <summary>
        /// A copy of the keys, null last when it has values.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                List<TKey> keys = new List<TKey>(dictionary.Keys);
                if (nullKeyValues != null)
                    keys.Add(default(TKey));
                return keys;
            }
        }

        public bool ContainsKey(TKey key)
        {
            if (key != null)
                return dictionary.ContainsKey(key);
            return nullKeyValues != null;
        }

        public bool Contains(TKey key, TValue value)
        {
            if (key != null)
                return dictionary.Contains(key, value);
            return nullKeyValues != null && nullKeyValues.Contains(value);
        }

        /// <summary>
        /// Each key with each of its values, one pair per value, the null key last.
        /// </summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> WalkPairs()
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in this)
                foreach (TValue value in pair.Value)
                    yield return new KeyValuePair<TKey, TValue>(pair.Key, value);
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in dictionary)
                yield return pair;
            if (nullKeyValues != null)
                yield return new KeyValuePair<TKey, ICollection<TValue>>(default(TKey), nullKeyValues);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
