using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public static class EmptyMultiValueDictionary<TKey, TValue>
    {
        /// <summary>
        /// One shared instance per type pair: it holds no key, and every change throws.
        /// </summary>
        public static readonly IMultiValueDictionary<TKey, TValue> Default = new ReadOnlyEmptyMultiValueDictionary();

        private sealed class ReadOnlyEmptyMultiValueDictionary : IMultiValueDictionary<TKey, TValue>
        {
            public int KeyCount
            {
                get { return 0; }
            }

            public int ValueCount
            {
                get { return 0; }
            }

            public ICollection<TKey> Keys
            {
                get { return EmptyCollection<TKey>.Default; }
            }

            public ICollection<TValue> Values
            {
                get { return EmptyCollection<TValue>.Default; }
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public void Add(TKey key, TValue value)
            {
                throw new NotSupportedException();
            }

            public void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values) where TDerivedValue : TValue
            {
                throw new NotSupportedException();
            }

            public void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values)
            {
                throw new NotSupportedException();
            }

            public bool Remove(TKey key, TValue value)
            {
                throw new NotSupportedException();
            }

            public bool RemoveKey(TKey key)
            {
                throw new NotSupportedException();
            }

            public ICollection<TValue> GetValues(TKey key)
            {
                return EmptyCollection<TValue>.Default;
            }

            public bool ContainsKey(TKey key)
            {
                return false;
            }

            public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
            {
                yield break;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
