using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A set of parameter intervals on one parameterization, with union, intersection and
    /// difference. Each interval is taken from its low end to its high end; parameters within the
    /// parameterization's epsilon count as equal.
    /// </summary>
    public sealed class IntervalSet
    {
        readonly IParameterization parameterization;
        readonly List<Interval> intervals = new List<Interval>();

        public IntervalSet(IParameterization parameterization)
        {
            this.parameterization = parameterization;
        }

        public IntervalSet(IParameterization parameterization, Interval interval)
            : this(parameterization)
        {
            Add(interval);
        }

        public IntervalSet(IParameterization parameterization, IEnumerable<Interval> intervals)
            : this(parameterization)
        {
            foreach (Interval interval in intervals)
                Add(interval);
        }

        public IParameterization Parameterization
        {
            get { return parameterization; }
        }

        /// <summary>
        /// The intervals as added (or, after <see cref="Unite"/>, merged), each running low to high.
        /// </summary>
        public IList<Interval> Intervals
        {
            get { return intervals.AsReadOnly(); }
        }

        public bool IsEmpty
        {
            get { return intervals.Count == 0; }
        }

        /// <summary>
        /// From the lowest parameter of the set to the highest; empty for an empty set.
        /// </summary>
        public Interval OverallInterval
        {
            get
            {
                Interval overall = Interval.Empty;
                foreach (Interval interval in intervals)
                    overall = Interval.Unite(overall, interval);
                return overall;
            }
        }

        /// <summary>
        /// The summed length of the intervals.
        /// </summary>
        public double Span
        {
            get
            {
                double span = 0;
                foreach (Interval interval in intervals)
                    span += interval.Span;
                return span;
            }
        }

        /// <summary>
        /// Adds the interval, low end first; an empty interval adds nothing.
        /// </summary>
        public void Add(Interval interval)
        {
            if (!interval.IsEmpty)
                intervals.Add(new Interval(interval.Low, interval.High));
        }

        public bool Contains(double param)
        {
            foreach (Interval interval in intervals)
            {
                if (interval.Contains(param, parameterization.Epsilon))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The same parameters, with intervals that overlap or touch merged into one, in order.
        /// </summary>
        public IntervalSet Unite()
        {
            List<Interval> sorted = new List<Interval>(intervals);
            sorted.Sort((a, b) => a.Start.CompareTo(b.Start));
            IntervalSet result = new IntervalSet(parameterization);
            foreach (Interval interval in sorted)
            {
                int last = result.intervals.Count - 1;
                if (last >= 0 && interval.Start <= result.intervals[last].End + parameterization.Epsilon)
                {
                    Interval merged = result.intervals[last];
                    result.intervals[last] = new Interval(merged.Start, Math.Max(merged.End, interval.End));
                }
                else
                {
                    result.intervals.Add(interval);
                }
            }
            return result;
        }

        public IntervalSet RemoveOverlaps()
        {
            return Unite();
        }

        /// <summary>
        /// Both sets' intervals, kept as they are (see <see cref="RemoveOverlaps"/>).
        /// </summary>
        public static IntervalSet operator +(IntervalSet first, IntervalSet second)
        {
            IntervalSet result = new IntervalSet(first.parameterization, first.intervals);
            foreach (Interval interval in second.intervals)
                result.Add(interval);
            return result;
        }

        /// <summary>
        /// Every interval scaled by the factor (a negative factor reverses them).
        /// </summary>
        public static IntervalSet operator *(double scale, IntervalSet set)
        {
            IntervalSet result = new IntervalSet(set.parameterization);
            foreach (Interval interval in set.intervals)
                result.Add(scale * interval);
            return result;
        }

        /// <summary>
        /// Every interval moved by the offset.
        /// </summary>
        public static IntervalSet operator +(double offset, IntervalSet set)
        {
            IntervalSet result = new IntervalSet(set.parameterization);
            foreach (Interval interval in set.intervals)
                result.Add(offset + interval);
            return result;
        }

        /// <summary>
        /// The rest of the parameter range: on a periodic parameterization, the rest of the period
        /// that starts at the set's lowest parameter; otherwise the rest of the range.
        /// </summary>
        public static IntervalSet operator !(IntervalSet set)
        {
            Interval whole;
            if (set.parameterization.IsPeriodic && !set.IsEmpty)
            {
                double start = set.OverallInterval.Start;
                whole = new Interval(start, start + set.parameterization.Period);
            }
            else
            {
                whole = set.parameterization.Range;
            }
            return new IntervalSet(set.parameterization, whole) - set;
        }

        public static IntervalSet operator |(IntervalSet first, IntervalSet second)
        {
            IntervalSet result = new IntervalSet(first.parameterization, first.intervals);
            foreach (Interval interval in second.intervals)
                result.Add(interval);
            return result.Unite();
        }

        /// <summary>
        /// The parameters in both sets; pieces shorter than epsilon are dropped.
        /// </summary>
        public static IntervalSet operator &(IntervalSet first, IntervalSet second)
        {
            IntervalSet result = new IntervalSet(first.parameterization);
            double epsilon = first.parameterization.Epsilon;
            foreach (Interval a in first.Unite().intervals)
            {
                foreach (Interval b in second.Unite().intervals)
                {
                    double low = Math.Max(a.Start, b.Start);
                    double high = Math.Min(a.End, b.End);
                    if (high - low > epsilon)
                        result.intervals.Add(new Interval(low, high));
                }
            }
            return result;
        }

        /// <summary>
        /// The parameters of the first set that are not in the second; pieces shorter than
        /// epsilon are dropped.
        /// </summary>
        public static IntervalSet operator -(IntervalSet first, IntervalSet second)
        {
            double epsilon = first.parameterization.Epsilon;
            List<Interval> remaining = new List<Interval>(first.Unite().intervals);
            foreach (Interval cut in second.Unite().intervals)
            {
                List<Interval> next = new List<Interval>();
                foreach (Interval piece in remaining)
                {
                    if (cut.End <= piece.Start || cut.Start >= piece.End)
                    {
                        next.Add(piece);
                        continue;
                    }
                    if (cut.Start - piece.Start > epsilon)
                        next.Add(new Interval(piece.Start, cut.Start));
                    if (piece.End - cut.End > epsilon)
                        next.Add(new Interval(cut.End, piece.End));
                }
                remaining = next;
            }
            return new IntervalSet(first.parameterization, remaining);
        }
    }
}
