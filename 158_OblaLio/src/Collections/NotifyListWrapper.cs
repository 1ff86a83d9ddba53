using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Wraps an IList{T} and provides notifications of its contents being modified. Each item
    /// notified comes paired with its index in the list.
    /// </summary>
    public class NotifyListWrapper<T> : IList<T>
    {
        /// <summary>
        /// Gets the list to notify about.
        /// </summary>
        protected GetValue<IList<T>> getList;

        /// <summary>
        /// Fired when an item has been added to the list; the subject is the item and its index.
        /// </summary>
        public EventHandler<SubjectEventArgs<Pair<T, int>>> ItemAdded;

        /// <summary>
        /// Fired when an item has been removed from the list; the subject is the item and the
        /// index it had.
        /// </summary>
        public EventHandler<SubjectEventArgs<Pair<T, int>>> ItemRemoved;

        /// <summary>
        /// Fired when the item at an index has been replaced.
        /// </summary>
        public EventHandler<ValueChangedEventArgs<Pair<T, int>>> ItemChanged;

        protected void OnItemAdded(T item, int index)
        {
            if (ItemAdded != null)
                ItemAdded(this, new SubjectEventArgs<Pair<T, int>>(new Pair<T, int>(item, index)));
        }

        protected void OnItemRemoved(T item, int index)
        {
            if (ItemRemoved != null)
                ItemRemoved(this, new SubjectEventArgs<Pair<T, int>>(new Pair<T, int>(item, index)));
        }

        protected void OnItemChanged(T oldItem, T newItem, int index)
        {
            if (ItemChanged != null)
                ItemChanged(this, new ValueChangedEventArgs<Pair<T, int>>(new Pair<T, int>(oldItem, index), new Pair<T, int>(newItem, index)));
        }

        /// <summary>
        /// Used to hide the parameterless constructor.
        /// </summary>
        protected NotifyListWrapper() { }

        /// <summary>
        /// Creates a wrapper around the list the delegate returns at each call.
        /// </summary>
        public NotifyListWrapper(GetValue<IList<T>> getList)
            : this()
        {
            this.getList = getList;
        }

        public T this[int index]
        {
            get { return getList()[index]; }
            set
            {
                T oldItem = getList()[index];
                // Storing an equal item raises no event and leaves the list untouched.
                if (Equals(oldItem, value))
                    return;
                getList()[index] = value;
                OnItemChanged(oldItem, value, index);
            }
        }

        public int IndexOf(T item)
        {
            return getList().IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            getList().Insert(index, item);
            OnItemAdded(item, index);
        }

        public void RemoveAt(int index)
        {
            T item = getList()[index];
            getList().RemoveAt(index);
            OnItemRemoved(item, index);
        }

        public void Add(T item)
        {
            IList<T> list = getList();
            list.Add(item);
            OnItemAdded(item, list.Count - 1);
        }

        /// <summary>
        /// Removes the items from the last to the first, raising ItemRemoved for each, so every
        /// index notified is the one the item had.
        /// </summary>
        public void Clear()
        {
            IList<T> list = getList();
            for (int index = list.Count - 1; index >= 0; index--)
                RemoveAt(index);
        }

        public bool Contains(T item)
        {
            return getList().Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            getList().CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return getList().Count; }
        }

        public bool IsReadOnly
        {
            get { return getList().IsReadOnly; }
        }

        public bool Remove(T item)
        {
            int index = getList().IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return getList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
