/*
 * Adds every item of a sequence of IOption values to a collection, one Add call each, in
 * enumeration order.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public static class CollectionExtensions
    {
        public static void AddRange(this ICollection<IOption> collection, IEnumerable<IOption> items)
        {
            foreach (var item in items)
            {
                // Duplicates and nulls are left to the collection's own Add rules.
                collection.Add(item);
            }
        }
    }
}
