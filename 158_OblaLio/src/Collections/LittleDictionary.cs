using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary for a handful of entries: the pairs are kept in a list in the order added and
    /// looked up by a linear search, which for few keys is cheaper than hashing.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public class LittleDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>
    {
        readonly List<KeyValuePair<TKey, TValue>> entries;
        readonly IEqualityComparer<TKey> comparer;

        public LittleDictionary()
            : this(0, null)
        { }

        public LittleDictionary(int capacity)
            : this(capacity, null)
        { }

        public LittleDictionary(IEqualityComparer<TKey> comparer)
            : this(0, comparer)
        { }

        public LittleDictionary(int capacity, IEqualityComparer<TKey> comparer)
        {
            entries = new List<KeyValuePair<TKey, TValue>>(capacity);
            this.comparer = comparer ?? EqualityComparer<TKey>.Default;
        }

        public LittleDictionary(IEnumerable<KeyValuePair<TKey, TValue>> pairs)
            : this()
        {
            foreach (var pair in pairs)
                Add(pair.Key, pair.Value);
        }

        int Find(TKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            for (int i = 0; i < entries.Count; i++)
                if (comparer.Equals(entries[i].Key, key))
                    return i;
            return -1;
        }

        public void Add(TKey key, TValue value)
        {
            if (Find(key) >= 0)
                throw new ArgumentException("An item with the same key has already been added.");
            entries.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public bool ContainsKey(TKey key)
        {
            return Find(key) >= 0;
        }

        public bool Remove(TKey key)
        {
            int i = Find(key);
            if (i < 0)
                return false;
            entries.RemoveAt(i);
            return true;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            int i = Find(key);
            if (i < 0)
            {
                value = default(TValue);
                return false;
            }
            value = entries[i].Value;
            return true;
        }

        public TValue this[TKey key]
        {
            get
            {
                int i = Find(key);
                if (i < 0)
                    throw new KeyNotFoundException();
                return entries[i].Value;
            }
            set
            {
                int i = Find(key);
                if (i < 0)
                    entries.Add(new KeyValuePair<TKey, TValue>(key, value));
                else
                    entries[i] = new KeyValuePair<TKey, TValue>(key, value);
            }
        }

        public ICollection<TKey> Keys
        {
            get { return entries.ConvertAll(e => e.Key); }
        }

        public ICollection<TValue> Values
        {
            get { return entries.ConvertAll(e => e.Value); }
        }

        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys
        {
            get { return Keys; }
        }

        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values
        {
            get { return Values; }
        }

        public int Count
        {
            get { return entries.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            entries.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            entries.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
