using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A parameter range from Start to End. End may lie before Start (a negative interval);
    /// <see cref="CreatePositive"/> orders the ends. The empty interval holds no parameter.
    /// </summary>
    [Serializable]
    public struct Interval
    {
        /// <summary>
        /// The interval that holds no parameter; both its ends are NaN.
        /// </summary>
        public static readonly Interval Empty = new Interval(double.NaN, double.NaN);

        readonly double start;
        readonly double end;

        public Interval(double start, double end)
        {
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// The interval that holds the one parameter.
        /// </summary>
        public Interval(double param)
            : this(param, param)
        {
        }

        public static Interval Create(double start, double end)
        {
            return new Interval(start, end);
        }

        /// <summary>
        /// The interval between the two values, the smaller one first.
        /// </summary>
        public static Interval CreatePositive(double first, double second)
        {
            return first <= second ? new Interval(first, second) : new Interval(second, first);
        }

        public double Start
        {
            get { return start; }
        }

        public double End
        {
            get { return end; }
        }

        /// <summary>
        /// End minus Start; negative for a negative interval.
        /// </summary>
        public double Span
        {
            get { return end - start; }
        }

        /// <summary>
        /// The smaller end, whichever way the interval runs.
        /// </summary>
        public double Low
        {
            get { return Math.Min(start, end); }
        }

        /// <summary>
        /// The larger end, whichever way the interval runs.
        /// </summary>
        public double High
        {
            get { return Math.Max(start, end); }
        }

        public bool IsEmpty
        {
            get { return double.IsNaN(start) || double.IsNaN(end); }
        }

        /// <summary>
        /// True when the span is zero within <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public bool IsZero
        {
            get { return Accuracy.LengthIsZero(Span); }
        }

        public bool IsNegative(double tolerance)
        {
            return Span < -tolerance;
        }

        /// <summary>
        /// The same ends taken the other way: End to Start.
        /// </summary>
        public Interval Reverse
        {
            get { return new Interval(end, start); }
        }

        /// <summary>
        /// The parameter at a proportion of the way from Start (0) to End (1).
        /// </summary>
        public double this[double proportion]
        {
            get { return start + proportion * Span; }
        }

        /// <summary>
        /// How far along the interval the parameter lies: 0 at Start, 1 at End.
        /// </summary>
        public double GetProportion(double param)
        {
            return (param - start) / Span;
        }

        public bool Contains(double param)
        {
            return Contains(param, Accuracy.LengthAccuracy);
        }

        /// <summary>
        /// True when the parameter lies between the ends, within the tolerance; the empty interval
        /// holds none.
        /// </summary>
        public bool Contains(double param, double tolerance)
        {
            if (IsEmpty)
                return false;
            double low = Math.Min(start, end);
            double high = Math.Max(start, end);
            return param >= low - tolerance && param <= high + tolerance;
        }

        /// <summary>
        /// True when both ends of the other interval lie in this one, within
        /// <see cref="Accuracy.LengthAccuracy"/>.
        /// </summary>
        public bool Contains(Interval other)
        {
            return Contains(other.start) && Contains(other.end);
        }

        /// <summary>
        /// True when the parameter, wrapped by whole periods on a periodic parameterization,
        /// lies in the interval within the parameterization's epsilon.
        /// </summary>
        public bool Contains(double param, IParameterization parameterization)
        {
            if (parameterization.IsPeriodic)
                param = parameterization.ClampMin(param, Low);
            return Contains(param, parameterization.Epsilon);
        }

        /// <summary>
        /// The interval grown by the amount at both ends.
        /// </summary>
        public Interval Inflate(double amount)
        {
            return new Interval(start - amount, end + amount);
        }

        /// <summary>
        /// The interval scaled by the factor about its middle.
        /// </summary>
        public Interval ScaleAboutMidValue(double factor)
        {
            double mid = (start + end) * 0.5;
            double half = Span * 0.5 * factor;
            return new Interval(mid - half, mid + half);
        }

        /// <summary>
        /// The parameter moved onto the interval: on a periodic parameterization it is first
        /// wrapped to lie at or after Start; a parameter still outside goes to the nearer end.
        /// </summary>
        public double Project(double param, IParameterization parameterization)
        {
            if (parameterization != null && parameterization.IsPeriodic)
            {
                param = parameterization.ClampMin(param, start);
                if (param <= end)
                    return param;
                double pastEnd = param - end;
                double beforeStart = start + parameterization.Period - param;
                return pastEnd <= beforeStart ? end : start;
            }
            if (param < start)
                return start;
            if (param > end)
                return end;
            return param;
        }

        /// <summary>
        /// The pieces of the interval between the given parameters, in order; parameters outside it or at its ends
        /// split nothing. A whole period of a periodic curve split with closedSplit set is not cut at its seam: its
        /// last piece runs on past the seam to the first parameter. False for an empty interval.
        /// </summary>
        public static bool SplitInterval(Interval interval, IParameterization parameterization, System.Collections.Generic.IEnumerable<double> parameters, bool closedSplit, out System.Collections.Generic.IList<Interval> pieces)
        {
            pieces = new System.Collections.Generic.List<Interval>();
            if (interval.IsEmpty)
                return false;
            double low = interval.Low, high = interval.High, epsilon = parameterization.Epsilon;
            var splits = new System.Collections.Generic.SortedSet<double>();
            foreach (double param in parameters)
            {
                double p = parameterization.IsPeriodic ? parameterization.ClampMin(param, low) : param;
                if (p > low + epsilon && p < high - epsilon)
                    splits.Add(p);
            }
            bool wholePeriod = parameterization.IsPeriodic && Math.Abs(interval.Span - parameterization.Period) <= epsilon;
            if (closedSplit && wholePeriod && splits.Count > 0)
            {
                double first = splits.Min, previous = first;
                foreach (double p in splits)
                {
                    if (p > first)
                        pieces.Add(new Interval(previous, p));
                    previous = p;
                }
                pieces.Add(new Interval(previous, first + parameterization.Period));
                return true;
            }
            double start = low;
            foreach (double p in splits)
            {
                if (p - start > epsilon)
                {
                    pieces.Add(new Interval(start, p));
                    start = p;
                }
            }
            pieces.Add(new Interval(start, high));
            return true;
        }

        /// <summary>
        /// The smallest interval holding the interval and the parameter.
        /// </summary>
        public static Interval Include(Interval interval, double param)
        {
            if (interval.IsEmpty)
                return new Interval(param, param);
            return new Interval(Math.Min(interval.start, param), Math.Max(interval.end, param));
        }

        public static Interval Unite(Interval first, Interval second)
        {
            if (first.IsEmpty)
                return second;
            if (second.IsEmpty)
                return first;
            return new Interval(Math.Min(first.start, second.start), Math.Max(first.end, second.end));
        }

        public static Interval Intersect(Interval first, Interval second)
        {
            return Intersect(first, second, 0);
        }

        /// <summary>
        /// The common part of the two intervals. Intervals that miss each other by no more than
        /// the tolerance meet in one parameter, midway across the gap; farther apart they give
        /// the empty interval.
        /// </summary>
        public static Interval Intersect(Interval first, Interval second, double tolerance)
        {
            if (first.IsEmpty || second.IsEmpty)
                return Empty;
            double low = Math.Max(first.start, second.start);
            double high = Math.Min(first.end, second.end);
            if (low <= high)
                return new Interval(low, high);
            if (low - high <= tolerance)
            {
                double mid = (low + high) * 0.5;
                return new Interval(mid, mid);
            }
            return Empty;
        }

        /// <summary>
        /// The part of the interval that lies in clamp. With a positive period the interval is
        /// first moved by whole periods to start at or after the start of clamp (within
        /// <see cref="Accuracy.LengthAccuracy"/>); a period of zero or less means not periodic.
        /// </summary>
        public static Interval Clamp(Interval interval, Interval clamp, double period)
        {
            if (interval.IsEmpty || clamp.IsEmpty)
                return Empty;
            if (period > 0)
            {
                double start = interval.start - Math.Floor((interval.start - clamp.start + Accuracy.LengthAccuracy) / period) * period;
                interval = new Interval(start, start + interval.Span);
            }
            return Intersect(interval, clamp);
        }

        /// <summary>
        /// The interval fitted to the parameterization: on a periodic one it is moved by whole
        /// periods so that Start lies in the base range, and a span over a period is cut to one.
        /// </summary>
        public static Interval ConditionInterval(Interval interval, IParameterization parameterization)
        {
            if (interval.IsEmpty || !parameterization.IsPeriodic)
                return interval;
            double newStart = parameterization.Project(interval.start);
            double span = Math.Min(interval.Span, parameterization.Period);
            return new Interval(newStart, newStart + span);
        }

        /// <summary>
        /// The rest of the period that the interval leaves: from its End round to its Start.
        /// </summary>
        public static Interval ComplementPeriodicInterval(Interval interval, IParameterization parameterization)
        {
            return new Interval(interval.end, interval.start + parameterization.Period);
        }

        /// <summary>
        /// True when the parameter lies nearer the interval's Start than its End. On a periodic
        /// parameterization the parameter is first wrapped to the period around nearParam.
        /// </summary>
        public static bool IsParamCloserToStart(IParameterization parameterization, Interval interval, double param, double nearParam)
        {
            if (parameterization.IsPeriodic)
                param = parameterization.ClampAround(param, nearParam);
            return Math.Abs(param - interval.start) <= Math.Abs(param - interval.end);
        }

        /// <summary>
        /// True when both ends agree within <see cref="Accuracy.LengthAccuracy"/>; the empty interval
        /// is the same only as itself.
        /// </summary>
        public bool SameAs(Interval other)
        {
            if (IsEmpty || other.IsEmpty)
                return IsEmpty == other.IsEmpty;
            return Accuracy.EqualLengths(start, other.start) && Accuracy.EqualLengths(end, other.end);
        }

        public static Interval operator *(double scale, Interval interval)
        {
            return new Interval(scale * interval.start, scale * interval.end);
        }

        public static Interval operator *(Interval interval, double scale)
        {
            return scale * interval;
        }

        public static Interval operator +(double offset, Interval interval)
        {
            return new Interval(offset + interval.start, offset + interval.end);
        }

        /// <summary>
        /// Intervals are equal when both ends agree within <see cref="Accuracy.DoubleAccuracy"/>;
        /// the empty interval equals only itself.
        /// </summary>
        public static bool operator ==(Interval first, Interval second)
        {
            if (first.IsEmpty || second.IsEmpty)
                return first.IsEmpty == second.IsEmpty;
            return Accuracy.EqualDoubles(first.start, second.start) && Accuracy.EqualDoubles(first.end, second.end);
        }

        public static bool operator !=(Interval first, Interval second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            return obj is Interval && this == (Interval)obj;
        }

        public override int GetHashCode()
        {
            return IsEmpty ? 0 : start.GetHashCode() * 397 ^ end.GetHashCode();
        }

        public override string ToString()
        {
            return IsEmpty ? "Empty" : string.Format("[{0}, {1}]", start, end);
        }
    }
}
