using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace OblaLio.Collections
{
    /// <summary>
    /// Wraps an IDictionary{TKey, TValue} and provides notifications of its contents being modified.
    /// </summary>
    public class NotificationDictionaryWrapper<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Gets the dictionary to notify about.
        /// </summary>
        protected GetValue<IDictionary<TKey, TValue>> getDictionary;

        /// <summary>
        /// Fired when a new item has been added to the dictionary.
        /// </summary>
        /// <remarks>
        /// The args.Subject is the sub item.</remarks>
        public EventHandler<SubjectEventArgs<KeyValuePair<TKey, TValue>>> ItemAdded;

        /// <summary>
        /// Fired when an item has been removed from the dictionary.
        /// </summary>
        /// <remarks>
        /// The args.Subject is the sub item.</remarks>
        public EventHandler<SubjectEventArgs<KeyValuePair<TKey, TValue>>> ItemRemoved;

        /// <summary>
        /// Fired when an item has been changed in the dictionary.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<KeyValuePair<TKey, TValue>>> ItemChanged;

        /// <summary>
        /// Calls <see cref="ItemAdded"/> event.
        /// </summary>
        protected void OnItemAdded(KeyValuePair<TKey, TValue> item)
        {
            // Both notifiers skip building event args when nothing is subscribed. The handler
            // fields are public, so any caller can also assign or invoke them directly.
            if (ItemAdded != null)
            {
                ItemAdded(this, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(item));
            }
        }

        /// <summary>
        /// Calls <see cref="ItemRemoved"/> event.
        /// </summary>
        protected void OnItemRemoved(KeyValuePair<TKey, TValue> item)
        {
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new SubjectEventArgs<KeyValuePair<TKey, TValue>>(item));
            }
        }

        /// <summary>
        /// Calls <see cref="ItemChanged"/> event.
        /// </summary>
        protected void OnItemChanged(KeyValuePair<TKey, TValue> oldItem, KeyValuePair<TKey, TValue> newItem)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new ValueChangedEventArgs<KeyValuePair<TKey, TValue>>(oldItem, newItem));
            }
        }

        /// <summary>
        /// Used to hide the parameterless constructor.
        /// </summary>
        protected NotificationDictionaryWrapper() { }

        /// <summary>
        /// Creates a wrapper around an <see cref="IDictionary{TKey, TValue}"/>.
        /// </summary>
        public NotificationDictionaryWrapper(GetValue<IDictionary<TKey, TValue>> getDictionary)
            : this()
        {
            // The wrapper keeps no contents of its own. Every member calls this delegate, so each
            // operation acts on whatever dictionary it returns at that moment.
            this.getDictionary = getDictionary;
        }

        /// <summary>
        /// Calls the inner dictionary adding any OnItemAdded/OnItemChanged notifications.
        /// </summary>
        /// <param name="key">The key of the element to add.</param>
        /// <param name="value">The value of the element to add. </param>
        public void Add(TKey key, TValue value)
        {
            // The inner Add runs first, so if it throws (for example on a duplicate key),
            // ItemAdded is not raised.
            getDictionary().Add(key, value);
            OnItemAdded(new KeyValuePair<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public bool ContainsKey(TKey key)
        {
            return getDictionary().ContainsKey(key);
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get { return getDictionary().Keys; }
        }

        /// <summary>
        /// Calls <see cref="ItemRemoved"/> event.
        /// </summary>
        public bool Remove(TKey key)
        {
            TValue value;
            // A missing key returns false without any notification. When the key is found,
            // ItemRemoved fires before the inner removal, so handlers still see the entry in the
            // dictionary.
            if (TryGetValue(key, out value))
            {
                OnItemRemoved(new KeyValuePair<TKey, TValue>(key, value));
                return getDictionary().Remove(key);
            }
            return false;
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public bool TryGetValue(TKey key, out TValue value)
        {
            return getDictionary().TryGetValue(key, out value);
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public ICollection<TValue> Values
        {
            get { return getDictionary().Values; }
        }

        /// <summary>
        /// Calls methods of <see cref="IDictionary{TKey, TValue}" />.
        /// </summary>
        /// <param name="key">The key of the value to get or set.</param>
        /// <returns>The value of the key/value pair stored under the key.</returns>
        public TValue this[TKey key]
        {
            get { return getDictionary()[key]; }
            set
            {
                TValue oldValue;
                bool oldValueSet = false;
                if (TryGetValue(key, out oldValue))
                {
                    oldValueSet = true;
                    // object.Equals is used here, so storing an equal value raises no event and
                    // leaves the dictionary untouched.
                    if (Equals(oldValue, value))
                    {
                        // do not need to do anything trivial
                        return;
                    }
                    getDictionary().Remove(key);
                }
                getDictionary()[key] = value;
                // Notifications come after the write, so handlers see the new value. An existing
                // key raises ItemChanged with the old and new pairs; a new key raises ItemAdded.
                if (oldValueSet)
                {
                    OnItemChanged(new KeyValuePair<TKey, TValue>(key, oldValue), new KeyValuePair<TKey, TValue>(key, value));
                }
                else
                {
                    OnItemAdded(new KeyValuePair<TKey, TValue>(key, value));
                }
            }
        }

        /// <summary>
        /// Calls <see cref="Add(TKey, TValue)"/>.
        /// </summary>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Calls <see cref="ItemRemoved"/> for each element and clears the inner dictionary.
        /// </summary>
        public void Clear()
        {
            // Every ItemRemoved fires before the inner Clear, while the entries are still present.
            // Handlers must not modify the dictionary here, because this loop is enumerating it.
            foreach (KeyValuePair<TKey, TValue> items in this)
            {
                OnItemRemoved(items);
            }
            getDictionary().Clear();
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // The cast selects the pair overload, which requires both key and value to match.
            return ((ICollection<KeyValuePair<TKey, TValue>>)getDictionary()).Contains(item);
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            getDictionary().CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public int Count
        {
            get { return getDictionary().Count; }
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public bool IsReadOnly
        {
            get { return getDictionary().IsReadOnly; }
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Unlike Remove(TKey), here the removal happens first and ItemRemoved is raised only
            // if it succeeded.
            bool removed = ((ICollection<KeyValuePair<TKey, TValue>>)getDictionary()).Remove(item);
            if (removed)
            {
                OnItemRemoved(item);
            }
            return removed;
        }

        /// <summary>
        /// Calls the inner dictionary.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return getDictionary().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
