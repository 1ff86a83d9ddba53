using System;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// An interval of real numbers, with associated methods to simplify common operations.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Protected)]
    [Serializable]
    public struct Interval : IEquatable<Interval>
    {
        /// <summary>
        /// The only state. An Interval is a value copy of the kernel struct.
        /// </summary>
        readonly OblaLio.Geometry.Interval subject;
        private Interval(OblaLio.Geometry.Interval subject)
        {
            this.subject = subject;
        }

        private OblaLio.Geometry.Interval Subject
        {
            get
            {
                // Unwrap ignores the name and never fails, because a struct always holds a
                // subject.
                return Interval.Unwrap("this", this);
            }
        }

        internal static Interval Wrap(OblaLio.Geometry.Interval subject)
        {
            return new Interval(subject);
        }

        internal static System.Collections.Generic.ICollection<Interval> Wrap(System.Collections.Generic.ICollection<OblaLio.Geometry.Interval> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.Interval, Interval>(subjects, new System.Converter<OblaLio.Geometry.Interval, Interval>(Interval.Wrap));
        }

        internal static System.Collections.Generic.IList<Interval> Wrap(System.Collections.Generic.IList<OblaLio.Geometry.Interval> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Geometry.Interval, Interval>((System.Collections.Generic.ICollection<OblaLio.Geometry.Interval>)subjects, new System.Converter<OblaLio.Geometry.Interval, Interval>(Interval.Wrap));
        }

        internal static OblaLio.Geometry.Interval Unwrap(string argName, Interval wrapper)
        {
            // The field is returned as is, so a default Interval is accepted everywhere.
            return wrapper.subject;
        }

        internal static System.Collections.Generic.ICollection<OblaLio.Geometry.Interval> Unwrap(string argName, System.Collections.Generic.ICollection<Interval> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Interval, OblaLio.Geometry.Interval>(wrappers, new System.Converter<Interval, OblaLio.Geometry.Interval>(wrapper => { return Interval.Unwrap(argName, wrapper); }));
        }

        internal static System.Collections.Generic.IList<OblaLio.Geometry.Interval> Unwrap(string argName, System.Collections.Generic.IList<Interval> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Interval, OblaLio.Geometry.Interval>((System.Collections.Generic.ICollection<Interval>)wrappers, new System.Converter<Interval, OblaLio.Geometry.Interval>(wrapper => { return Interval.Unwrap(argName, wrapper); }));
        }

        #region Overridden operators
        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public static bool operator ==(Interval a, Interval b)
        {
            // Delegates to the kernel struct's ==, so any tolerance that operator applies also
            // applies here.
            return a.Subject == b.Subject;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for inequality.
        /// </summary>
        public static bool operator !=(Interval a, Interval b)
        {
            return !(a == b);
        }
        #endregion

        #region Strongly typed overridden methods
        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public bool Equals(Interval other)
        {
            return this == other;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Compares two objects for equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and boxed values of other types compare unequal.
            return obj is Interval && this == (Interval)obj;
        }

        // ----------------------------------------------------------------------
        /// <summary>
        /// Gets a unique hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same kernel value that == compares.
            return this.Subject.GetHashCode();
        }
        #endregion

        #region Creators
        /// <summary>
        /// Create a new interval with the given start and end params.
        /// </summary>
        public static Interval Create(Double start, Double end)
        {
            // Start and end are passed as given. Whether end may lie before start is decided by
            // the kernel.
            return Interval.Wrap(new OblaLio.Geometry.Interval(start, end));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the start parameter of this interval.
        /// </summary>
        public Double Start
        {
            get { return this.Subject.Start; }
        }

        /// <summary>
        /// Gets the end parameter of this interval.
        /// </summary>
        public Double End
        {
            get { return this.Subject.End; }
        }

        /// <summary>
        /// Gets the span (the width) of this interval.
        /// </summary>
        public Double Span
        {
            // The width is computed by the kernel, not as End minus Start in this wrapper.
            get { return this.Subject.Span; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether the interval contains the given parameter.
        /// </summary>
        public Boolean Contains(Double param)
        {
            // Whether the endpoints count as contained, and with what tolerance, is the kernel's
            // rule.
            return this.Subject.Contains(param);
        }

        /// <summary>
        /// Converts the parameter to a value between 0.0 at the start of the interval and 1.0 at the end of the interval.
        /// This can be used to determine how far along the interval a given parameter occurs.
        /// </summary>
        public Double GetProportion(Double param)
        {
            // Following the summary, for the interval [2, 6] the parameter 4 gives 0.5 and the
            // parameter 2 gives 0.
            return this.Subject.GetProportion(param);
        }

        /// <summary>
        /// Convert from a value between 0.0 and 1.0 to a corresponding parameter value along the interval. Similar to 
        /// the inverse of GetProportion.
        /// </summary>
        public Double GetParameter(Double proportion)
        {
            // The kernel indexer maps a proportion to a parameter. For [2, 6], 0.25 gives 3 and
            // 1.0 gives 6.
            return this.Subject[proportion];
        }

        /// <summary>
        /// Gets a parameter.
        /// </summary>
        public Double this[Double proportion]
        {
            // Same result as GetParameter; the indexer is offered so scripts can write
            // interval[proportion].
            get { return this.GetParameter(proportion); }
        }
        #endregion
    }
}
