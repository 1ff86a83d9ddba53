/*
 * Wraps an association of keys and values, passing every read and write to the instance returned
 * by the getAssociation delegate and raising ItemAdded or ItemRemoved around each change. The
 * delegate is called again in each member rather than cached, so the object it returns may change
 * between calls. Add first removes any pair that already uses the key or the value, reporting each
 * removal, and then adds and reports the new pair. Removal events fire before the underlying
 * removal, so handlers still see the pair in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public class NotificationAssociationWrapper<TKey, TValue> : IAssociation<TKey, TValue>
    {
        /// <summary>
        /// Must be set before any member is used; the protected constructor leaves it null for a
        /// subclass to assign.
        /// </summary>
        protected GetValue<IAssociation<TKey, TValue>> getAssociation;

        public EventHandler<SubjectEventArgs<KeyValuePair<TKey, TValue>>> ItemAdded;
        public EventHandler<SubjectEventArgs<KeyValuePair<TKey, TValue>>> ItemRemoved;

        protected void OnItemAdded(KeyValuePair<TKey, TValue> item)
        {
            if (ItemAdded != null)
                ItemAdded(this, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(item));
        }

        protected void OnItemRemoved(KeyValuePair<TKey, TValue> item)
        {
            if (ItemRemoved != null)
                ItemRemoved(this, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(item));
        }

        protected NotificationAssociationWrapper()
        {
        }

        public NotificationAssociationWrapper(GetValue<IAssociation<TKey, TValue>> getAssociation)
        {
            this.getAssociation = getAssociation;
        }

        public bool IsReadOnly
        {
            get { return getAssociation().IsReadOnly; }
        }

        public int Count
        {
            get { return getAssociation().Count; }
        }

        public void Clear()
        {
            // ItemRemoved is raised for every pair while the association is still being
            // enumerated, and only then is everything cleared at once.
            foreach (var pair in this)
                OnItemRemoved(pair);
            getAssociation().Clear();
        }

        public void Add(TKey key, TValue value)
        {
            // If key k is paired with v1 and value v with k2, both pairs are removed and reported
            // before (k, v) is added, so one Add can raise two ItemRemoved events.
            RemoveKey(key);
            RemoveValue(value);
            getAssociation().Add(key, value);
            OnItemAdded(new KeyValuePair<TKey, TValue>(key, value));
        }

        public TKey GetKey(TValue value)
        {
            return getAssociation().GetKey(value);
        }

        public bool TryGetKey(TValue value, out TKey key)
        {
            return getAssociation().TryGetKey(value, out key);
        }

        public TValue GetValue(TKey key)
        {
            return getAssociation().GetValue(key);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return getAssociation().TryGetValue(key, out value);
        }

        public bool RemoveKey(TKey key)
        {
            TValue found;
            // Looks up the current value first so the event carries the exact pair being removed;
            // a missing key raises nothing and returns false.
            if (TryGetValue(key, out found))
            {
                OnItemRemoved(new KeyValuePair<TKey, TValue>(key, found));
                return getAssociation().RemoveKey(key);
            }
            return false;
        }

        public bool RemoveValue(TValue value)
        {
            TKey found;
            if (TryGetKey(value, out found))
            {
                OnItemRemoved(new KeyValuePair<TKey, TValue>(found, value));
                return getAssociation().RemoveValue(value);
            }
            return false;
        }

        public bool ContainsKey(TKey key)
        {
            return getAssociation().ContainsKey(key);
        }

        public bool ContainsValue(TValue value)
        {
            return getAssociation().ContainsValue(value);
        }

        public ICollection<TKey> Keys
        {
            get { return getAssociation().Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return getAssociation().Values; }
        }

        void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
        {
            // Pair-based Add and Remove through ICollection throw, so only Add(key, value),
            // RemoveKey, RemoveValue and Clear change contents and raise events.
            throw Error.NotImplementedException(this);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            return getAssociation().Contains(item);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            getAssociation().CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
        {
            throw Error.NotImplementedException(this);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return getAssociation().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
