using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Extends dictionary to use keys by weak reference. When a weak key is collected, its
    /// entry is removed from the dictionary.
    /// 
    /// This class must be derived to define how it allocates the value dictionary used internally.
    /// This specialization provides the compaction policy, constraints (being sorted in order to enforce
    /// and a starting capacity (for unsorted dictionaries). Internally, the derived class must allocate
    /// a specific type of dictionary to be used as the backing store and allocate the value pairs in
    /// terms of the KeyReference internal structure.
    /// 
    /// This abstract class provides the implementation of IDictionary in such a manner that delegates
    /// the allocation of the value dictionary to the derived class.
    /// </summary>
    /// <typeparam name="TKey">The key type.</typeparam>
    /// <typeparam name="TValue">The value type.</typeparam>
    public abstract class WeakKeyDictionaryBase<TKey, TValue>
        : Purgeable, IDictionary<TKey, TValue>
        where TKey : class
    {
        #region Data
        private IDictionary<KeyReference, TValue> dictionary;
        private CompactionPolicy policy;
        private int lastCompactionSize;
        private int threshold;
        private bool sorted;
        /// <summary>
        /// Percentage of the previous count that survived the last compaction, used to size the
        /// next dictionary; it starts at 50.
        /// </summary>
        private int compression = 50;

        #endregion
        #region Derived-class contracts

        private const int defaultCapacity = 17;

        /// <summary>
        /// When implemented in a derived class, allocates an IDictionary.
        /// </summary>
        /// <param name="policy">The policy by which to compact the dictionary.</param>
        /// <param name="threshold">The compaction threshold.</param>
        /// <param name="capacity">The initial capacity of the dictionary (for unsorted dictionaries only).</param>
        /// <param name="sorted">True if the underlying storate mechanism must remain sorted.</param>
        /// <returns>An IDictionary in which to store the values.</returns>
        protected abstract IDictionary<KeyReference, TValue> AllocateValueDictionary(CompactionPolicy policy, int threshold, int capacity, bool sorted);

        /// <summary>
        /// Allocates a WeakKeyDictionary with the specified compaction policy.
        /// </summary>
        /// <param name="policy">The policy under which to compact this dictionary.</param>
        /// <param name="threshold">The level at which the dictionary should be compacted given the specific policy.</param>
        /// <param name="capacity">The initial starting capacity for the dictionary.</param>
        /// <param name="sorted">Whether or not the dictionary sorts its contents</param>
        public WeakKeyDictionaryBase(CompactionPolicy policy, int threshold, int capacity, bool sorted)
        {
            // The virtual allocator runs inside the base constructor, so a derived override must
            // not depend on its own field initializers or constructor body.
            dictionary = AllocateValueDictionary(policy, threshold, capacity, sorted);
            // Growth for the compaction policies is measured from this size, so the starting
            // capacity acts as the first baseline.
            lastCompactionSize = capacity;
            this.policy = policy;
            this.threshold = threshold;
            this.sorted = sorted;
        }

        /// <summary>
        /// Allocates a WeakKeyDictionary with the default compaction policy: no automatic compaction.
        /// </summary>
        public WeakKeyDictionaryBase()
            : this(CompactionPolicy.None, 0, defaultCapacity, false)
        { }

        /// <summary>
        /// Compacts the internal storage of the dictionary to eliminate entries for
        /// collected keys.
        /// </summary>
        /// <returns>True if the compaction removed entries. False otherwise.</returns>
        public virtual bool Compact()
        {
            int oldCount = dictionary.Count;
            if (oldCount < 1)
                return false;

            // Capacity is guessed from the last survival rate: with 40 entries and compression 50
            // the new dictionary starts at 20.
            IDictionary<KeyReference, TValue> newDictionary = AllocateValueDictionary(policy, threshold, oldCount * compression / 100, sorted);
            foreach (KeyValuePair<KeyReference, TValue> pair in dictionary)
            {
                // Entries whose key has been collected are dropped; their KeyReference still
                // hashes, so they can be enumerated but never looked up again.
                if (pair.Key.KeyTarget != null)
                    newDictionary[pair.Key] = pair.Value;
            }
            dictionary.Clear();
            dictionary = newDictionary;
            int remainingCount = dictionary.Count;
            // With 40 entries before and 30 after, compression becomes 75 and lastCompactionSize
            // 30.
            compression = 100 * remainingCount / oldCount;
            lastCompactionSize = remainingCount;
            return remainingCount != oldCount;
        }

        /// <summary>
        /// Purges the WeakKeyDictionary for dead weakref keys.
        /// </summary>
        /// <returns>true if any dead keys were dropped, false otherwise.</returns>
        public override bool Purge()
        {
            return Compact();
        }

        #endregion

        #region IDictionary<TKey,TValue> Members

        public void Add(TKey key, TValue value)
        {
            Argument.IsNotNull("key", key);
            // An existing key is left untouched rather than throwing or overwriting.
            if (!ContainsKey(key))
                this[key] = value;
        }

        public bool ContainsKey(TKey key)
        {
            if (key == null)
                return false;
            // A fresh KeyReference matches a stored one by cached hash plus reference identity of
            // the live targets.
            return dictionary.ContainsKey(new KeyReference(key));
        }

        public ICollection<TKey> Keys
        {
            get
            {
                if (dictionary.Count < 1)
                    return EmptyCollection<TKey>.Default;
                List<TKey> keys = new List<TKey>(dictionary.Count);
                foreach (KeyReference keyReference in dictionary.Keys)
                {
                    // A key collected since the last compaction appears here as null.
                    TKey key = keyReference.KeyTarget;
                    keys.Add(key);
                }
                return keys;
            }
        }

        public bool Remove(TKey key)
        {
            if (key == null)
                return false;
            return dictionary.Remove(new KeyReference(key));
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            // A null key is never stored, so lookups and removals report failure instead of
            // throwing.
            if (key == null)
                return TryGetHelper.Failed<TValue>(out value);
            return dictionary.TryGetValue(new KeyReference(key), out value);
        }

        public ICollection<TValue> Values
        {
            // Values of entries with collected keys remain included until the next compaction.
            get { return dictionary.Values; }
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                if (TryGetValue(key, out value))
                    return value;
                // Also thrown for a null key, since TryGetValue fails on null.
                throw new KeyNotFoundException();
            }
            set
            {
                SetEntry(key, value);
            }
        }

        #endregion

        /// <summary>
        /// Adds or resets the value of a a given key, possibly compacting the key space.
        /// </summary>
        /// <param name="key">The key to be added or changed.</param>
        /// <param name="value">The value to be associated with the key.</param>
        private void SetEntry(TKey key, TValue value)
        {
            // A null key is silently ignored by the setter and by Add after its null check.
            if (key == null)
                return;

            bool compact = false;
            switch (policy)
            {
            case CompactionPolicy.Absolute:
                // Absolute: with lastCompactionSize 10 and threshold 5, compaction runs once the
                // count reaches 15.
                if (dictionary.Count >= (lastCompactionSize + threshold))
                    compact = true;
                break;
            case CompactionPolicy.Relative:
                // Relative: with lastCompactionSize 10 and threshold 50, compaction runs once the
                // count reaches 15.
                if (dictionary.Count >= (lastCompactionSize * (100 + threshold)) / 100)
                    compact = true;
                break;
            case CompactionPolicy.None:
                break;
            }
            // Compaction runs before the insert so the new entry is never counted or copied by it.
            if (compact)
                Compact();

            dictionary[new KeyReference(key)] = value;
        }

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            dictionary.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            throw Error.NotImplementedException(this);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            throw Error.NotImplementedException(this);
        }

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
            throw Error.NotImplementedException(this);
        }

        #endregion
        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            foreach (KeyValuePair<KeyReference, TValue> pair in dictionary)
            {
                // The key may be null when its target has been collected but the entry is not yet
                // compacted.
                TKey key = pair.Key.KeyTarget;
                yield return new KeyValuePair<TKey, TValue>(key, pair.Value);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A struct that wraps a weak reference with a known hashcode. This allows
        /// for managing weak pointers within a hash structure without having to
        /// rehash when the object is collected and the references becomes NULL.
        /// 
        /// Set the key for the lifetime of the object and the hashcode can still
        /// be matched with weak collected items.
        /// </summary>
        protected struct KeyReference : IEquatable<KeyReference>
        {
            private readonly WeakReference<TKey> key;
            private readonly int keyHashCode;

            public KeyReference(TKey key)
            {
                if (key != null)
                {
                    this.key = new WeakReference<TKey>(key);
                    this.keyHashCode = key.GetHashCode();
                }
                else
                {
                    this.key = null;
                    this.keyHashCode = 0;
                }
            }

            public TKey KeyTarget => key?.Target;

            public bool Equals(KeyReference other)
            {
                // Differing cached hashes rule out equality without touching either weak
                // reference.
                if (keyHashCode != other.keyHashCode)
                    return false;
                // Two collected keys with the same hash both yield null and compare equal, so dead
                // entries of equal hash collide with each other.
                return ReferenceEquals(KeyTarget, other.KeyTarget);
            }

            public override bool Equals(object obj)
            {
                return obj is KeyReference && Equals((KeyReference)obj);
            }

            public override int GetHashCode()
            {
                return keyHashCode;
            }

            public override string ToString()
            {
                TKey key = KeyTarget;
                if (key == null)
                    return "null key";
                return key.ToString();
            }
        }

        #endregion
    }

    /// <summary>
    /// Creates a WeakKeyDictionary that uses the default dictionary implementation
    /// of Dictionary&lt;K, V&gt;.
    /// </summary>
    public class WeakKeyDictionary<TKey, TValue> : WeakKeyDictionaryBase<TKey, TValue>
        where TKey : class
    {
        public WeakKeyDictionary()
        { }

        protected override IDictionary<KeyReference, TValue> AllocateValueDictionary(CompactionPolicy policy, int threshold, int capacity, bool sorted)
        {
            if (sorted)
                return new SortedDictionary<KeyReference, TValue>();
            else
                return new Dictionary<KeyReference, TValue>(capacity);
        }
    }
}
