using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Collections
{
    /// <summary>
    /// A collection of distinct members that keeps the order in which they were first added:
    /// adding a member that is already present leaves the set unchanged.
    /// </summary>
    /// <typeparam name="T">The member type.</typeparam>
    [Serializable]
    [DebuggerDisplay("Count = {Count}")]
    public class OrderedSet<T> : ICollection<T>, IReadOnlyCollection<T>
    {
        readonly HashSet<T> table;
        readonly List<T> order;

        public OrderedSet()
        {
            this.table = new HashSet<T>();
            this.order = new List<T>();
        }

        public OrderedSet(int capacity)
        {
            if (capacity < 0)
                throw new ArgumentOutOfRangeException("capacity", "Capacity is less than zero");
            this.table = new HashSet<T>();
            this.order = new List<T>(capacity);
        }

        public OrderedSet(IEnumerable<T> members) : this()
        {
            if (members == null) return;
            foreach (T member in members)
                Add(member);
        }

        /// <summary>
        /// Adds the member at the end; returns false if it was already present.
        /// </summary>
        public bool Add(T member)
        {
            if (!table.Add(member))
                return false;
            order.Add(member);
            return true;
        }

        void ICollection<T>.Add(T member)
        {
            Add(member);
        }

        public bool Remove(T member)
        {
            if (!table.Remove(member))
                return false;
            order.Remove(member);
            return true;
        }

        public void Clear()
        {
            table.Clear();
            order.Clear();
        }

        public bool Contains(T member)
        {
            return table.Contains(member);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            order.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return order.Count; }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return order.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
