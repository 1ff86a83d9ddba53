using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Serialization;
using System.Collections;

namespace OblaLio.Collections
{
    /// <summary>
    /// A list stored as one exactly sized array, with null standing for empty. Every add or remove
    /// reallocates, so it suits small lists that rarely change. Being a struct, copies share the
    /// array until one of them resizes.
    /// </summary>
    public struct CompactList<T> : IList<T>
    {
        T[] array;

        /// <summary>
        /// Constructs a list holding the given number of default elements.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        public CompactList(int capacity)
        {
            // Zero or a negative capacity gives an empty list, not an exception. Unlike List, a
            // positive capacity makes Count equal to the capacity, filled with default elements.
            array = capacity > 0 ? new T[capacity] : null;
        }

        public CompactList(IEnumerable<T> enumerable)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");

            LazyList<T> list = new LazyList<T>(enumerable);
            // Empty input keeps the null representation, so IsEmpty-style checks stay on array ==
            // null.
            this.array = list.IsEmpty ? null : list.ToArray();
        }

        public CompactList(ICollection<T> collection) : this()
        {
            AddRange(collection);
        }

        public void AddRange(ICollection<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            int collectionCount = collection.Count;
            if (collectionCount == 0)
                return;

            int count = Count;
            // Array.Resize allocates when array is null. For example, 3 items plus 2 gives a new
            // array of 5 with the old items at 0..2, and the copy starts at index 3.
            Array.Resize(ref array, count + collectionCount);

            collection.CopyTo(this.array, count);
        }

        /// <summary>
        /// Sorts the elements in the entire list using the specified <see cref="T:Comparison`1"/>.
        /// </summary>
        /// <param name="comparison">The <see cref="T:Comparison`1"/> to use when comparing elements.</param>
        /// <exception cref="InvalidOperationException">The implementation of <paramref name="comparison"/> caused an error during the sort.  For example, <paramref name="comparison"/> might not return 0 when comparing an item with itself.</exception><exception cref="ArgumentNullException"><paramref name="comparison"/> is null.</exception>
        public void Sort(Comparison<T> comparison)
        {
            if (comparison == null)
                throw new ArgumentNullException("comparison");

            if (array != null)
                Array.Sort(array, comparison);
        }

        /// <summary>
        /// Determines the index of a specific item in the <see cref="T:OblaLio.Collections.CompactList`1"/>
        ///             .
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:OblaLio.Collections.CompactList`1"/>
        ///             .</param>
        /// <returns>
        /// The index of <paramref name="item"/> if found in the list; otherwise, -1.
        /// </returns>
        public int IndexOf(T item)
        {
            if (array != null)
                return Array.IndexOf(array, item);
            return -1;
        }

        public void Insert(int index, T item)
        {
            int count = Count;
            if (index < 0 || index > count)
                throw new ArgumentOutOfRangeException("index");
            // Inserting at the end is the same as Add. This also covers the empty, null-array
            // case, which the copy loop below cannot handle.
            if (index == count)
            {
                Add(item);
                return;
            }
            T[] newArray = new T[count + 1];
            int j = 0;
            // The new item is written just before the old element at index, shifting the rest by
            // one. For example, inserting x at 1 into [a,b] gives [a,x,b].
            for (int i = 0; i < count; ++i)
            {
                if (i == index)
                    newArray[j++] = item;
                newArray[j++] = this.array[i];
            }
            this.array = newArray;
        }

        public void RemoveAt(int index)
        {
            // Removing from an empty list returns quietly at any index, while a non-empty list
            // validates the index.
            if (array == null)
                return;
            if (index < 0 || index >= array.Length)
                throw new ArgumentOutOfRangeException("index");

            int count = array.Length;
            if (count == 1)
            {
                // The last element drops back to null, keeping the empty representation in one
                // form.
                array = null;
                return;
            }

            T[] newArray = new T[count - 1];
            int j = 0;
            for (int i = 0; i < count; ++i)
                if (i != index)
                    newArray[j++] = array[i];
            array = newArray;
        }

        /// <summary>
        /// Gets or sets the <see cref="T:OblaLio.Collections.CompactList`1"/>
        ///             element at the specified index.
        /// </summary>
        public T this[int index]
        {
            get
            {
                // An empty list throws IndexOutOfRangeException rather than
                // ArgumentOutOfRangeException.
                if (array == null)
                    throw new IndexOutOfRangeException("index");
                return array[index];
            }
            set
            {
                if (array == null)
                    throw new IndexOutOfRangeException("index");
                this.array[index] = value;
            }
        }

        public void Add(T item)
        {
            int count = Count;
            Array.Resize(ref array, count + 1);
            this.array[count] = item;
        }

        public void Clear()
        {
            array = null;
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            if (this.array != null)
                this.array.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                if (array != null)
                    return array.Length;
                return 0;
            }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            if (array == null)
                return false;

            int i = Array.IndexOf(array, item);
            if (i < 0)
                return false;

            RemoveAt(i);

            return true;
        }

        public IEnumerator<T> GetEnumerator()
        {
            if (array != null)
                foreach (T item in array)
                    yield return item;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
