using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Collections
{
    /// <summary>
    /// Represents a one-to-one mapping of <see cref="TKey"/>s to <see cref="TValue"/>s with an efficient mapping back and
    /// forth between keys and values.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    public class Association<TKey, TValue> : IAssociation<TKey, TValue>
    {
        /// <summary>
        /// An array of linked-lists which serves as a hash for keys to entry
        /// indices
        /// </summary>
        private int[] keyBuckets;

        /// <summary>
        /// An array of linked-lists which serves as a hash for values to entry
        /// indices
        /// </summary>
        private int[] valueBuckets;

        /// <summary>
        /// The collection of Entry structs
        /// </summary>
        /// <remarks>
        /// The NextKey field of unused Entries links together all free (unused)
        /// Entries
        /// </remarks>
        private Entry[] entries;

        /// <summary>
        /// The head of a linked list of all free Entry instances
        /// </summary>
        private int freeChain;

        /// <summary>
        /// The number of items stored
        /// </summary>
        private int count;

        /// <summary>
        /// Marks and entry as empty in the NextValue field
        /// </summary>
        private const int freeEntry = -2;

        /// <summary>
        /// Calls to this method are removed at compile time unless FREQUENT_DEBUG is defined.
        /// </summary>
        [System.Diagnostics.Conditional("FREQUENT_DEBUG")]
        void FrequentAssertValid()
        {
        }

        /// <summary>
        /// Invariants being counted: every slot is either in use or on the free chain. Each used
        /// entry sits in exactly one key chain and exactly one value chain, so both chain totals
        /// equal count.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        void AssertValid()
        {
            int usedCount = 0;
            for (int i = 0; i < entries.Length; ++i)
            {
                // A free slot has NextValue == freeEntry (-2). This keeps it distinct from -1,
                // which only ends a chain.
                if (entries[i].NextValue != freeEntry) { ++usedCount; }
            }

            int freeCount = 0;
            int at = freeChain;
            while (at >= 0)
            {
                ++freeCount;
                // The free chain is linked through NextKey.
                at = entries[at].NextKey;
            }

            int keyCounted = 0;
            for (int row = 0; row < keyBuckets.Length; ++row)
            {
                int search = keyBuckets[row];
                while (search >= 0)
                {
                    ++keyCounted;
                    search = entries[search].NextKey;
                }
            }

            int valueCounted = 0;
            for (int col = 0; col < valueBuckets.Length; ++col)
            {
                int search = valueBuckets[col];
                while (search >= 0)
                {
                    ++valueCounted;
                    search = entries[search].NextValue;
                }
            }
        }

        /// <summary>
        /// Default constructor creating a table with an initial capacity of 17
        /// </summary>
        public Association()
            : this(17)
        { }

        /// <summary>
        /// These defaults apply unless the comparer constructor replaces them.
        /// </summary>
        readonly IEqualityComparer<TKey> keyComparer = EqualityComparer<TKey>.Default;
        readonly IEqualityComparer<TValue> valueComparer = EqualityComparer<TValue>.Default;

        /// <summary>
        /// Constructs an Association table with the specified capacity
        /// </summary>
        /// <param name="capacity"></param>
        public Association(int capacity)
        {
            // Capacity is clamped to at least 1, so the modulus in GetKeyIndex/GetValueIndex is
            // never zero. A copy from an empty IAssociation arrives here with 0.
            if (capacity < 1) { capacity = 1; }
            // Both bucket arrays must stay the same length as entries, because entries.Length is
            // the modulus used to index them.
            keyBuckets = new int[capacity];
            valueBuckets = new int[capacity];
            for (int i = 0; i < capacity; ++i)
            {
                keyBuckets[i] = -1;
                valueBuckets[i] = -1;
            }
            entries = new Entry[capacity];
            count = 0;
            freeChain = -1;
            // The free chain is built with the highest index at its head. For capacity 3 it runs 2
            // -> 1 -> 0 -> -1.
            for (int i = 0; i < capacity; ++i)
            {
                entries[i].NextValue = freeEntry;
                entries[i].NextKey = freeChain;
                freeChain = i;
            }
        }

        /// <summary>
        /// Creates an Association with the specified equality comparers
        /// </summary>
        /// <param name="keyComparer"></param>
        /// <param name="valueComparer"></param>
        public Association(IEqualityComparer<TKey> keyComparer, IEqualityComparer<TValue> valueComparer)
            : this()
        {
            // A null comparer keeps the default. Replacing the comparer is only sound here because
            // this() has just built an empty table.
            if ( keyComparer != null ) { this.keyComparer = keyComparer; }
            if ( valueComparer != null ) { this.valueComparer = valueComparer; }
        }

        /// <summary>
        /// Creates an Association whose keys are compared with the specified comparer
        /// </summary>
        public Association(IEqualityComparer<TKey> keyComparer)
            : this(keyComparer, null)
        { }

        /// <summary>
        /// Creates an Association as a copy of another Association
        /// </summary>
        public Association(Association<TKey, TValue> other)
        {
            Argument.IsNotNull("other", other);
 
            // The comparers must travel with the bucket arrays, since the entries were placed in
            // chains using these hashes.
            keyComparer = other.keyComparer;
            valueComparer = other.valueComparer;
            keyBuckets = other.keyBuckets.Copy();
            valueBuckets = other.valueBuckets.Copy();
            entries = other.entries.Copy();
            freeChain = other.freeChain;
            count = other.count;
        }

        /// <summary>
        /// Creates an Association as a copy of another IAssociation
        /// </summary>
        public Association(IAssociation<TKey, TValue> other)
            : this(other == null ? 0 : other.Count)
        {
            // this(...) already mapped a null argument to capacity 0, so this check runs after
            // construction.
            Argument.IsNotNull("other", other);

            // Add replaces entries instead of throwing on a repeated key or value, so count can
            // end up below other.Count.
            foreach(KeyValuePair<TKey, TValue> kvp in other)
            {
                Add(kvp);
            }
        }

        /// <summary>
        /// Resizes the hash tables and entries to be larger
        /// </summary>
        /// <remarks>
        /// This is done by creating a larger array, copying the old values, and
        /// then overwriting the old array reference.  There's got to be a faster way!
        /// </remarks>
        void Resize()
        {
            int oldCapacity = entries.Length;
            // The capacity grows to 2n+1 and stays odd, for example 17 -> 35 -> 71.
            int newCapacity = oldCapacity*2 + 1;
            // All chains are rebuilt, because a larger modulus moves entries to different buckets.
            keyBuckets = new int[newCapacity];
            valueBuckets = new int[newCapacity];
            for (int row = 0; row < newCapacity; ++row)
            {
                keyBuckets[row] = -1;
                valueBuckets[row] = -1;
            }

            Entry[] oldEntries = entries;
            entries = new Entry[newCapacity];

            // initialize free chain of Entries
            freeChain = -1;

            // Used entries keep their slot index and are re-hashed into the new buckets. Free old
            // slots are relinked onto the free chain.
            for (int src = 0; src < oldCapacity; ++src)
            {
                entries[src].Key = oldEntries[src].Key;
                entries[src].Value = oldEntries[src].Value;
                if (oldEntries[src].NextValue == freeEntry)
                {
                    entries[src].NextValue = freeEntry;
                    entries[src].NextKey = freeChain;
                    freeChain = src;
                    continue;
                }
                // This must follow the replacement of entries, because GetKeyIndex takes its
                // modulus from entries.Length.
                int row = GetKeyIndex(entries[src].Key);
                entries[src].NextKey = keyBuckets[row];
                keyBuckets[row] = src;

                int col = GetValueIndex(entries[src].Value);
                entries[src].NextValue = valueBuckets[col];
                valueBuckets[col] = src;
            }

            // New slots are pushed last, so the free chain hands out the highest index first.
            for (int i = oldCapacity; i < newCapacity; ++i)
            {
                entries[i].NextValue = freeEntry;
                entries[i].NextKey = freeChain;
                freeChain = i;
            }
        }

        /// <summary>
        /// Adds or replaces a TKey/TValue pair to the table
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            // Add has these outcomes: an identical pair changes nothing. A known key takes the new
            // value, and any other entry holding that value is removed first. A known value is
            // moved to the new key. Otherwise a new entry is stored. Only that last case changes
            // count by +1.
            FrequentAssertValid();

            // locate a place to store
            int row = GetKeyIndex(key);
            int col = GetValueIndex(value);

            // check if already exists (exit)
            int at = keyBuckets[row];
            while (at >= 0) // test key collisions
            {
                if (keyComparer.Equals(entries[at].Key, key))
                {
                    if (valueComparer.Equals(entries[at].Value, value))
                    {
                        // If the value was unchanged, exit, note, we do this check
                        // in the case of equal keys only and not equal values, as
                        // we want to force an exception to be thrown in the case
                        // of values clashing.
                        return;
                    }
                    // Make sure there isn't another entry that already has the new value.
                    RemoveValue(value, col);

                    // RemoveValue cannot have freed `at`, because its value differs from `value`
                    // (checked above). The entry changes value chains only if its bucket differs;
                    // otherwise it stays linked where it is.
                    int oldValueIndex = GetValueIndex( entries[at].Value );
                    if ( oldValueIndex != col )
                    {
                        UnhookValue( at, oldValueIndex );

                        entries[at].NextValue = valueBuckets[col];
                        valueBuckets[col] = at;
                    }
                    // The value is written only after rechaining, because GetValueIndex above
                    // needs the old value to find the old chain.
                    entries[at].Value = value;
                    return;
                }
                at = entries[at].NextKey;
            }

            // check for value existing (exception)
            at = valueBuckets[col];

            while (at >= 0) // test value collisions
            {
                if (valueComparer.Equals(entries[at].Value, value))
                {
                    // The same rule applies here: the old key locates the old key chain, so the
                    // key is assigned last.
                    int oldKeyIndex = GetKeyIndex( entries[at].Key );
                    if ( oldKeyIndex != row )
                    {
                        UnhookKey( at, oldKeyIndex );
                    
                        entries[at].NextKey = keyBuckets[row];
                        keyBuckets[row] = at;
                    }

                    entries[at].Key = key;
                    return;
                }
                at = entries[at].NextValue;
            }
            // A resize happens only when no free slot remains. row and col are recomputed because
            // the modulus changed.
            if (freeChain < 0)
            {
                Resize();
                row = GetKeyIndex(key);
                col = GetValueIndex(value);
            }
            // Pop the head of the free chain.
            int added = freeChain;
            freeChain = entries[added].NextKey;
            entries[added].Key = key;
            entries[added].Value = value;

            entries[added].NextKey = keyBuckets[row];
            keyBuckets[row] = added;

            entries[added].NextValue = valueBuckets[col];
            valueBuckets[col] = added;
            ++count;
            FrequentAssertValid();
        }

        /// <summary>
        /// Computes the index of the hash regarding a key
        /// </summary>
        int GetKeyIndex(TKey key)
        {
            int hc = keyComparer.GetHashCode(key);
            // ~hc maps any negative hash to a non-negative one without overflow: -1 -> 0 and
            // int.MinValue -> int.MaxValue. For example, hc = -5 becomes 4, and 4 % 17 = 4.
            if (hc < 0) { hc = ~hc; }
            return hc%entries.Length;
        }

        /// <summary>
        /// Computes the index of the hash regarding a value
        /// </summary>
        int GetValueIndex(TValue value)
        {
            int hc = valueComparer.GetHashCode(value);
            if (hc < 0) { hc = ~hc; }
            return hc % entries.Length;
        }

        /// <summary>
        /// Retrieves the TKey at the specified search coordinates
        /// </summary>
        /// <exception cref="KeyNotFoundException">Thrown if the coordinates are not in the table</exception>
        public TKey GetKey(TValue value)
        {
            TKey result;
            if (TryGetKey(value, out result)) { return result; }
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Retrieves the TValue at the specified search coordinates
        /// </summary>
        /// <exception cref="KeyNotFoundException">Thrown if the coordinates are not in the table</exception>
        public TValue GetValue(TKey key)
        {
            TValue result;
            if (TryGetValue(key, out result)) { return result; }
            throw new KeyNotFoundException();
        }

        /// <summary>
        /// Attempts to retrieve a TKey at the specified search coordinates
        /// </summary>
        /// <returns>True if the coordinates are in the table</returns>
        public bool TryGetKey(TValue value, out TKey key)
        { 
            // An empty table returns at once without hashing.
            if (count > 0) // if there's anything in the table
            {
                // iterates through complexity 1+1+1+Θ(1+1+1) -> 4
                int col = GetValueIndex(value);
                int at = valueBuckets[col];
                while (at >= 0) // test value bucket
                {
                    if (valueComparer.Equals(entries[at].Value, value))
                    {
                        // return data if found
                        key = entries[at].Key;
                        return true;
                    }
                    at = entries[at].NextValue;
                }
            }
            return TryGetHelper.Failed(out key);
        }

        /// <summary>
        /// Attempts to retrieve a TValue at the specified search coordinates
        /// </summary>
        /// <returns>True if the coordinates are in the table</returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            // shortcut search - if there is anything in the table
            if (count > 0)
            {
                // iterates through complexity 1+1+1+Θ(1+1+1) -> 4
                int row = GetKeyIndex(key);
                int at = keyBuckets[row];
                while (at >= 0) // test key bucket
                {
                    if (keyComparer.Equals(entries[at].Key, key))
                    {
                        // return data if found
                        value = entries[at].Value;
                        return true;
                    }
                    at = entries[at].NextKey;
                }
            }
            return TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// Removes a key from the table if present
        /// </summary>
        /// <returns>True if it was present</returns>
        public bool RemoveKey(TKey key)
        {
            if (count == 0) { return false; }
            if (RemoveKey(key, GetKeyIndex(key))) return true;
            return false;
        }

        /// <summary>
        /// Removes a TKey from the table with a known key bucket index
        /// </summary>
        bool RemoveKey(TKey key, int keyIndex)
        {
            FrequentAssertValid();

            // prior tracks the predecessor so the entry can be spliced out. It stays -1 when the
            // entry is the bucket head.
            int prior = -1;
            int at = keyBuckets[keyIndex];

            while (at >= 0) // loops rarely if ever
            {
                if (keyComparer.Equals(entries[at].Key, key))
                {
                    //unlink from KeyBuckets
                    if (prior < 0)
                    {
                        keyBuckets[keyIndex] = entries[at].NextKey;
                    }
                    else
                    {
                        entries[prior].NextKey = entries[at].NextKey;
                    }

                    // The entry is also unlinked from its value chain. The bucket is computed from
                    // the stored value, which must happen before that value is cleared below.
                    UnhookValue(at, GetValueIndex( entries[at].Value ));

                    // Resetting to default releases references the freed slot would otherwise
                    // hold.
                    entries[at].Key = default(TKey);
                    entries[at].Value = default(TValue);
                    // freeEntry makes enumeration and CopyTo skip the slot. NextKey then links the
                    // slot onto the free chain.
                    entries[at].NextValue = freeEntry;
                    entries[at].NextKey = freeChain; // back to the first column
                    freeChain = at;
                    --count;
                    FrequentAssertValid();
                    return true;
                }
                prior = at;
                at = entries[at].NextKey;
            }
            return false;
        }

        /// <summary>
        /// Removes a value from the table if present
        /// </summary>
        /// <returns>True if it was present</returns>
        public bool RemoveValue(TValue value)
        {
            if (count == 0) { return false; }
            if (RemoveValue(value, GetValueIndex(value))) return true;
            return false;
        }

        /// <summary>
        /// Removes a TValue from the table with a known value bucket index
        /// </summary>
        bool RemoveValue(TValue value, int valueIndex)
        {
            FrequentAssertValid();

            int prior = -1;
            int at = valueBuckets[valueIndex];

            while (at >= 0) // loops rarely if ever
            {
                if (valueComparer.Equals(entries[at].Value, value))
                {
                    //unlink from ValueBuckets
                    if (prior < 0)
                    {
                        valueBuckets[valueIndex] = entries[at].NextValue;
                    }
                    else
                    {
                        entries[prior].NextValue = entries[at].NextValue;
                    }

                    // This mirrors RemoveKey: the key chain bucket comes from the stored key,
                    // before the slot is cleared.
                    UnhookKey(at, GetKeyIndex( entries[at].Key ));

                    entries[at].Key = default(TKey);
                    entries[at].Value = default(TValue);
                    entries[at].NextValue = freeEntry;
                    entries[at].NextKey = freeChain; // back to the first column
                    freeChain = at;
                    --count;
                    FrequentAssertValid();
                    return true;
                }
                prior = at;
                at = entries[at].NextValue;
            }
            return false;
        }

        /// <summary>
        /// Unhooks a key from its key bucket
        /// </summary>
        /// <remarks>
        /// This method is meant to be executed on an entry just before it is going
        /// to be moved to a new key bucket
        /// </remarks>
        void UnhookKey(int entryIndex, int keyIndex)
        {
            // The caller must pass the bucket of the entry's current key. If the entry is not
            // found in that chain, nothing changes.
            int prior = -1;
            int search = keyBuckets[keyIndex];
            while ( search >= 0 )
            {
                if ( search == entryIndex )
                {
                    // found it
                    if (prior < 0)
                    {
                        keyBuckets[keyIndex] = entries[search].NextKey;
                    } else 
                    {
                        entries[prior].NextKey = entries[search].NextKey;
                    }
                    return;
                }
                prior = search;
                search = entries[search].NextKey;
            }
        }

        void UnhookValue(int entryIndex, int valueIndex)
        {
            // This is the value-chain counterpart of UnhookKey. The caller must pass the bucket of
            // the entry's current value.
            int prior = -1;
            int search = valueBuckets[valueIndex];
            while (search >= 0)
            {
                if (search == entryIndex)
                {
                    // found it
                    if (prior < 0)
                    {
                        valueBuckets[valueIndex] = entries[search].NextValue;
                    }
                    else
                    {
                        entries[prior].NextValue = entries[search].NextValue;
                    }
                    return;
                }
                prior = search;
                search = entries[search].NextValue;
            }
        }

        /// <summary>
        /// Determines whether the table contains a key
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            TValue value;
            return TryGetValue(key, out value);
        }

        /// <summary>
        /// Determines whether the table contains a value
        /// </summary>
        public bool ContainsValue(TValue value)
        {
            TKey key;
            return TryGetKey(value, out key);
        }

        /// <summary>
        /// Returns a read-only collection of all keys in the table
        /// </summary>
        public ICollection<TKey> Keys
        {
            // A new view is created on each call. It reads this table when used, so it reflects
            // later changes.
            get { return new KeyCollection(this); }
        }

        /// <summary>
        /// Returns a read-only collection of all values in the table
        /// </summary>
        public ICollection<TValue> Values
        {
            get { return new ValueCollection(this); }
        }

        sealed class KeyCollection : ReadOnlyCollection<TKey>
        {
            private readonly Association<TKey, TValue> assoc;

            public KeyCollection(Association<TKey, TValue> assoc)
            { this.assoc = assoc; }

            public override bool Contains(TKey item)
            { return assoc.ContainsKey(item); }

            #region IEnumerable<TKey> Members

            public override int Count
            {
                get { return assoc.Count; }
            }

            public override IEnumerator<TKey> GetEnumerator()
            {
                // Keys come out in slot order, not insertion order.
                foreach (KeyValuePair<TKey, TValue> pair in assoc)
                {
                    yield return pair.Key;
                }
            }
            #endregion
        }

        sealed class ValueCollection : ReadOnlyCollection<TValue>
        {
            private readonly Association<TKey, TValue> assoc;

            public ValueCollection(Association<TKey, TValue> assoc)
            { this.assoc = assoc; }

            public override bool Contains(TValue item)
            { return assoc.ContainsValue(item); }

            #region IEnumerable<TValue> Members

            public override int Count
            {
                get { return assoc.Count; }
            }

            public override IEnumerator<TValue> GetEnumerator()
            {
                foreach (KeyValuePair<TKey, TValue> pair in assoc)
                {
                    yield return pair.Value;
                }
            }
            #endregion
        }

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        /// <summary>
        /// Add a new TKey/TValue pair to the table
        /// </summary>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Clears all data from the table
        /// </summary>
        public void Clear()
        {
            // Capacity is kept: every slot is reset and relinked onto the free chain, with the
            // highest index at the head.
            freeChain = -1;
            for (int row = 0; row < entries.Length; ++row)
            {
                keyBuckets[row] = -1;
                valueBuckets[row] = -1;
                entries[row].Key = default(TKey);
                entries[row].Value = default(TValue);
                entries[row].NextValue = freeEntry;
                entries[row].NextKey = freeChain;
                freeChain = row;
            }
            count = 0;
        }

        /// <summary>
        /// Determines whether the table contains an entry equal to the specified item
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            // Both the key and the value must match, using the value comparer.
            return TryGetValue(item.Key, out value) && valueComparer.Equals( item.Value, value );
        }

        /// <summary>
        /// Copies all TKey/TValue pairs in the table into an array
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            Argument.IsNotNull("array", array);

            // count pairs are written, in slot order, starting at arrayIndex.
            for (int i = 0; i < entries.Length; ++i)
            {
                if (entries[i].NextValue != freeEntry)
                {
                    array[arrayIndex++] = new KeyValuePair<TKey, TValue>(
                        entries[i].Key, entries[i].Value);
                }
            }
        }

        /// <summary>
        /// Gets the number of TKey/TValue pairs in the table
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Always returns false for this implementation
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes an Item from the table
        /// </summary>
        /// <returns>True only if item has been removed</returns>
        /// <remarks>
        /// The data that must be matched is both the TKey and the TValue
        /// </remarks>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            TValue value;
            // The entry is removed only when the stored value matches too. A matching key with a
            // different value returns false.
            if ( TryGetValue( item.Key, out value ) && valueComparer.Equals(item.Value, value) )
            {
                RemoveKey( item.Key );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets an enumerator over all entries of this table
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            for (int i = 0; i < entries.Length; i++)
            {
                // Free slots are skipped, so entries come out in slot order.
                if (entries[i].NextValue != freeEntry)
                {
                    yield return new KeyValuePair<TKey, TValue>(entries[i].Key, entries[i].Value);
                }
            }
        }

        /// <summary>
        /// Gets an untyped enumerator over all the entries of this table
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        // Entry struct to which all information about a particular mapping is
        // stored
        struct Entry
        {
            public TKey Key;
            public TValue Value;
            public int NextKey; // next entry in this key-wise hash slot; also when unused, the next in the chain of free entries
            /// <summary>
            /// For unused slots this holds freeEntry (-2). In a chain, -1 marks the end.
            /// </summary>
            public int NextValue; // next entry in this value-wise hash slot
        }
    }
}
