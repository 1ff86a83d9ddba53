using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Compares lists of a type derived from <see cref="EquatableByItemList{T}"/> item by item.
    /// </summary>
    public sealed class EquatableByItemListComparer<TList, T> : IEqualityComparer<TList>
        where TList : EquatableByItemList<T>
    {
        public static readonly EquatableByItemListComparer<TList, T> Instance = new EquatableByItemListComparer<TList, T>();

        EquatableByItemListComparer()
        {
        }

        public bool Equals(TList x, TList y)
        {
            return ReferenceEquals(x, null) ? ReferenceEquals(y, null) : x.Equals(y);
        }

        public int GetHashCode(TList obj)
        {
            return obj.GetHashCode();
        }
    }
}
