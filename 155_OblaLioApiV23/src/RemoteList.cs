using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Read-only list of fixed length: the count is captured once at construction, and items are
	/// fetched on demand through GetItem.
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
				// Bounds are checked here so GetItem only ever sees indexes from 0 to count - 1.
				// For a count of 3, index 3 or -1 throws.
				if ((0 <= index) && (index < count))
				{
					return GetItem(index);
				}
				else
				{
					// Throws IndexOutOfRangeException rather than ArgumentOutOfRangeException,
					// which is what the IList contract usually expects.
					throw new IndexOutOfRangeException();
				}
			}
			set
			{
				throw Error.ReadOnly;
			}
		}
		
		public int Count
		{
			get
			{
				return count;
			}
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
			// No bounds check: an array too short from arrayIndex throws part way through, leaving
			// the items already copied in place. For a count of 4 and arrayIndex 2, the array
			// needs at least 6 slots.
			for (int index = 0; index < count; index ++)
			{
				array[arrayIndex ++] = GetItem(index);
			}
		}
		
		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		
		public bool Remove(T item)
		{
			throw Error.ReadOnly;
		}
		
		public IEnumerator<T> GetEnumerator()
		{
			// Items are fetched lazily as the enumerator advances, so each MoveNext can reach back
			// into the model.
			return new RemoteEnumerator<T>(Enumerable.Range(0, count).Select(GetItem));
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
