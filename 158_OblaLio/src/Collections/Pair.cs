/*
 * Holds a mutable pair of values that sorts by the first item and then, on a tie, by the second,
 * using the default comparers for each type; it also offers single-field comparison helpers, an
 * XOR hash and a text form that tolerates null items and failing ToString calls.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    [Serializable]
    public struct Pair<TFirst, TSecond> : IComparable, IComparable<Pair<TFirst, TSecond>>
    {
        private TFirst first;
        private TSecond second;

        public Pair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        public TFirst First
        {
            get
            {
                return this.first;
            }
            set
            {
                this.first = value;
            }
        }

        public TSecond Second
        {
            get
            {
                return this.second;
            }
            set
            {
                this.second = value;
            }
        }

        public int CompareTo(Pair<TFirst, TSecond> other)
        {
            int result = Comparer<TFirst>.Default.Compare(this.first, other.first);
            // The second item decides only on a tie, so (1, "b") against (1, "a") gives 0 first,
            // then a positive result.
            if (result == 0)
            {
                result = Comparer<TSecond>.Default.Compare(this.second, other.second);
            }
            return result;
        }

        public override int GetHashCode()
        {
            // XOR makes a pair of equal items hash to 0, and swapping two items of the same type
            // keeps the same hash.
            return (EqualityComparer<TFirst>.Default.GetHashCode(this.first) ^ EqualityComparer<TSecond>.Default.GetHashCode(this.second));
        }

        public int CompareTo(object obj)
        {
            if (obj is Pair<TFirst, TSecond>)
            {
                return this.CompareTo((Pair<TFirst, TSecond>)obj);
            }
            // Anything else, including null or a pair with other type arguments, throws
            // ArgumentException.
            throw new ArgumentException();
        }

        /// <summary>
        /// Matches a two-argument comparison delegate, so it can be passed as a method group to
        /// sort on one field, through the item's own CompareTo.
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

        private string ToString<T>(T item)
        {
            try
            {
                // Only reference-type nulls are caught here, so a null item prints as empty, for
                // example "(5, )".
                if (!typeof(T).IsValueType && (item == null))
                {
                    return string.Empty;
                }
                else
                {
                    return item.ToString();
                }
            }
            catch (Exception e)
            {
                // The item's exception message stands in for its text.
                return e.Message;
            }
        }

        public override string ToString()
        {
            try
            {
                return string.Format("({0}, {1})", this.ToString(this.first), this.ToString(this.second));
            }
            catch (Exception e)
            {
                // Falls back to the type name followed by the error message.
                return base.ToString() + " " + e.Message;
            }
        }
    }
}
