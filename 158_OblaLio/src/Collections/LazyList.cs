using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// A list that stays unallocated (null) until the first add, so empty lists cost nothing. As a
    /// struct, copies share the inner list; pass it by ref where the callee adds.
    /// </summary>
    [DebuggerDisplay("Count = {Count}")]
    public struct LazyList<T> : IList<T>, IReadOnlyList<T>, ISupportEmpty
    {
        List<T> list;

        public LazyList(IEnumerable<T> collection)
        {
            this.list = null;
            AddRange(collection);
        }

        public LazyList(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", "Capacity is less than zero");
            list = capacity > 0 ? new List<T>(capacity) : null;
        }

        /// <summary>
        /// The members as a list; an empty lazy list reads as a shared empty list, which callers
        /// must not change.
        /// </summary>
        public IList<T> List
        {
            get { return list ?? (IList<T>)EmptyArray<T>.Default; }
        }

        public void Add(T item)
        {
            if (list == null)
                list = new List<T>();
            list.Add(item);
        }

        /// <summary>
        /// Adds the item unless the list already holds it; returns true if it was added.
        /// </summary>
        public bool AddUnique(T item)
        {
            if (Contains(item))
                return false;
            Add(item);
            return true;
        }

        public void AddRange(IEnumerable<T> collection)
        {
            if (list == null)
                list = new List<T>();
            if (collection != null)
                list.AddRange(collection);
        }

        public void Insert(int index, T item)
        {
            if (list == null)
                list = new List<T>();
            list.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return list != null && list.Remove(item);
        }

        public void RemoveAt(int index)
        {
            if (list == null)
                throw new ArgumentOutOfRangeException("index");
            list.RemoveAt(index);
        }

        /// <summary>
        /// Removes the items that match; returns how many were removed.
        /// </summary>
        public int RemoveAll(Predicate<T> match)
        {
            return list == null ? 0 : list.RemoveAll(match);
        }

        /// <summary>
        /// A lazy list with its own copy of the items.
        /// </summary>
        public LazyList<T> Clone()
        {
            var clone = new LazyList<T>();
            if (list != null)
                clone.list = new List<T>(list);
            return clone;
        }

        public bool Contains(T item)
        {
            return list != null && list.Contains(item);
        }

        public int IndexOf(T item)
        {
            return list == null ? -1 : list.IndexOf(item);
        }

        public int FindIndex(Predicate<T> match)
        {
            return list == null ? -1 : list.FindIndex(match);
        }

        public void Sort(Comparison<T> comparison)
        {
            if (list != null)
                list.Sort(comparison);
        }

        public void Sort(IComparer<T> comparer)
        {
            if (list != null)
                list.Sort(comparer);
        }

        public void Clear()
        {
            if (list != null)
                list.Clear();
        }

        public T this[int index]
        {
            get
            {
                if (list == null)
                    throw new ArgumentOutOfRangeException("index");
                return list[index];
            }
            set
            {
                if (list == null)
                    throw new ArgumentOutOfRangeException("index");
                list[index] = value;
            }
        }

        public int Count
        {
            get { return list == null ? 0 : list.Count; }
        }

        public bool IsEmpty
        {
            get { return list == null || list.Count == 0; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public T[] ToArray()
        {
            return list == null ? EmptyArray<T>.Default : list.ToArray();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            if (list != null)
                list.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
