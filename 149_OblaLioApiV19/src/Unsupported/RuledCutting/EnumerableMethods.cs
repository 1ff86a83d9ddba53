using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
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

		public static TSource MaxBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (selector == null)
				throw new ArgumentNullException("selector");

			Comparison<TKey> comparer = Comparer<TKey>.Default.Compare;
			return GetMaxItem(source, selector, comparer);
		}

		private static TSource GetMaxItem<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> selector, Comparison<TKey> compare)
		{
			return source.Select(delegate(TSource item)
				{
					return new
					{
						item, key = selector(item)
					};
				}).Aggregate((a, b) =>
					{
						// The greater-or-equal test keeps the earlier item on ties, so the first
						// maximum wins; an empty source throws from Aggregate.
						return compare(a.key, b.key) >= 0 ? a : b;
					}).item;
		}

		public static TSource MinBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> selector)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (selector == null)
				throw new ArgumentNullException("selector");

			Comparison<TKey> compare = Comparer<TKey>.Default.Compare;
			// The negated comparison turns the maximum search into a minimum, still keeping the
			// first of tied items.
			return GetMaxItem(source, selector, (a, b) => -compare(a, b));
		}


		/// <summary>
		/// Starts walking around this sequence from the source, and keeps walking until it comes around to the last item before source.
		/// If source isn't in the sequence, it walks around starting from the first item.
		/// For example:
		/// {1,2,4,7,9,5,3}.WalkAround(4) returns {4,7,9,5,3,1,2}
		/// {1,2,4,7,9,5,3}.WalkAround(11) returns {1,2,4,7,9,5,3}
		/// </summary>
		public static IEnumerable<T> WalkAround<T>(this IEnumerable<T> source, T startItem) where T : class
		{
			if (source == null)
				throw new ArgumentNullException("source");

			ICollection<T> sourceArray = source.Cache();
			// Doubling the sequence lets the walk wrap past the end; a missing start item skips
			// everything, so the result is empty. Items are compared by reference.
			return sourceArray.Concat(sourceArray).SkipWhile(item => item != startItem).TakeWhile((item, i) => (i == 0 || item != startItem));
		}
	}
}
