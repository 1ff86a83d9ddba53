using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Private.Extensions
{
	internal static class EnumerableMethods
	{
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
	}
}
