/*
 * Exposes a pair of index-based get and set delegates as an IList<TValue> whose length is fixed at
 * construction. Reads, writes, IndexOf, Contains, CopyTo and enumeration all go through the
 * delegates, while every member that would change the length throws through
 * Error.NotImplementedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public class FixedLengthListProxy<TValue> : IList<TValue>
    {
        int count;
        GetValueAtIndex<TValue> getMethod;
        SetValueAtIndex<TValue> setMethod;

        public FixedLengthListProxy(GetValueAtIndex<TValue> getMethod, SetValueAtIndex<TValue> setMethod, int count)
        {
            this.getMethod = getMethod;
            this.setMethod = setMethod;
            this.count = count;
        }

        public int IndexOf(TValue item)
        {
            // Linear scan that calls getMethod for each index in turn and compares with
            // object.Equals, which treats two nulls as equal; it stops at the first match.
            for (int i = 0; i < count; ++i)
                if (object.Equals(getMethod(i), item))
                    return i;

            return -1;
        }

        public void Insert(int index, TValue item)
        {
            throw Error.NotImplementedException(this);
        }

        public void RemoveAt(int index)
        {
            throw Error.NotImplementedException(this);
        }

        public TValue this[int index]
        {
            get
            {
                // The index goes to the delegate as given, with no check against count, so any
                // range checking is up to the delegate.
                return getMethod(index);
            }
            set
            {
                setMethod(index, value);
            }
        }

        public void Add(TValue item)
        {
            throw Error.NotImplementedException(this);
        }

        public void Clear()
        {
            throw Error.NotImplementedException(this);
        }

        public bool Contains(TValue item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(TValue[] array, int arrayIndex)
        {
            foreach (TValue item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return count; }
        }

        public bool IsReadOnly
        {
            // False because elements can still be replaced through the setter, even though the
            // length cannot change.
            get { return false; }
        }

        public bool Remove(TValue item)
        {
            throw Error.NotImplementedException(this);
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            for (int i = 0; i < count; ++i)
                yield return getMethod(i);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
