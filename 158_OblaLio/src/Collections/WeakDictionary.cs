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

        public WeakDictionary()
        { }

        /// <summary>
        /// Creates a dictionary compacted under the given policy once it grows past the threshold.
        /// </summary>
        public WeakDictionary(CompactionPolicy policy, int threshold)
            : base(policy, threshold, defaultCapacity, false)
        { }

        protected override IDictionary<KeyReference, TValue> AllocateValueDictionary(CompactionPolicy policy, int threshold, int capacity, bool sorted)
        {
            if (sorted)
                return new SortedDictionary<KeyReference, TValue>();
            return new Dictionary<KeyReference, TValue>(capacity);
        }
    }
}
