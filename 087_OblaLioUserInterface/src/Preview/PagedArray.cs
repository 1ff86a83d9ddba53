using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Preview
{

	/// <summary>
	/// Implements a read only list based on an array paged into sections that are 4kB (+/-) each
	/// Elements of the array may be destructively modified using the indexer
	/// </summary>
	public class PagedArray<T>: IList<T>
	{
		public int Length { get { return length; } }

		/// <summary>
		/// Read only arrays paged into 4K sections
		/// </summary>
		/// <param name="count">Count of elements in the array</param>
		/// <param name="pageSizeInBytes">Maximum size of a page in bytes</param>
		public PagedArray(int count, int pageSizeInBytes)
		{
			Initialize(count, pageSizeInBytes);
		}

		/// <summary>
		/// Allocates array for the specified count, pre-allocating blocks as necessary
		/// </summary>
		/// <param name="count">Desired new count of objects in our array</param>
		public void Reset(int count)
		{
			while (true)   // dummy loop for break
			{
				// Relies on pageMask already being a mask, so page length is pageMask + 1.
				int pageSize = pageMask + 1;
				int pageCount = count / pageSize;
				if ( pageCount * pageSize < count )
					pageCount++;

				// Pages are only ever added, never released, so shrinking count keeps the existing
				// pages and just lowers length.
				if ( array == null || pageCount > array.Length )
				{
					T[][] newArray = new T[pageCount][];
					int i = 0;

					if ( array != null )
						while ( i < array.Length )
						{
							// Existing pages are carried over by reference, so their contents
							// survive a grow.
							newArray[i] = array[i];
							i++;
						}

					while ( i < pageCount )
					{
						newArray[i] = new T[1<<pageBase];
						i++;
					}

					array = newArray;
				}
				length = count;
				break;
			}
		}

		/// <summary>
		/// Allocates the array, breaking it into pages and initializing
		/// </summary>
		/// <param name="count"></param>
		private void Initialize(int count, int maxPageSize)
		{
			while ( true )  // dummy loop for break
			{
				length = count;

				int elementSize = typeof(T).IsValueType ? Marshal.SizeOf(typeof(T)) : Marshal.SizeOf<IntPtr>(IntPtr.Zero);
			
				// Page length is the largest power of two whose elements fit in maxPageSize; e.g.
				// 4096 bytes of 12-byte structs gives 341, log2 8.4 truncated to 8, so 256 per
				// page.
				pageBase = (int)Math.Log(maxPageSize / elementSize, 2);
				pageMask = 1 << pageBase;

				// Round up so a partial last page still gets allocated; e.g. 1000 elements at 256
				// per page gives 4 pages.
				int pageCount = count / pageMask;
				if ( pageCount * pageMask < count )
				{
					// here if breaking into pages leaves at least 1 strangler
					pageCount++;
				}

				array = new T[pageCount][];

				int i = 0;
				while ( i < pageCount )
				{
					array[i] = new T[1<<pageBase];
					i++;
				}

				// Until here pageMask held the page length; from here on it is page length minus
				// one and serves as the in-page index mask.
				pageMask--;     // now a mask
				break;          // dummy
			}
		}

		/// <summary>
		/// Gets/Sets the item at the specified index
		/// </summary>
		public T this[int inIndex]
		{
			get
			{
				// simulating an array, there is no check that inIndex >= 0
				return array[inIndex >> pageBase][inIndex & pageMask];
			}
			set
			{
				array[inIndex >> pageBase][inIndex & pageMask] = value;
			}
		}

		/// <summary>
		/// Walks the slots of every page in order, stopping at length.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			for ( int i=0; i<array.Length; i++ )
			{
				for ( int j=0; j<array[i].Length && (i<<pageBase)+j<length; j++ )
				{
					yield return array[i][j];
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		int length;					// number of elements in the array
		int pageBase;				// number of bits to shift a position's value by to get page number
		int pageMask;				// bits to mask out when getting position index within a page
		T[][] array;				// local array of arrays

		#region Not Supported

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

		/// <summary>
		/// Count is supported because it reports length; the other members of this region throw.
		/// </summary>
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
		#endregion
	}
}
