using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Represents a mathematical triple.
    /// </summary>
    /// <typeparam name="TFirst">The type of the first element.</typeparam>
    /// <typeparam name="TSecond">The type of the second element.</typeparam>
    /// <typeparam name="TThird">The type of the third element.</typeparam>
    [Serializable]
    public struct Triple<TFirst, TSecond, TThird> : IComparable, IComparable<Triple<TFirst, TSecond, TThird>>
    {
        private TFirst first;
        private TSecond second;
        private TThird third;

        /// <summary>
        /// Creates a triple from the supplied items.
        /// </summary>
        /// <param name="first">The first element.</param>
        /// <param name="second">The second element.</param>
        /// <param name="third">The third element.</param>
        public Triple(TFirst first, TSecond second, TThird third)
        {
            this.first = first;
            this.second = second;
            this.third = third;
        }

        /// <summary>
        /// The first element.
        /// </summary>
        public TFirst First
        {
            get { return first; }
            set { first = value; }
        }

        /// <summary>
        /// The second element.
        /// </summary>
        public TSecond Second
        {
            get { return second; }
            set { second = value; }
        }

        /// <summary>
        /// The third element.
        /// </summary>
        public TThird Third
        {
            get { return third; }
            set { third = value; }
        }

        /// <summary>
        /// Computes an ordinal comparison against another triple.
        /// </summary>
        /// <param name="other">The other triple to compare against.</param>
        /// <returns>An ordinal comparison value.</returns>
        public int CompareTo(Triple<TFirst, TSecond, TThird> other)
        {
            // Orders by First, then Second, then Third; a later element is compared only when all
            // earlier ones are equal.
            int result = Comparer<TFirst>.Default.Compare(first, other.first);
            if (result == 0)
                result = Comparer<TSecond>.Default.Compare(second, other.second);
            if (result == 0)
                result = Comparer<TThird>.Default.Compare(third, other.third);
            return result;
        }

        /// <summary>
        /// Returns a computation of the bitwise XOR of the components of this triple.
        /// </summary>
        /// <returns>A hashcode combination for this triple.</returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException if any element is null. Equal elements cancel under
            // XOR, so (a, b, b) hashes the same as (a, c, c).
            return first.GetHashCode() ^ second.GetHashCode() ^ third.GetHashCode();
        }

        /// <summary>
        /// Allows a triple to exhibit covariant comparision behavior with other triples of the same triple of types.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>An ordinal comparison value.</returns>
        public int CompareTo(object obj)
        {
            // Only a boxed triple of the exact same type arguments is comparable; anything else,
            // including null, throws ArgumentException.
            if (obj is Triple<TFirst, TSecond, TThird>)
                return CompareTo((Triple<TFirst, TSecond, TThird>)obj);
            else
                throw new ArgumentException();
        }
    }
}
