/*
 * Maps each key to a set of distinct values. The first value for a key goes in one dictionary, and
 * any further values go in arrays held in a second dictionary that is created only when some key
 * gets a second value. Backup makes a copy that shares both dictionaries and marks both instances
 * shared. Mutators either call PrepareForModify before writing, which copies the dictionaries so
 * the other instance is unaffected, or replace them outright as Clear does. Stored overflow arrays
 * are never written in place, so shallow dictionary copies suffice, and GetValues returns a live
 * view over both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Collections
{
    public class OverflowValueDictionary<TKey, TValue> : IMultiValueDictionary<TKey,TValue>, ICloneable<OverflowValueDictionary<TKey, TValue>>
    {
        /// <summary>
        /// Holds one entry per key; a key is present here whenever it has any value.
        /// </summary>
        Dictionary<TKey, TValue> keyToFirstValue;
        /// <summary>
        /// Stays null until some key gets a second value, and holds entries only for keys that are
        /// also in keyToFirstValue.
        /// </summary>
        Dictionary<TKey, TValue[]> keyToOverflowValues;

        static readonly IEqualityComparer<TValue> valueComparer = EqualityComparer<TValue>.Default;

        int valueCount;
        /// <summary>
        /// Backup sets this on both instances; Unshare clears it.
        /// </summary>
        bool shared;

        public OverflowValueDictionary()
        {
            Initialize();
        }

        void Initialize()
        {
            keyToFirstValue = new Dictionary<TKey, TValue>();
            keyToOverflowValues = null;
            valueCount = 0;
            shared = false;
        }

        public OverflowValueDictionary<TKey, TValue> Backup()
        {
            return new OverflowValueDictionary<TKey, TValue>(this, true);
        }

        /// <summary>
        /// With backup true, both instances keep the same dictionaries and are flagged shared.
        /// Otherwise the new instance copies the dictionaries at once and leaves the source as it
        /// was.
        /// </summary>
        public OverflowValueDictionary(OverflowValueDictionary<TKey, TValue> other, bool backup)
        {
            keyToFirstValue = other.keyToFirstValue;
            keyToOverflowValues = other.keyToOverflowValues;
            valueCount = other.valueCount;
            if (backup)
            {
                other.shared = true;
                shared = true;
            }
            else
            {
                Unshare();
            }
        }

        void PrepareForModify()
        {
            if (shared) Unshare();
        }

        /// <summary>
        /// These are shallow copies: the overflow arrays stay shared, which works because arrays
        /// are replaced rather than modified.
        /// </summary>
        void Unshare()
        {
            keyToFirstValue = new Dictionary<TKey, TValue>(keyToFirstValue);
            if (keyToOverflowValues != null)
                keyToOverflowValues = new Dictionary<TKey, TValue[]>(keyToOverflowValues);
            shared = false;
        }

        public int KeyCount
        {
            get { return keyToFirstValue.Count; }
        }

        public int ValueCount
        {
            get { return valueCount; }
        }

        /// <summary>
        /// Replaces the dictionaries instead of clearing them, so a shared backup keeps its
        /// contents.
        /// </summary>
        public void Clear()
        {
            Initialize();
        }

        public void Add(TKey key, TValue value)
        {
            TValue firstValue;
            if (keyToFirstValue.TryGetValue(key, out firstValue))
            {
                //do nothing if the value is already present
                if (valueComparer.Equals(firstValue, value))
                    return;

                // This is the first overflow value for any key, so the overflow dictionary is
                // created here.
                if (keyToOverflowValues == null)
                {
                    PrepareForModify();
                    keyToOverflowValues = new Dictionary<TKey, TValue[]>();
                    keyToOverflowValues[key] = new[] { value };
                }
                else
                {
                    TValue[] overflowValues;
                    if (keyToOverflowValues.TryGetValue(key, out overflowValues))
                    {
                        if (overflowValues.Any(t => valueComparer.Equals(t, value)))
                            return;
                        int length = overflowValues.Length;
                        // Array.Resize allocates a new array, so a shared instance that still
                        // holds the old array does not see the appended value.
                        Array.Resize(ref overflowValues, length + 1);
                        overflowValues[length] = value;
                    }
                    else
                        overflowValues = new[] { value };
                    PrepareForModify();
                    keyToOverflowValues[key] = overflowValues;
                }
            }
            else
            {
                PrepareForModify();
                keyToFirstValue[key] = value;
            }
            // Reached only when a value was actually stored, because the duplicate paths return
            // earlier.
            valueCount++;
        }

        public void AddRange<TDerivedValue>(TKey key, IEnumerable<TDerivedValue> values) where TDerivedValue : TValue
        {
            foreach (TDerivedValue value in values)
                Add(key, value);
        }

        public void AddRange(IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> values)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in values)
                AddRange(pair.Key, pair.Value);
        }

        /// <summary>
        /// Rebuilds the key's entries from a copied list instead of editing them in place. Example:
        /// with values a, b, c, removing a leaves b, c; after RemoveKey, the last one (c) becomes
        /// the first value and b becomes the overflow, so order may change.
        /// </summary>
        public bool Remove(TKey key, TValue value)
        {
            List<TValue> values = new List<TValue>(GetValues(key));
            if (!values.Remove(value))
                return false;
            PrepareForModify();
            RemoveKey(key);
            int count = values.Count;
            if (count > 0)
            {
                keyToFirstValue[key] = values[count - 1];
                if (count > 1)
                {
                    if (keyToOverflowValues == null)
                        keyToOverflowValues = new Dictionary<TKey, TValue[]>();
                    values.RemoveAt(count - 1);
                    keyToOverflowValues[key] = values.ToArray();
                }
            }
            // RemoveKey subtracted the key's full count (3 in the example), so adding back the 2
            // remaining values nets a drop of one.
            valueCount += count;
            return true;
        }

        /// <summary>
        /// Returns false for an absent key. It still calls PrepareForModify first, so a shared
        /// instance copies its dictionaries even then.
        /// </summary>
        public bool RemoveKey(TKey key)
        {
            PrepareForModify();
            if (!keyToFirstValue.Remove(key))
                return false;
            valueCount--;
            TValue[] overflowValues;
            if (keyToOverflowValues != null && keyToOverflowValues.TryGetValue(key, out overflowValues))
            {
                valueCount -= overflowValues.Length;
                keyToOverflowValues.Remove(key);
            }
            return true;
        }

        /// <summary>
        /// Live view of one key's values that holds the dictionary and key rather than a snapshot.
        /// It reflects later adds and removes, including after Unshare replaces the dictionaries.
        /// </summary>
        class ValuesCollection : ReadOnlyCollection<TValue>
        {
            readonly OverflowValueDictionary<TKey,TValue> dict;
            readonly TKey key;

            public ValuesCollection(OverflowValueDictionary<TKey,TValue> dict, TKey key)
            {
                this.dict = dict;
                this.key = key;
            }

            /// <summary>
            /// Counted from both dictionaries without enumerating.
            /// </summary>
            public override int Count
            {
                get
                {
                    int count = 0;
                    if (dict.keyToFirstValue.ContainsKey(key))
                        count++;
                    TValue[] overflowValues;
                    if (dict.keyToOverflowValues != null && dict.keyToOverflowValues.TryGetValue(key, out overflowValues))
                        count += overflowValues.Length;
                    return count;
                }
            }

            public override IEnumerator<TValue> GetEnumerator()
            {
                TValue value;
                // Overflow values are yielded only after a first value, matching the rule that
                // overflow entries exist only for present keys.
                if (dict.keyToFirstValue.TryGetValue(key, out value))
                {
                    yield return value;
                    TValue[] overflowValues;
                    if (dict.keyToOverflowValues != null && dict.keyToOverflowValues.TryGetValue(key, out overflowValues))
                        foreach (TValue overflowValue in overflowValues)
                            yield return overflowValue;
                }
            }
        }

        /// <summary>
        /// An absent key gives an empty view, not null.
        /// </summary>
        public ICollection<TValue> GetValues(TKey key)
        {
            return new ValuesCollection(this, key);
        }

        public ICollection<TKey> Keys
        {
            get { return keyToFirstValue.Keys; }
        }

        /// <summary>
        /// Builds a new flat list on each call by enumerating every key's view.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                List<TValue> list = new List<TValue>();
                foreach (KeyValuePair<TKey, ICollection<TValue>> pair in this)
                    list.AddRange(pair.Value);
                return list;
            }
        }

        public bool ContainsKey(TKey key)
        {
            return keyToFirstValue.ContainsKey(key);
        }

        /// <summary>
        /// Pairs each key with a live values view from GetValues.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            return keyToFirstValue.Keys.Select(key => new KeyValuePair<TKey, ICollection<TValue>>(key, GetValues(key))).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Copies the dictionaries immediately instead of sharing them as Backup does.
        /// </summary>
        public OverflowValueDictionary<TKey, TValue> Clone()
        {
            return new OverflowValueDictionary<TKey, TValue>(this, false);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
