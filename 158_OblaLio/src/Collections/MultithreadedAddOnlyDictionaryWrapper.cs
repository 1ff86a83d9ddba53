/*
 * Puts a private Dictionary copy in front of a shared AddOnlyDictionary so most lookups need no
 * lock. Reads try the local copy first and, on a miss, lock on the base dictionary object, look
 * there and cache what they find locally; writes go to the base and then the local copy under that
 * same lock. Keys, Values and enumeration first copy over the base's entries when the two counts
 * differ, while Count and CopyTo read the base directly, and removal and Clear throw
 * Error.ReadOnly.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class MultithreadedAddOnlyDictionaryWrapper<TKey, TValue> : IDictionary<TKey, TValue>
    {
        readonly AddOnlyDictionary<TKey, TValue> baseDictionary;
        /// <summary>
        /// Read without locking; every write to it happens inside lock (baseDictionary).
        /// </summary>
        readonly Dictionary<TKey, TValue> localDictionaryCopy;

        public MultithreadedAddOnlyDictionaryWrapper(AddOnlyDictionary<TKey, TValue> baseDictionary)
        {
            this.baseDictionary = baseDictionary;
            // The snapshot is taken under the lock on baseDictionary that every member here also
            // takes before touching it.
            lock (baseDictionary)
                localDictionaryCopy = new Dictionary<TKey, TValue>(baseDictionary);
        }

        public TValue DemandValue(TKey key, Converter<TKey, TValue> createValue)
        {
            Argument.IsNotNull("createValue", createValue);
            TValue result;
            if (localDictionaryCopy.TryGetValue(key, out result))
                return result;

            lock (baseDictionary)
            {
                result = baseDictionary.DemandValue(key, createValue);
                localDictionaryCopy[key] = result;
                return result;
            }
        }

        /// <summary>
        /// Dictionary implements Add and Contains for KeyValuePair explicitly, so this interface
        /// view is needed to reach them.
        /// </summary>
        IDictionary<TKey, TValue> LocalIDictionaryCopy
        {
            get
            {
                return localDictionaryCopy;
            }
        }
        void Synchronize()
        {
            lock (baseDictionary)
            {
                int count0 = baseDictionary.Count;
                int count1 = localDictionaryCopy.Count;
                // Local entries all come from or also go into the base, so while the base only
                // grows, equal counts mean no key is missing locally and the copy is skipped;
                // otherwise every base pair is written over the local one.
                if (count0 != count1)
                    foreach (KeyValuePair<TKey, TValue> pair in baseDictionary)
                        localDictionaryCopy[pair.Key] = pair.Value;
            }
        }

        #region IDictionary<TKey,TValue> Members

        public void Add(TKey key, TValue value)
        {
            lock (baseDictionary)
            {
                // The base is updated first, so if its Add throws the local copy is left
                // unchanged.
                baseDictionary.Add(key, value);
                localDictionaryCopy.Add(key, value);
            }
        }

        public bool ContainsKey(TKey key)
        {
            if (localDictionaryCopy.ContainsKey(key))
                return true;

            lock (baseDictionary)
                return baseDictionary.ContainsKey(key);
        }

        public ICollection<TKey> Keys
        {
            get
            {
                // Monitor locks are reentrant, so taking the lock here and again inside
                // Synchronize does not block. The returned collection is the local dictionary's
                // live view, read after the lock is released.
                lock (baseDictionary)
                {
                    Synchronize();
                    return localDictionaryCopy.Keys;
                }
            }
        }

        public bool Remove(TKey key)
        {
            throw Error.ReadOnly;
        }

        /// <summary>
        /// Gets the value associated with the specified key. Ignores threading concerns, so it
        /// might fail to find something that's in the dictionary because the cache is out of date.
        /// </summary>
        /// <param name="key">The key whose value to get.</param>
        /// <param name="value">When this method returns, the value associated with the specified key, if the
        /// key is found; otherwise, the default value for the type of the value parameter.
        /// This parameter is passed uninitialized.</param>
        /// <returns>true if the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see> contains an element with the specified key; otherwise, false.</returns>
        public bool TryGetValue(TKey key, out TValue value)
        {
            if (localDictionaryCopy.TryGetValue(key, out value))
                return true;

            lock (baseDictionary)
            {
                // The locked base lookup runs only when the counts differ; equal counts mean the
                // local copy already holds every base key, as reasoned for Synchronize.
                if (baseDictionary.Count != localDictionaryCopy.Count && baseDictionary.TryGetValue(key, out value))
                {
                    localDictionaryCopy[key] = value;
                    return true;
                }
                return false;
            }
        }

        public ICollection<TValue> Values
        {
            get
            {
                lock (baseDictionary)
                {
                    Synchronize();
                    return localDictionaryCopy.Values;
                }
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                TValue result;
                if (localDictionaryCopy.TryGetValue(key, out result))
                    return result;
                lock (baseDictionary)
                {
                    result = baseDictionary[key];
                    localDictionaryCopy[key] = result;
                    return result;
                }
            }
            set
            {
                lock (baseDictionary)
                {
                    baseDictionary[key] = value;
                    localDictionaryCopy[key] = value;
                }
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TValue>> Members

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            lock (baseDictionary)
            {
                baseDictionary.Add(item);
                LocalIDictionaryCopy.Add(item);
            }
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            if (LocalIDictionaryCopy.Contains(item))
                return true;

            lock (baseDictionary)
                if (baseDictionary.Contains(item))
                {
                    // A pair found only in the base is cached locally before returning true.
                    LocalIDictionaryCopy.Add(item);
                    return true;
                }

            return false;
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            // Copies from the base rather than the local copy, so it includes entries this wrapper
            // has not cached yet.
            lock (baseDictionary)
                baseDictionary.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                lock (baseDictionary)
                    return baseDictionary.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            throw Error.ReadOnly;
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TValue>> Members

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            lock (baseDictionary)
            {
                Synchronize();
                // The enumerator runs over the local dictionary after the lock is released, so
                // adding a new key through this wrapper while enumerating makes the Dictionary
                // enumerator throw on its next step.
                return ((IEnumerable<KeyValuePair<TKey, TValue>>)localDictionaryCopy).GetEnumerator();
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
