/*
 * Stores a list of T in fixed-size pages whose length is a power of two, so an index splits into a
 * page number and an offset by shift and mask. The page length comes from a byte budget divided by
 * the size of T, rounded down to a power of two. Reset grows the page table to hold a new count
 * while keeping the existing pages. Only indexing, Count, Length and enumeration work; the other
 * IList members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
    public class PagedArray<T> : IList<T>
    {
        private int length;
        /// <summary>
        /// pageBase is the base-2 log of the page length; pageMask is the page length minus one
        /// once Initialize finishes.
        /// </summary>
        private int pageBase;
        private int pageMask;
        private T[][] array;

        public int Length
        {
            get { return length; }
        }

        /// <summary>
        /// Empty, with pages of at most maxPageSize bytes; Reset sizes it.
        /// </summary>
        public PagedArray(int maxPageSize)
        {
            Initialize(0, maxPageSize);
        }

        public PagedArray(int count, int pageSizeInBytes)
        {
            Initialize(count, pageSizeInBytes);
        }

        public void Reset(int count)
        {
            while (true)
            {
                var pageSize = pageMask + 1;
                var pageCount = count / pageSize;
                if (pageCount*pageSize < count)
                    pageCount++;
                // The page table only grows: a smaller count keeps every page and only lowers
                // length, and existing pages carry their values over.
                if ((array == null) || (pageCount > array.Length))
                {
                    var newarray = new T[pageCount][];
                    {
                        var i2 = 0;
                        if (array != null)
                            for (; i2 < array.Length; i2++)
                                newarray[i2] = array[i2];
                        for (; i2 < pageCount; i2++)
                            newarray[i2] = new T[1 << pageBase];
                    }
                    array = newarray;
                }
                length = count;
                break;
            }
        }

        private void Initialize(int count, int maxPageSize)
        {
            while (true)
            {
                length = count;
                var sizeOfT =
                    (int)
                        (typeof (T).IsValueType
                            ? Marshal.SizeOf(typeof (T))
                            : Marshal.SizeOf<IntPtr>(IntPtr.Zero));
                // Example: 32768 bytes of 8-byte doubles is 4096 elements, log 12; a ratio that is
                // not a power of two is truncated, so 3000 elements gives pages of 2048.
                pageBase = (int) Math.Log(maxPageSize/sizeOfT, 2);
                // pageMask briefly holds the page length for the page count below and becomes the
                // mask at the end.
                pageMask = 1 << pageBase;
                // Rounds up: count 10000 with 4096-element pages gives 2, then 3.
                var pageCount = count/pageMask;
                if (pageCount*pageMask < count)
                    pageCount++;
                array = new T[pageCount][];
                var i2 = 0;
                for (; i2 < pageCount; i2++)
                    array[i2] = new T[1 << pageBase];
                pageMask--;
                break;
            }
        }

        public T this[int inIndex]
        {
            // Index 5000 with 4096-element pages reads page 1, slot 904; there is no check against
            // Length, so any index inside the allocated pages is accepted.
            get { return array[inIndex >> pageBase][inIndex & pageMask]; }
            set { array[inIndex >> pageBase][inIndex & pageMask] = value; }
        }

        /// <summary>
        /// Walks the slots of every page in order, stopping at Length.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (var i = 0; i < array.Length; i++)
            {
                for (var j = 0; j < array[i].Length && (i << pageBase) + j < length; j++)
                    yield return array[i][j];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(T item)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(T item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public int Count
        {
            get { return length; }
        }

        public bool IsReadOnly
        {
            get { throw new NotSupportedException(); }
        }

        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }
    }
}
