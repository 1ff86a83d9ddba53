using System.Collections.Generic;

namespace OblaLio.Hatching
{
    /// <summary>
    /// A closed interval from Start to End of values ordered by TComparer (with its tolerance).
    /// </summary>
    public struct Range<TComparer> where TComparer : IComparer<double>, new()
    {
        private static readonly TComparer comparer = new TComparer();

        public static readonly Range<TComparer> Empty = new Range<TComparer>(0.0, 0.0, true);

        private readonly double start;
        private readonly double end;
        private readonly bool isEmpty;

        private Range(double start, double end, bool isEmpty)
        {
            this.start = start;
            this.end = end;
            this.isEmpty = isEmpty;
        }

        /// <summary>
        /// The smallest range holding every value; empty for no values.
        /// </summary>
        public Range(IEnumerable<double> values)
        {
            start = 0.0;
            end = 0.0;
            isEmpty = true;
            foreach (double value in values)
            {
                if (isEmpty)
                {
                    start = end = value;
                    isEmpty = false;
                }
                else if (value < start)
                    start = value;
                else if (value > end)
                    end = value;
            }
        }

        public double Start => start;

        public double End => end;

        public bool IsEmpty => isEmpty;

        /// <summary>
        /// An empty range is the identity for union.
        /// </summary>
        public static Range<TComparer> Unite(Range<TComparer> a, Range<TComparer> b)
        {
            if (a.isEmpty)
                return b;
            if (b.isEmpty)
                return a;
            return new Range<TComparer>(a.start < b.start ? a.start : b.start, a.end > b.end ? a.end : b.end, false);
        }

        public bool Contains(double value)
        {
            return !isEmpty && comparer.Compare(value, start) >= 0 && comparer.Compare(value, end) <= 0;
        }

        public bool Contains(Range<TComparer> other)
        {
            return !isEmpty && !other.isEmpty && comparer.Compare(other.start, start) >= 0 && comparer.Compare(other.end, end) <= 0;
        }

        public bool Intersects(Range<TComparer> other)
        {
            return !isEmpty && !other.isEmpty && comparer.Compare(other.start, end) <= 0 && comparer.Compare(other.end, start) >= 0;
        }
    }
}
