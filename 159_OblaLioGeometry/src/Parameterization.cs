using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Describes the parameter domain of a curve, or of one direction of a surface: its bounds
    /// (null where open), whether it repeats (periodic) and how parameters compare.
    /// </summary>
    [Serializable]
    public sealed class Parameterization : IParameterization
    {
        readonly ParamForm form;
        readonly ParamType type;
        readonly Bounds<double?> bounds;

        public Parameterization(ParamForm form, ParamType type, Bounds<double?> bounds)
        {
            this.form = form;
            this.type = type;
            this.bounds = bounds;
        }

        public Parameterization(IParameterization other)
            : this(other.Form, other.Type, other.Bounds)
        {
        }

        public ParamForm Form
        {
            get { return form; }
        }

        public ParamType Type
        {
            get { return type; }
        }

        public Bounds<double?> Bounds
        {
            get { return bounds; }
        }

        /// <summary>
        /// Parameters closer than this are the same: the length accuracy for a linear parameter,
        /// the angle accuracy for an angular one.
        /// </summary>
        public double Epsilon
        {
            get
            {
                switch (type)
                {
                    case ParamType.Linear:
                        return Accuracy.LengthAccuracy;
                    case ParamType.Circular:
                        return Accuracy.AngleAccuracy;
                    default:
                        return Accuracy.DoubleAccuracy;
                }
            }
        }

        public bool IsPeriodic
        {
            get { return form == ParamForm.Periodic; }
        }

        public double Period
        {
            get { return IsPeriodic ? Range.Span : 0.0; }
        }

        public bool IsInfinite
        {
            get { return !bounds.Start.HasValue || !bounds.End.HasValue; }
        }

        /// <summary>
        /// The bounds as an interval; an open end is infinite.
        /// </summary>
        public Interval Range
        {
            get
            {
                return new Interval(
                    bounds.Start ?? double.NegativeInfinity,
                    bounds.End ?? double.PositiveInfinity);
            }
        }

        /// <summary>
        /// The parameter moved into the domain: by whole periods when periodic, else clamped to
        /// the bounds that are set.
        /// </summary>
        public double Project(double parameter)
        {
            if (IsPeriodic)
                return ClampMin(parameter, Range.Start);
            if (bounds.Start.HasValue && parameter < bounds.Start.Value)
                return bounds.Start.Value;
            if (bounds.End.HasValue && parameter > bounds.End.Value)
                return bounds.End.Value;
            return parameter;
        }

        /// <summary>
        /// On a periodic domain, the parameter moved by whole periods to the first value at or
        /// after clamp (within Epsilon); otherwise the parameter as is.
        /// </summary>
        public double ClampMin(double parameter, double clamp)
        {
            if (!IsPeriodic)
                return parameter;
            double period = Period;
            double shifted = parameter - Math.Floor((parameter - clamp + Epsilon) / period) * period;
            return shifted;
        }

        public double ClampMin(double parameter)
        {
            return ClampMin(parameter, Range.Start);
        }

        /// <summary>
        /// On a periodic domain, the parameter moved by whole periods to the last value at or
        /// before clamp (within Epsilon); otherwise the parameter as is.
        /// </summary>
        public double ClampMax(double parameter, double clamp)
        {
            if (!IsPeriodic)
                return parameter;
            double period = Period;
            return parameter + Math.Floor((clamp - parameter + Epsilon) / period) * period;
        }

        /// <summary>
        /// On a periodic domain, the parameter moved by whole periods to within half a period
        /// of clamp; otherwise the parameter as is.
        /// </summary>
        public double ClampAround(double parameter, double clamp)
        {
            if (!IsPeriodic)
                return parameter;
            return ClampMin(parameter, clamp - Period * 0.5);
        }

        public bool ClampedEqualParameters(double parameter1, double parameter2)
        {
            return CompareParameters(ClampAround(parameter1, parameter2), parameter2) == 0;
        }

        /// <summary>
        /// The interval from start to end; on a periodic domain end is moved to follow start, and
        /// an end that meets start closes a whole period.
        /// </summary>
        public Interval CreateInterval(double startParam, double endParam)
        {
            if (IsPeriodic)
                endParam = ClampMin(endParam, startParam + Epsilon);
            return new Interval(startParam, endParam);
        }

        public bool IsFullPeriod(Interval interval)
        {
            return IsPeriodic && CompareParameters(interval.Span, Period) >= 0;
        }

        /// <summary>
        /// The part of interval that lies in clamp, after a periodic interval is moved by whole
        /// periods to start at or after the start of clamp.
        /// </summary>
        public Interval Clamp(Interval interval, Interval clamp)
        {
            if (interval.IsEmpty || clamp.IsEmpty)
                return Interval.Empty;
            if (IsPeriodic)
            {
                double start = ClampMin(interval.Start, clamp.Start);
                interval = new Interval(start, start + interval.Span);
            }
            return Interval.Intersect(interval, clamp, Epsilon);
        }

        /// <summary>
        /// 0 when the parameters lie within Epsilon of each other, else -1 or 1.
        /// </summary>
        public int CompareParameters(double param1, double param2)
        {
            double difference = param1 - param2;
            if (Math.Abs(difference) <= Epsilon)
                return 0;
            return difference < 0 ? -1 : 1;
        }
    }
}
