using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Unsupported.RuledCutting
{
	internal static class EnumerableMethods
	{
		/// <summary>
		/// If the source collection is an array or a list, returns it, otherwise returns a List containing all the items
		/// </summary>
		public static ICollection<T> Cache<T>(this IEnumerable<T> source)
		{
			// Returns the same instance for arrays and lists, so the caller must not change it
			// while it is in use.
			if (source == null)
				throw new ArgumentNullException("source");

			ICollection<T> collection = null;
			if ((collection = source as T[]) != null)
				return collection;
			if ((collection = source as List<T>) != null)
				return collection;
			return source.ToList();
		}
	}
}
