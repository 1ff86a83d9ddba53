using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A dictionary that holds its keys by weak reference, with a compaction policy that drops the
    /// entries of collected keys as it grows.
    /// </summary>
    public class WeakDictionary<TKey, TValue> : WeakKeyDictionaryBase<TKey, TValue>
        where TKey : class
    {
        private const int defaultCapacity = 17;

        private readonly CompactionPolicy policy;
        private readonly int threshold;

        public WeakDictionary()
            : this(CompactionPolicy.None, 0)
        { }

        /// <summary>
        /// Creates a dictionary compacted under the given policy once it grows past the threshold.
        /// </summary>
        public WeakDictionary(CompactionPolicy policy, int threshold)
            : base(policy, threshold, defaultCapacity, false)
        {
            this.policy = policy;
            this.threshold = threshold;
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
        /// Gets the value of the key, first creating and adding it with createValue if missing.
        /// </summary>
        public TValue DemandValue(TKey key, Converter<TKey, TValue> createValue)
        {
            TValue value;
            if (!TryGetValue(key, out value))
            {
                value = createValue(key);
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
        /// The entries whose keys are still alive.
        /// </summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> WalkLiveEntries
        {
            get
            {
                foreach (KeyValuePair<TKey, TValue> pair in this)
                    if (pair.Key != null)
                        yield return pair;
            }
        }

        /// <summary>
        /// The values whose keys are still alive.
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
        /// A copy of the values whose keys are still alive.
        /// </summary>
        public ICollection<TValue> LiveValues
        {
            get { return new List<TValue>(WalkLiveValues); }
        }

        protected override IDictionary<KeyReference, TValue> AllocateValueDictionary(CompactionPolicy policy, int threshold, int capacity, bool sorted)
        {
            if (sorted)
                return new SortedDictionary<KeyReference, TValue>();
            return new Dictionary<KeyReference, TValue>(capacity);
        }
    }
}
