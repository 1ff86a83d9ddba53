/*
 * Keeps a list ordered from most recently added to least recently added, holding at most limit
 * items. Add moves an item that is already present to the front instead of duplicating it, and any
 * overflow is dropped from the tail, so the oldest additions are lost first. Index-based writes
 * throw, so only Add, Remove and Clear change the contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio.Collections
{
    public class PriorityList<T> : IList<T>
    {
        private readonly List<T> baseList;
        protected int limit;

        public PriorityList(int limit)
        {
            baseList = new List<T>(limit);
            this.limit = limit;
        }

        public virtual int Limit
        {
            get { return limit; }
            set
            {
                Argument.IsGreaterThan("value", value, 0);
                if (value == limit)
                    return;
                limit = value;
                TrimExcessMembers();
            }
        }

        protected void TrimExcessMembers()
        {
            // Removing backwards from the end drops the least recent items: when the limit is
            // lowered from 5 to 3, positions 4 and 3 go.
            if (baseList.Count > limit)
                for (var i = baseList.Count - 1; i >= limit; i --)
                    baseList.RemoveAt(i);
        }

        public int IndexOf(T item)
        {
            return baseList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            throw new Exception(Resources.ItemsInThisListCannotBeModifiedDirectlyException);
        }

        public void RemoveAt(int index)
        {
            throw new Exception(Resources.ItemsInThisListCannotBeModifiedDirectlyException);
        }

        public T this[int index]
        {
            get
            {
                return baseList[index];
            }
            set
            {
                throw new Exception(Resources.ItemsInThisListCannotBeModifiedDirectlyException);
            }
        }

        public void Add(T member)
        {
            // With limit 3, adding a, b and c gives c, b, a; adding d gives d, c, b; adding b
            // again gives b, d, c. Because any existing copy is removed first, the list never
            // holds duplicates, so Remove takes out the only match.
            if (baseList.Contains(member))
                baseList.Remove(member);
            baseList.Insert(0, member);
            TrimExcessMembers();
        }

        public void Clear()
        {
            baseList.Clear();
        }

        public bool Contains(T member)
        {
            return baseList.Contains(member);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            baseList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return baseList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T member)
        {
            return baseList.Remove(member);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return (IEnumerator<T>)baseList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
