/*
 * Lets a parameter accept a single item, an array or a list through implicit conversions,
 * normalising each to the Collection property.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V14
{
    public class OneOrMany<T> where T : class
    {
        public ICollection<T> Collection
        {
            get;
            private set;
        }

        OneOrMany(T item)
        {
            // A null item yields an empty collection, not a one-element collection holding null.
            this.Collection = item != null ? new[] { item } : EmptyCollection<T>.Default;
        }

        OneOrMany(ICollection<T> items)
        {
            // Arrays and lists are stored without copying, so later changes to the caller's array
            // or list show through Collection; a null array or list becomes empty.
            this.Collection = items ?? EmptyCollection<T>.Default;
        }

        public static implicit operator OneOrMany<T>(T item)
        {
            return new OneOrMany<T>(item);
        }

        public static implicit operator OneOrMany<T>(T[] items)
        {
            return new OneOrMany<T>(items);
        }

        public static implicit operator OneOrMany<T>(List<T> items)
        {
            return new OneOrMany<T>(items);
        }
    }
}
