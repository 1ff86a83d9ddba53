using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A mapping from a main key and an equivalence key to values. Main keys are hashed; under each
    /// main key the equivalence keys are matched by the comparer's Equals alone (they are never
    /// hashed, so a comparer that cannot hash, such as one matching planes by geometry, serves).
    /// </summary>
    public class MixedKeyEquivalenceDictionary<TMainKey, TEquivalenceKey, TValue> : IMixedKeyEquivalenceDictionary<TMainKey, TEquivalenceKey, TValue>
    {
        private readonly Dictionary<TMainKey, List<KeyValuePair<TEquivalenceKey, TValue>>> entries = new Dictionary<TMainKey, List<KeyValuePair<TEquivalenceKey, TValue>>>();
        private readonly IEqualityComparer<TEquivalenceKey> equivalenceComparer;
        private int count;

        public MixedKeyEquivalenceDictionary(IEqualityComparer<TEquivalenceKey> equivalenceComparer)
        {
            this.equivalenceComparer = equivalenceComparer ?? EqualityComparer<TEquivalenceKey>.Default;
        }

        public ICollection<TMainKey> MainKeys
        {
            get { return entries.Keys; }
        }

        public int Count
        {
            get { return count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Reading a missing pair throws, as a dictionary does; setting adds the pair or replaces its value.
        /// </summary>
        public TValue this[TMainKey keyA, TEquivalenceKey keyB]
        {
            get
            {
                TValue value;
                if (!TryGetValue(keyA, keyB, out value))
                    throw new KeyNotFoundException();
                return value;
            }
            set
            {
                List<KeyValuePair<TEquivalenceKey, TValue>> list;
                if (!entries.TryGetValue(keyA, out list))
                {
                    list = new List<KeyValuePair<TEquivalenceKey, TValue>>();
                    entries.Add(keyA, list);
                }
                int index = IndexOf(list, keyB);
                if (index >= 0)
                {
                    list[index] = new KeyValuePair<TEquivalenceKey, TValue>(list[index].Key, value);
                }
                else
                {
                    list.Add(new KeyValuePair<TEquivalenceKey, TValue>(keyB, value));
                    count++;
                }
            }
        }

        public bool TryGetValue(TMainKey keyA, TEquivalenceKey keyB, out TValue value)
        {
            List<KeyValuePair<TEquivalenceKey, TValue>> list;
            if (entries.TryGetValue(keyA, out list))
            {
                int index = IndexOf(list, keyB);
                if (index >= 0)
                {
                    value = list[index].Value;
                    return true;
                }
            }
            value = default(TValue);
            return false;
        }

        public bool ContainsKeys(TMainKey keyA, TEquivalenceKey keyB)
        {
            TValue value;
            return TryGetValue(keyA, keyB, out value);
        }

        public bool Remove(TMainKey keyA, TEquivalenceKey keyB)
        {
            List<KeyValuePair<TEquivalenceKey, TValue>> list;
            if (!entries.TryGetValue(keyA, out list))
                return false;
            int index = IndexOf(list, keyB);
            if (index < 0)
                return false;
            list.RemoveAt(index);
            count--;
            if (list.Count == 0)
                entries.Remove(keyA);
            return true;
        }

        /// <summary>
        /// Removes every value held under the main key.
        /// </summary>
        public bool Remove(TMainKey keyA)
        {
            List<KeyValuePair<TEquivalenceKey, TValue>> list;
            if (!entries.TryGetValue(keyA, out list))
                return false;
            count -= list.Count;
            entries.Remove(keyA);
            return true;
        }

        public void Add(MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue> item)
        {
            if (ContainsKeys(item.KeyA, item.KeyB))
                throw new ArgumentException("An item with the same keys has already been added.");
            this[item.KeyA, item.KeyB] = item.Value;
        }

        public void Clear()
        {
            entries.Clear();
            count = 0;
        }

        public bool Contains(MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.KeyA, item.KeyB, out value) && EqualityComparer<TValue>.Default.Equals(value, item.Value);
        }

        public void CopyTo(MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue>[] array, int arrayIndex)
        {
            foreach (MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue> item in this)
                array[arrayIndex++] = item;
        }

        public bool Remove(MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue> item)
        {
            return Contains(item) && Remove(item.KeyA, item.KeyB);
        }

        public IEnumerator<MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue>> GetEnumerator()
        {
            foreach (KeyValuePair<TMainKey, List<KeyValuePair<TEquivalenceKey, TValue>>> entry in entries)
            {
                foreach (KeyValuePair<TEquivalenceKey, TValue> pair in entry.Value)
                    yield return new MixedKeyValueTriple<TMainKey, TEquivalenceKey, TValue>(entry.Key, pair.Key, pair.Value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private int IndexOf(List<KeyValuePair<TEquivalenceKey, TValue>> list, TEquivalenceKey key)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (equivalenceComparer.Equals(list[i].Key, key))
                    return i;
            }
            return -1;
        }
    }
}
