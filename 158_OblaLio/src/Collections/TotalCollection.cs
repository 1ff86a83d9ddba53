using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Allows for collections to be merged while deferring allocation of temporary collections.
    /// </summary>
    public struct TotalCollection<T>
    {
        /// <summary>
        /// Adds the collection to the total collection.
        /// </summary>
        public void Add(ICollection<T> collection)
        {
            // Null and empty inputs are ignored, so Collection never holds a reference to an empty
            // source.
            if (collection == null || collection.Count == 0)
                return;

            if (first == null)
            {
                // The first collection is kept by reference and not copied; later changes to it
                // show through until a second collection arrives.
                first = collection;
                return;
            }

            if (list == null)
            {
                // Copying starts only on the second non-empty collection, sized to both counts so
                // the first AddRange does not reallocate.
                list = new List<T>(first.Count + collection.Count);
                list.AddRange(first);
            }
            list.AddRange(collection);
        }

        /// <summary>
        /// Retrieves the collection of the total collection.
        /// </summary>
        public ICollection<T> Collection => list ?? first ?? EmptyCollection<T>.Default;

        private ICollection<T> first;
        private List<T> list;
    }
}
