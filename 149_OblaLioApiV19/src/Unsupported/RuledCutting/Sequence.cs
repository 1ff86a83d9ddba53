/*
 * Small sequence builders: from parameters, from a single item, from a bounds' start then end, or
 * an empty one. All but Items yield lazily.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class Sequence
	{
		public static IEnumerable<T> Items<T>(params T[] items)
		{
			return items;
		}

		public static IEnumerable<T> ToSequence<T>(this T item)
		{
			yield return item;
		}

		public static IEnumerable<T> ToSequence<T>(this Bounds<T> bounds)
		{
			yield return bounds.Start;
			yield return bounds.End;
		}

		public static IEnumerable<T> Empty<T>()
		{
			yield break;
		}
	}
}
