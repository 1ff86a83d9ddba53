using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary that holds its values by weak reference: an entry stays only while something else
    /// holds its value, so it serves as a cache of objects created on demand (evaluations by id,
    /// wrappers by subject). Entries of collected values are dropped by compaction, under the
    /// policy given, as the dictionary grows.
    /// </summary>
    public class WeakDictionary<TKey, TValue> : Purgeable, IDictionary<TKey, TValue>
        where TValue : class
    {
        private const int defaultCapacity = 17;

        private static readonly Random random = new Random();

        private readonly CompactionPolicy policy;
        private readonly int threshold;
        private readonly IEqualityComparer<TKey> comparer;
        private Dictionary<TKey, System.WeakReference<TValue>> dictionary;
        /// <summary>
        /// The count at which the next automatic compaction runs; it is set after each compaction
        /// from the policy.
        /// </summary>
        private int nextCompactionCount;

        public WeakDictionary()
            : this(CompactionPolicy.None, 0)
        { }

        /// <summary>
        /// Creates a dictionary compacted under the given policy once it grows past the threshold.
        /// </summary>
        public WeakDictionary(CompactionPolicy policy, int threshold)
            : this(policy, threshold, null)
        { }

        public WeakDictionary(CompactionPolicy policy, int threshold, IEqualityComparer<TKey> comparer)
        {
            this.policy = policy;
            this.threshold = threshold;
            this.comparer = comparer ?? EqualityComparer<TKey>.Default;
            dictionary = new Dictionary<TKey, System.WeakReference<TValue>>(defaultCapacity, this.comparer);
            SetNextCompactionCount(0);
        }

        public CompactionPolicy CompactionPolicy
        {
            get { return policy; }
        }

        public int Threshold
        {
            get { return threshold; }
        }

        /// <summary>
        /// Drops the entries whose values have been collected.
        /// </summary>
        public virtual void Compact()
        {
            var live = new Dictionary<TKey, System.WeakReference<TValue>>(dictionary.Count, comparer);
            foreach (KeyValuePair<TKey, System.WeakReference<TValue>> pair in dictionary)
            {
                TValue value;
                if (pair.Value.TryGetTarget(out value))
                    live.Add(pair.Key, pair.Value);
            }
            dictionary = live;
            SetNextCompactionCount(live.Count);
        }

        public override bool Purge()
        {
            int oldCount = dictionary.Count;
            Compact();
            return dictionary.Count != oldCount;
        }

        /// <summary>
        /// Absolute (and FromGets, checked on lookups too): threshold more entries than survived the
        /// last compaction. Relative: threshold
        /// percent more. IncrementalRandom: a random share of up to threshold more, so tables made
        /// together do not all compact on the same insert. Square: the square of the survivors, at
        /// least threshold, so large tables compact rarely. None: only on Compact or Purge.
        /// </summary>
        private void SetNextCompactionCount(int liveCount)
        {
            switch (policy)
            {
                case CompactionPolicy.Absolute:
                case CompactionPolicy.FromGets:
                    nextCompactionCount = liveCount + threshold;
                    break;
                case CompactionPolicy.Relative:
                    nextCompactionCount = Math.Max(liveCount * (100 + threshold) / 100, liveCount + 1);
                    break;
                case CompactionPolicy.IncrementalRandom:
                    lock (random)
                        nextCompactionCount = liveCount + 1 + random.Next(Math.Max(threshold, 1));
                    break;
                case CompactionPolicy.Square:
                    nextCompactionCount = (int)Math.Min(int.MaxValue, Math.Max((long)liveCount * liveCount, Math.Max(threshold, liveCount + 1)));
                    break;
                default:
                    nextCompactionCount = int.MaxValue;
                    break;
            }
        }

        /// <summary>
        /// Gets the value of the key, first creating and adding it with createValue if missing.
        /// </summary>
        public TValue DemandValue(TKey key, Converter<TKey, TValue> createValue)
        {
            TValue value;
            if (!TryGetValue(key, out value))
            {
                value = createValue(key);
                if (value != null)
                    this[key] = value;
            }
            return value;
        }

        /// <summary>
        /// Gets the value of the key, first getting it from the provider and adding it if missing.
        /// </summary>
        public TValue DemandValue(TKey key, IValueProvider<TKey, TValue> provider)
        {
            return DemandValue(key, provider.GetValue);
        }

        /// <summary>
        /// Gets the value of the key, first having the worker create it from the other arguments
        /// and adding it if missing; the worker may fill in second. A null from the worker is
        /// returned and not stored.
        /// </summary>
        public TValue DemandValue<TSecond, TThird>(TKey key, ICreateValueWorker<TKey, TValue, TSecond, TThird> worker, ref TSecond second, TThird third)
        {
            TValue value;
            if (!TryGetValue(key, out value))
            {
                value = worker.CreateValue(key, ref second, third);
                if (value != null)
                    this[key] = value;
            }
            return value;
        }

        /// <summary>
        /// The entries whose values are still alive.
        /// </summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> WalkLiveEntries
        {
            get
            {
                foreach (KeyValuePair<TKey, System.WeakReference<TValue>> pair in new List<KeyValuePair<TKey, System.WeakReference<TValue>>>(dictionary))
                {
                    TValue value;
                    if (pair.Value.TryGetTarget(out value))
                        yield return new KeyValuePair<TKey, TValue>(pair.Key, value);
                }
            }
        }

        /// <summary>
        /// The values that are still alive.
        /// </summary>
        public IEnumerable<TValue> WalkLiveValues
        {
            get
            {
                foreach (KeyValuePair<TKey, TValue> pair in WalkLiveEntries)
                    yield return pair.Value;
            }
        }

        /// <summary>
        /// A copy of the values that are still alive.
        /// </summary>
        public ICollection<TValue> LiveValues
        {
            get { return new List<TValue>(WalkLiveValues); }
        }

        #region IDictionary<TKey,TValue> Members

        public void Add(TKey key, TValue value)
        {
            TValue existing;
            if (TryGetValue(key, out existing))
                throw new ArgumentException("An entry with the same key already exists.", nameof(key));
            this[key] = value;
        }

        public bool ContainsKey(TKey key)
        {
            TValue value;
            return TryGetValue(key, out value);
        }

        /// <summary>
        /// The keys of the live entries.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get
            {
                var keys = new List<TKey>(dictionary.Count);
                foreach (KeyValuePair<TKey, TValue> pair in WalkLiveEntries)
                    keys.Add(pair.Key);
                return keys;
            }
        }

        public ICollection<TValue> Values
        {
            get { return LiveValues; }
        }

        public bool Remove(TKey key)
        {
            return dictionary.Remove(key);
        }

        /// <summary>
        /// An entry whose value has been collected counts as missing.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            System.WeakReference<TValue> reference;
            if (policy == CompactionPolicy.FromGets && dictionary.Count >= nextCompactionCount)
                Compact();
            if (dictionary.TryGetValue(key, out reference) && reference.TryGetTarget(out value))
                return true;
            value = null;
            return false;
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (TryGetValue(key, out value))
                    return value;
                throw new KeyNotFoundException();
            }
            set
            {
                // Compaction runs before the insert so the new entry is not counted by it.
                if (dictionary.Count >= nextCompactionCount && !dictionary.ContainsKey(key))
                    Compact();
                dictionary[key] = new System.WeakReference<TValue>(value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            dictionary.Clear();
            SetNextCompactionCount(0);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            return TryGetValue(item.Key, out value) && ReferenceEquals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<TKey, TValue> pair in WalkLiveEntries)
                array[arrayIndex++] = pair;
        }

        /// <summary>
        /// The stored entries, including those whose values were collected since the last
        /// compaction; LiveValues counts only the live ones.
        /// </summary>
        public int Count
        {
            get { return dictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            return Contains(item) && dictionary.Remove(item.Key);
        }

        #endregion

        /// <summary>
        /// Enumerates the live entries over a copy, so the dictionary may change meanwhile.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return WalkLiveEntries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
