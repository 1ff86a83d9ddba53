using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary for a handful of entries: the pairs are kept in a list in the order added and
    /// looked up by a linear search, which for few keys is cheaper than hashing. It is that list, so
    /// callers may also read the pairs by position.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public class LittleDictionary<TKey, TValue> : List<KeyValuePair<TKey, TValue>>, IDictionary<TKey, TValue>, IReadOnlyDictionary<TKey, TValue>
    {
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
            : base(capacity)
        {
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
            for (int i = 0; i < this.Count; i++)
                if (comparer.Equals(base[i].Key, key))
                    return i;
            return -1;
        }

        public void Add(TKey key, TValue value)
        {
            if (Find(key) >= 0)
                throw new ArgumentException("An item with the same key has already been added.");
            base.Add(new KeyValuePair<TKey, TValue>(key, value));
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
            base.RemoveAt(i);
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
            value = base[i].Value;
            return true;
        }

        public TValue this[TKey key]
        {
            get
            {
                int i = Find(key);
                if (i < 0)
                    throw new KeyNotFoundException();
                return base[i].Value;
            }
            set
            {
                int i = Find(key);
                if (i < 0)
                    base.Add(new KeyValuePair<TKey, TValue>(key, value));
                else
                    base[i] = new KeyValuePair<TKey, TValue>(key, value);
            }
        }

        public ICollection<TKey> Keys
        {
            get { return this.ConvertAll(e => e.Key); }
        }

        public ICollection<TValue> Values
        {
            get { return this.ConvertAll(e => e.Value); }
        }

        IEnumerable<TKey> IReadOnlyDictionary<TKey, TValue>.Keys
        {
            get { return Keys; }
        }

        IEnumerable<TValue> IReadOnlyDictionary<TKey, TValue>.Values
        {
            get { return Values; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public new void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public new bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.Key, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public new bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && Remove(item.Key);
        }
    }
}
