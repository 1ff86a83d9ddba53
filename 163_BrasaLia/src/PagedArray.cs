using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BrasaLia
{
    /// <summary>
    /// An array optimized for large int or float lists.
    /// This class resizes the internal pages to fit inside kernel pages. This reduces cache pressure.
    /// This type implements the methods of IList{T} used in OblaLio assemblies.
    /// </summary>
    public class PagedArray<T> : IList<T>
    {
        // Length == length of the external data being indexed
        private int length;
        private int pageBase;
        private int pageMask;
        private T[][] array;

        /// <summary>
        /// Returns the length of this array.
        /// </summary>
        public int Length
        {
            get { return length; }
        }

        /// <summary>
        /// Creates a new PagedArray
        /// </summary>
        /// <param name="maxPageSize">maximum page size in bytes. A page size of 8192 usually results in good cache performance</param>
        public PagedArray(int maxPageSize)
        {
            // Only sets the page geometry; pages are allocated by the first Reset call. An
            // 8192-byte page of 4-byte ints gives 2048 slots per page, so pageBase is 11 and
            // pageMask is 2047.
            var sizeInBytes = typeof(T).IsValueType ? Marshal.SizeOf(typeof(T)) : Marshal.SizeOf(IntPtr.Zero);
            // The log is truncated, so the slots per page are rounded down to a power of two and a
            // page never exceeds maxPageSize.
            pageBase = (int)(Math.Log(maxPageSize / sizeInBytes, 2));
            pageMask = (1 << pageBase) - 1;
        }

        /// <summary>
        /// Creates a new PagedArray
        /// </summary>
        /// <param name="count">internal count of this list</param>
        /// <param name="pageSizeInBytes">maximum page size in bytes. A page size of 8192 usually results in good cache performance</param>
        public PagedArray(int count, int pageSizeInBytes)
        {
            Initialize(count, pageSizeInBytes);
        }

        /// <summary>
        /// Initializes or resets this array to the specified size. This will not resize an already initialized array smaller.
        /// </summary>
        /// <param name="count">count</param>
        public void Reset(int count)
        {
            // Pages always hold pageMask + 1 slots, because pageBase and pageMask are derived
            // together.
            var inPageSize = pageMask + 1;

            // Rounds up to whole pages: with 2048 slots, a count of 5000 needs 3 pages.
            var pageCount = count / inPageSize;
            if (pageCount * inPageSize < count)
                pageCount++;

            // Only grows; existing pages are kept with their old contents, and a smaller count
            // just lowers length.
            if (this.array == null || pageCount > this.array.Length)
            {
                var newArray = new T[pageCount][];

                var i = 0;
                if (this.array != null)
                {
                    for (; i < this.array.Length; i++)
                        newArray[i] = this.array[i];
                }

                for (; i < pageCount; i++)
                    newArray[i] = new T[1 << pageBase];

                this.array = newArray;
            }

            length = count;
        }

        private void Initialize(int count, int maxPageSize)
        {
            this.length = count;

            var sizeInBytes = typeof(T).IsValueType ? Marshal.SizeOf(typeof(T)) : Marshal.SizeOf(IntPtr.Zero);
            this.pageBase = (int)(Math.Log(maxPageSize / sizeInBytes, 2));
            // pageMask briefly holds the page size here and becomes the mask only after the
            // decrement at the end of this method.
            this.pageMask = 1 << pageBase;

            var inPageSize = pageMask;

            var pageCount = count / inPageSize;
            if (pageCount * inPageSize < count)
                pageCount++;

            this.array = new T[pageCount][];
            int i = 0;
            while (i < pageCount)
            {
                array[i] = new T[1 << pageBase];
                i++;
            }

            // Turns the page size into the low-bit mask the indexer uses, for example 2048 becomes
            // 2047.
            this.pageMask--;
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        public T this[int inIndex]
        {
            // The high bits choose the page and the low bits the slot: with pageBase 11, index
            // 5000 is page 2, slot 904. Length is not checked, so any index inside an allocated
            // page is accepted.
            get { return array[inIndex >> pageBase][inIndex & pageMask]; }
            set { array[inIndex >> pageBase][inIndex & pageMask] = value; }
        }

        /// <summary>
        /// Enumerates every element of every page.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            // Yields the slots of every allocated page in order, stopping at Length.
            for (var p = 0; p < array.Length; p++)
                for (var j = 0; j < array[p].Length && (p << pageBase) + j < length; j++)
                    yield return array[p][j];
        }

        /// <summary>
        /// Enumerates every element of every page.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public int IndexOf(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public bool Contains(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the length of this array.
        /// </summary>
        public int Count
        {
            get { return length; }
        }

        /// <summary>
        /// This property is not supported.
        /// </summary>
        public bool IsReadOnly
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This method is not supported.
        /// </summary>
        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }
    }
}
