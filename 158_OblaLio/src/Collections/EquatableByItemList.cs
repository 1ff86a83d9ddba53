using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// A read-only list that equals another list of the same items in the same order, so it can key
    /// a dictionary by its contents.
    /// </summary>
    public class EquatableByItemList<T> : ReadOnlyList<T>, IEquatable<EquatableByItemList<T>>
    {
        readonly IList<T> items;

        public EquatableByItemList(IList<T> items)
        {
            this.items = items ?? EmptyArray<T>.Default;
        }

        public EquatableByItemList(T[] items)
            : this((IList<T>)items)
        { }

        public override T this[int index]
        {
            get { return items[index]; }
            set { base[index] = value; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public override bool Contains(T item)
        {
            return items.Contains(item);
        }

        public override void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public override IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public bool Equals(EquatableByItemList<T> other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (items.Count != other.items.Count)
                return false;
            var comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < items.Count; i++)
                if (!comparer.Equals(items[i], other.items[i]))
                    return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EquatableByItemList<T>);
        }

        public override int GetHashCode()
        {
            var comparer = EqualityComparer<T>.Default;
            int hash = items.Count;
            foreach (T item in items)
                hash = unchecked(hash * 31 + comparer.GetHashCode(item));
            return hash;
        }

        public static bool operator ==(EquatableByItemList<T> a, EquatableByItemList<T> b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(EquatableByItemList<T> a, EquatableByItemList<T> b)
        {
            return !(a == b);
        }
    }
}
