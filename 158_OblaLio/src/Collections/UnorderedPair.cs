using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Represents a pair whose element order does not matter: Equals, GetHashCode and CompareTo all
    /// treat (a, b) and (b, a) as the same value. ToString formats the pair as two parenthesized
    /// items and turns any exception from an item's ToString into text.
    /// </summary>
    [Serializable]
    public struct UnorderedPair<T> : IComparable<UnorderedPair<T>>
    {
        T first;
        T second;

        public UnorderedPair(T first, T second)
        {
            this.first = first;
            this.second = second;
        }

        public T First
        {
            get { return first; }
        }

        public T Second
        {
            get { return second; }
        }

        public int CompareTo(UnorderedPair<T> other)
        {
            // Compares in straight and crossed orientation, and either one matching makes the
            // pairs equal. Example: (1, 2) against (2, 1) gives -1 straight but 0 crossed, so the
            // result is 0.
            int compare = Comparer<T>.Default.Compare(first, other.first);
            if (compare == 0)
                compare = Comparer<T>.Default.Compare(second, other.second);
            int compareOpposite = Comparer<T>.Default.Compare(first, other.second);
            if (compareOpposite == 0)
                compareOpposite = Comparer<T>.Default.Compare(second, other.first);

            if (compare == 0 || compareOpposite == 0)
                return 0;
            // Otherwise pairs are ordered by the straight comparison, first elements and then
            // second.
            if (compare != 0)
                return compare;
            return compareOpposite;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is UnorderedPair<T>))
                return false;
            UnorderedPair<T> other = (UnorderedPair<T>)obj;
            return (first.Equals(other.first) && second.Equals(other.second)) || (first.Equals(other.second) && second.Equals(other.first));
        }

        public override int GetHashCode()
        {
            // XOR is symmetric, so swapped pairs hash alike, as Equals requires.
            return first.GetHashCode() ^ second.GetHashCode();
        }

        string ToString(T item)
        {
            try
            {
                // A null reference item prints as an empty string.
                if (!typeof(T).IsValueType && (object)item == null)
                    return string.Empty;
                return item.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public override string ToString()
        {
            try
            {
                return string.Format("({0}, {1})", ToString(first), ToString(second));
            }
            catch (Exception ex)
            {
                return base.ToString() + " " + ex.Message;
            }
        }
    }
}
