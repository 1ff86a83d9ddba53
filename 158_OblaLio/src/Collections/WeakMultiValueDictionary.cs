using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Implements a multi-value dictionary by holding a dictionary mapping from key to
    /// a mutable collection of values. Provides operations to add or remove values,
    /// check for the existence of a specific key/value mapping, or including the set
    /// of values for a particular key. 
    /// </summary>
    /// <typeparam name="TKey">The key type.</typeparam>
    /// <typeparam name="TValue">The value type.</typeparam>
    public class WeakMultiValueDictionary<TKey, TValue> : Purgeable, IMultiValueDictionary<TKey, TValue>
        where TValue : class
    {
        /// <summary>
        /// Allows the consumer of this collection to provide a compaction check.
        /// If this check is provided, the dictionary will run it before attempting
        /// to compact. If it returns false, the dictionary will not be compacted.
        /// 
        /// Note that a consumer-provided compaction check can lead to extreme bloat
        /// of the internal storage of this collection.
        /// </summary>
        public delegate bool CompactionCheck();

        private readonly EqualityComparison<TValue> comparison;
        private readonly CompactionCheck compactionCheck;
        private readonly Dictionary<TKey, WeakList<TValue>> dictionary = new Dictionary<TKey, WeakList<TValue>>();

        public WeakMultiValueDictionary(EqualityComparison<TValue> comparison)
        {
            this.comparison = comparison;
        }

        public WeakMultiValueDictionary(EqualityComparison<TValue> comparison, CompactionCheck compactionCheck)
        {
            this.comparison = comparison;
            this.compactionCheck = compactionCheck;
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            foreach (KeyValuePair<TKey, WeakList<TValue>> pair in dictionary)
                yield return new KeyValuePair<TKey, ICollection<TValue>>(pair.Key, pair.Value.LiveItems);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int KeyCount
        {
            get
            {
                int count = 0;
                foreach (KeyValuePair<TKey, WeakList<TValue>> pair in dictionary)
                {
                    if (pair.Value.AnyAlive)
                        ++count;
                }
                return count;
            }
        }

        public int ValueCount
        {
            get 
            {
                int count = 0;
                foreach (KeyValuePair<TKey,WeakList<TValue>> pair in dictionary)
                {
                    count += pair.Value.LiveItems.Count;
                }
                return count;
            }
        }

        public void Clear()
        {
            dictionary.Clear();
        }

        public void Add(TKey key, TValue value)
        {
            // The value is added only if no live value for the key already matches it under the
            // supplied comparison.
            DemandValue(key, delegate(TValue p) { return comparison(p, value); }, delegate(TKey k) { return value; });
        }

        public TValue DemandValue(TKey key, Predicate<TValue> equal, Converter<TKey, TValue> getValue)
        {
            WeakList<TValue> list;
            if (!dictionary.TryGetValue(key, out list))
            {
                list = new WeakList<TValue>();
                dictionary.Add(key, list);
            }
            bool found = false;
            foreach (TValue test in list)
            {
                // Enumeration yields null for collected items, which marks the list as worth
                // compacting.
                if (test == null)
                    found = true; // there was null test entry
                else if (equal.Invoke(test))
                {
                    // Compacting here is allowed because the loop returns immediately and does not
                    // continue enumerating the modified list.
                    if (found) // found one and saw another null, do a compaction
                        list.Compact();
                    return test;
                }
            }
            // compact before adding if we saw null entries
            // because we didn't find anything, add the value
            if (found)
                list.Compact();
            // getValue runs only when no live match exists; its result is not checked for null
            // before being added.
            TValue value = getValue.Invoke(key);
            list.AddWithoutCompacting(value);

            // The list just added to is skipped so the new value is never considered for removal
            // while in use by the caller.
            if (dictionary.Count > 1)
            {
                if (compactionCheck == null || compactionCheck())
                    Compact(list);
            }

            return value;
        }

        public void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values)
            where TDerivedValue : TValue
        {
            foreach (TValue value in values)
                Add(key, value);
        }

        public void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in values)
                AddRange<TValue>(pair.Key, pair.Value);
        }

        public bool Remove(TKey key, TValue value)
        {
            WeakList<TValue> list;
            if (!dictionary.TryGetValue(key, out list))
                return false;
            return list.Remove(value);
        }

        public bool RemoveKey(TKey key)
        {
            return dictionary.Remove(key);
        }

        public ICollection<TKey> Keys
        {
            get
            {
                List<TKey> keys = new List<TKey>();
                foreach (KeyValuePair<TKey, WeakList<TValue>> pair in dictionary)
                {
                    if (pair.Value.AnyAlive)
                        keys.Add(pair.Key);
                }
                return keys;
            }
        }

        public ICollection<TValue> Values
        {
            get
            {
                List<TValue> items = new List<TValue>();
                foreach (KeyValuePair<TKey, WeakList<TValue>> pair in dictionary)
                    items.AddRange(pair.Value.WalkLiveItems);
                return items;
            }
        }

        public ICollection<TValue> GetValues(TKey key)
        {
            WeakList<TValue> list;
            if (!dictionary.TryGetValue(key, out list))
                return EmptyCollection<TValue>.Default;
            return list.LiveItems;
        }

        public bool ContainsKey(TKey key)
        {
            WeakList<TValue> list;
            if (!dictionary.TryGetValue(key, out list))
                return false;
            return list.AnyAlive;
        }

        public bool Compact()
        {
            return Compact(null);
        }

        private bool Compact(WeakList<TValue> toSkip)
        {
            bool compactedValue = false;
            // Removals go through the modifier rather than the dictionary, since it is being
            // enumerated here.
            using (DictionaryModifier<TKey, WeakList<TValue>> modifier = DictionaryHelper.GetModifier(dictionary))
            {
                foreach (KeyValuePair<TKey, WeakList<TValue>> keyToList in dictionary)
                {
                    // skip the in-process list
                    if (keyToList.Value == toSkip) continue;

                    // A key whose values are all collected is removed entirely; otherwise only its
                    // dead entries are dropped.
                    if (!keyToList.Value.AnyAlive)
                    {
                        modifier.Remove(keyToList.Key);
                        compactedValue = true;
                    }
                    else
                    {
                        if (keyToList.Value.Compact())
                            compactedValue = true;
                    }
                }
            }
            return compactedValue;
        }

        public override bool Purge()
        {
            return Compact();
        }
    }
}
