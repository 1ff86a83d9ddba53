using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Keys are compared item by item through ListComparer, so two different list instances with
    /// the same contents reach the same entry.
    /// </summary>
    public class ListDictionary<TKey, TValue> : Dictionary<IList<TKey>, TValue>
    {
        public ListDictionary()
            : base(ListComparer<TKey>.Default)
        {
        }
    }

    /// <summary>
    /// Two lists are equal when they have the same length and items equal in order under the
    /// default comparer.
    /// </summary>
    class ListComparer<T> : IEqualityComparer<IList<T>>
    {
        /// <summary>
        /// Gets the default instance of the <see cref="ListComparer{T}"/> class.
        /// </summary>
        public static readonly ListComparer<T> Default = new ListComparer<T>();

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>
        /// <c>true</c> if <paramref name="a"/> is equal to <paramref name="b"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IList<T> a, IList<T> b)
        {
            if (a == b) return true;
            // A null list reaches the Count check only when the other list is not null, and then
            // it throws.
            if (a.Count != b.Count) return false;
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a.Count; i++)
                if (!comparer.Equals(a[i], b[i])) return false;
            return true;
        }

        /// <summary>
        /// Returns a hash code for a specificed object.
        /// </summary>
        /// <param name="list">The list of <typeparamref name="T"/> items that will have a hash code computed.</param>
        /// <returns>
        /// An <see cref="Int32"/> containing a hash code for the <paramref name="list"/>.
        /// </returns>
        public int GetHashCode(IList<T> list)
        {
            // The hash is an XOR of the item hashes, so it ignores order: {1,2} and {2,1} share a
            // hash, and Equals tells them apart. Equal items cancel out, so {x,x} hashes to 0. A
            // null item adds 0.
            int hashCode = 0;
            foreach (T value in list)
                hashCode ^= value == null ? 0 : value.GetHashCode();
            return hashCode;
        }
    }
}
