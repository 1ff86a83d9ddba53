/*
 * Holds a mutable pair of two values of any types, ordered lexicographically. The default comparer
 * of each type compares the first values, and the second values decide only on a tie. The
 * non-generic CompareTo accepts only boxed pairs with the same type arguments. Static helpers
 * order pairs on one member alone and fit comparison delegates. ToString prints (first, second),
 * with empty text for a null reference member and an exception message in place of a failing
 * ToString call.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BrasaLia
{
    public struct Pair<TFirst, TSecond> : IComparable, IComparable<Pair<TFirst, TSecond>>
    {
        TFirst first;
        TSecond second;

        public Pair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        public TFirst First
        {
            get { return first; }
            set { first = value; }
        }

        public TSecond Second
        {
            get { return second; }
            set { second = value; }
        }

        #region IComparable<Pair<TFirst,TSecond>> Members

        public int CompareTo(Pair<TFirst, TSecond> other)
        {
            // Comparer<T>.Default uses the type's IComparable<T> or IComparable, so (1, "b")
            // against (1, "a") ties on 1 and the strings decide.
            int compare = Comparer<TFirst>.Default.Compare(first, other.first);
            if (compare == 0)
                compare = Comparer<TSecond>.Default.Compare(second, other.second);
            return compare;
        }
        #endregion
        public override int GetHashCode()
        {
            return EqualityComparer<TFirst>.Default.GetHashCode(first) ^ EqualityComparer<TSecond>.Default.GetHashCode(second);
        }

        #region IComparable Members

        /// <summary>
        /// Any other object, null included, raises ArgumentException instead of returning an order.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Pair<TFirst, TSecond>)
                return CompareTo((Pair<TFirst, TSecond>)obj);
            throw new ArgumentException();
        }

        #endregion

        /// <summary>
        /// Orders on First alone and ignores Second, so pairs with equal first members compare as 0
        /// whatever their second members hold.
        /// </summary>
        public static int CompareOnFirst<T>(Pair<T, TSecond> a, Pair<T, TSecond> b)
            where T : IComparable
        {
            return a.first.CompareTo(b.first);
        }

        public static int CompareOnSecond<T>(Pair<TFirst, T> a, Pair<TFirst, T> b)
            where T : IComparable
        {
            return a.second.CompareTo(b.second);
        }

        #region Object
        /// <summary>
        /// The null test runs only for reference types, and a null member prints as empty text. An
        /// exception thrown by the item's own ToString is caught and its message is printed
        /// instead.
        /// </summary>
        string ToString<T>(T item)
        {
            try
            {
                if (typeof(T).IsValueType == false && item == null)
                    return string.Empty;
                return item.ToString();
            }
            catch (Exception error)
            {
                return error.Message;
            }
        }

        public override string ToString()
        {
            try
            {
                // For example (3, abc), or (3, ) when the second member is a null string.
                return string.Format("({0}, {1})", ToString(first), ToString(second));
            }
            catch (Exception error)
            {
                return base.ToString() + " " + error.Message;
            }
        }
        #endregion
    }
}
