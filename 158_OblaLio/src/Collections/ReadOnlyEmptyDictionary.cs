using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary that is always empty: lookups find nothing and every change throws.
    /// </summary>
    internal sealed class ReadOnlyEmptyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        public TValue this[TKey key]
        {
            get { throw new KeyNotFoundException(); }
            set { throw new NotSupportedException(); }
        }

        public ICollection<TKey> Keys
        {
            get { return EmptyCollection<TKey>.Default; }
        }

        public ICollection<TValue> Values
        {
            get { return EmptyCollection<TValue>.Default; }
        }

        public int Count
        {
            get { return 0; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void Add(TKey key, TValue value)
        {
            throw new NotSupportedException();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return false;
        }

        public bool ContainsKey(TKey key)
        {
            return false;
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
        }

        public bool Remove(TKey key)
        {
            throw new NotSupportedException();
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            throw new NotSupportedException();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            value = default(TValue);
            return false;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
