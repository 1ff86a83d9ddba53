using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
	/// <summary>
	/// A view with no copying, so Count and indexing walk every inner list on each call, costing
	/// time linear in the number of lists.
	/// </summary>
	public class CompoundList<T> : ReadOnlyList<T>, ISupportEmpty
	{
		#region Static API
		
		/// <summary>
		/// Creates a compound list from an array and another list. Attempts to create
		/// a generic ReadOnlyList.
		/// </summary>
		/// <param name="array">An array, possibly null or empty.</param>
		/// <param name="list">A list, possibly null or empty.</param>
		/// <returns>A compound list with the total contents of the two arguments.</returns>
		public static IList<T> Create(T[] array, IList<T> list)
		{
			if (array == null || array.Length < 1)
			{
				// With the array empty, the list is returned as is, even when it is empty, rather
				// than being wrapped.
				return list ?? EmptyList<T>.Default;
			}

			if (list == null || list.IsEmpty())
			{
				return array as IList<T> ?? EmptyList<T>.Default;
			}
			
			return new CompoundList<T>(array, list);
		}

		/// <summary>
		/// Creates a compound list from a list and an array.
		/// </summary>
		/// <param name="list">A list, possibly null or empty.</param>
		/// <param name="array">An array, possibly null or empty.</param>
		/// <returns>A compound list with the total contents of the two arguments.</returns>
		public static IList<T> Create(IList<T> list, T[] array)
		{
			if (array == null || array.Length < 1)
			{
				return list ?? EmptyList<T>.Default;
			}

			if (list == null || list.IsEmpty())
			{
				return array as IList<T> ?? EmptyList<T>.Default;
			}
			
			return new CompoundList<T>(list, array);
		}

		/// <summary>
		/// Creates a compound list from two arrays.
		/// </summary>
		/// <param name="array1">An array, possibly null or empty.</param>
		/// <param name="array2">An array, possibly null or empty.</param>
		/// <returns>A compound list with the total contents of the two arguments.</returns>
		public static IList<T> Create(T[] array1, T[] array2)
		{
			if (array2 == null || array2.Length < 1)
			{
				// Here array2 is tested first, the reverse order of the other overloads. The
				// result is the same either way.
				return array1 as IList<T> ?? EmptyList<T>.Default;
			}

			if (array1 == null || array1.Length < 1)
			{
				return array2 as IList<T> ?? EmptyList<T>.Default;
			}
			
			return new CompoundList<T>(array1, array2);
		}

		/// <summary>
		/// Creates a compound list from a series of lists.
		/// </summary>
		/// <param name="lists">A series of lists, possibly null or empty. Changes to the
		/// underlying lists will not be reflected in the returned list collection.</param>
		/// <returns>A compound list with the total contents of the arguments.</returns>
		public static IList<T> Create(params IList<T>[] lists)
		{
			IList<T> last = null;
			foreach (IList<T> list in lists)
			{
				if (list != null && !list.IsEmpty())
				{
					if (last == null)
					{
						last = list;
					}
					else
					{
						// Only reached once a second non-empty list is found. Null entries are
						// dropped, while empty entries are kept, so every member must
						// tolerate them.
						return new CompoundList<T>(Array.FindAll(lists, l => l != null));
					}
				}
			}

			return last ?? EmptyList<T>.Default;
		}
		
		#endregion

		#region Private Constructor

		private CompoundList(params IList<T>[] lists)
		{
			this.lists = lists;
		}
		
        #endregion

		#region Public API

		public bool IsEmpty
		{
			get
			{
				for (int i = 0; i < lists.Length; i++)
				{
					if (!lists[i].IsEmpty())
					{
						return false;
					}
				}

				return true;
			}
		}
		
		public override int IndexOf(T item)
		{
			int offset = 0;
			for (int i = 0; i < lists.Length; i++)
			{
				int index = lists[i].IndexOf(item);
				if (index >= 0)
				{
					// Returns the first match in join order, so for {a,b} and {b}, IndexOf(b)
					// gives 1.
					return offset + index;
				}
				// The offset counts every element of the earlier lists, so indices match the
				// joined order. For example, with counts 3 and 2, item 0 of the second list is
				// index 3.
				offset += lists[i].Count;
			}

			return -1;
		}

		public override T this[int index]
		{
			get
			{
				int offset = 0;
				for (int i = 0; i < lists.Length; i++)
				{
					// The offset only grows, so a negative index passes this test and is forwarded
					// to the first list. Past the total count, the loop ends and throws.
					if (index - offset < lists[i].Count)
					{
						return lists[i][index - offset];
					}
					offset += lists[i].Count;
				}
				throw new ArgumentOutOfRangeException();
			}
			set
			{
				base[index] = value;
			}
		}

		public override bool Contains(T item)
		{
			for (int i = 0; i < lists.Length; i++)
			{
				if (lists[i].Contains(item))
				{
					return true;
				}
			}
			return false;
		}

		public override int Count
		{
			get
			{
				// The count is recomputed on every access, so it follows any changes made to the
				// inner lists.
				int count = 0;
				for (int i = 0; i < lists.Length; i++)
				{
					count += lists[i].Count;
				}
				return count;
			}
		}

		public override IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < lists.Length; i++)
			{
				foreach (T o in lists[i])
				{
					yield return o;
				}
			}
		}

		#endregion

		private readonly IList<T>[] lists;
	}
}
