using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A read-only list of a fixed count whose items are made on demand from their index (as
    /// V23's): every change throws <see cref="Error.ReadOnly"/>.
    /// </summary>
    abstract class RemoteList<T> : RemoteObject, IList<T>
    {
        readonly int count;

        protected RemoteList(int count)
        {
            this.count = count;
        }

        public abstract int IndexOf(T item);

        protected abstract T GetItem(int index);

        public void Insert(int index, T item)
        {
            throw Error.ReadOnly;
        }

        public void RemoveAt(int index)
        {
            throw Error.ReadOnly;
        }

        public T this[int index]
        {
            get
            {
                // GetItem only ever sees indexes from 0 to count - 1.
                if ((0 <= index) && (index < count))
                    return GetItem(index);
                throw new IndexOutOfRangeException();
            }
            set
            {
                throw Error.ReadOnly;
            }
        }

        public int Count
        {
            get { return count; }
        }

        public void Add(T item)
        {
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public abstract bool Contains(T item);

        public void CopyTo(T[] array, int arrayIndex)
        {
            for (int index = 0; index < count; index++)
                array[arrayIndex++] = GetItem(index);
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool Remove(T item)
        {
            throw Error.ReadOnly;
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Items are made as the enumerator advances.
            return Enumerable.Range(0, count).Select(GetItem).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
