// Stand-in for the control suite's collection extension methods.
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Extensions
{
    public static class CollectionExtensions
    {
        /// <summary>Adds each item, in order.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null) return;
            foreach (var item in items) collection.Add(item);
        }
    }
}
