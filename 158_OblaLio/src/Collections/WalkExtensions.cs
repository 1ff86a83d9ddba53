using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// <c>Walk()</c> on a sequence or on one value: a lazy walk that the Walk members and
    /// the filters take on from there.
    /// </summary>
    public static class WalkExtensions
    {
        /// <summary>
        /// Walks the items of the sequence in order.
        /// </summary>
        public static IEnumerable<T> Walk<T>(this IEnumerable<T> items)
        {
            foreach (T item in items)
                yield return item;
        }

        /// <summary>
        /// Walks the one value (a point, a vector...).
        /// </summary>
        public static IEnumerable<T> Walk<T>(this T item) where T : struct
        {
            yield return item;
        }
    }
}
