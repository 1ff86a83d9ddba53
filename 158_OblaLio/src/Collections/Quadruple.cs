using System;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    /// <summary>
    /// Represents a mathematical quadruple.
    /// </summary>
    [Serializable]
    public struct Quadruple<TFirst, TSecond, TThird, TFourth> : IComparable, IComparable<Quadruple<TFirst, TSecond, TThird, TFourth>>
    {
        private TFirst first;
        private TSecond second;
        private TThird third;
        private TFourth fourth;

        public Quadruple(TFirst first, TSecond second, TThird third, TFourth fourth)
        {
            this.first = first;
            this.second = second;
            this.third = third;
            this.fourth = fourth;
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

        public TThird Third
        {
            get { return third; }
            set { third = value; }
        }

        public TFourth Fourth
        {
            get { return fourth; }
            set { fourth = value; }
        }

        /// <summary>
        /// Orders by First, then Second, Third and Fourth.
        /// </summary>
        public int CompareTo(Quadruple<TFirst, TSecond, TThird, TFourth> other)
        {
            int result = Comparer<TFirst>.Default.Compare(first, other.first);
            if (result == 0)
                result = Comparer<TSecond>.Default.Compare(second, other.second);
            if (result == 0)
                result = Comparer<TThird>.Default.Compare(third, other.third);
            if (result == 0)
                result = Comparer<TFourth>.Default.Compare(fourth, other.fourth);
            return result;
        }

        public int CompareTo(object obj)
        {
            if (obj is Quadruple<TFirst, TSecond, TThird, TFourth>)
                return CompareTo((Quadruple<TFirst, TSecond, TThird, TFourth>)obj);
            throw new ArgumentException();
        }

        public override int GetHashCode()
        {
            return first.GetHashCode() ^ second.GetHashCode() ^ third.GetHashCode() ^ fourth.GetHashCode();
        }
    }
}
