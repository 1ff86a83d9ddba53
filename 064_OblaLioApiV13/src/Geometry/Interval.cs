using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>Represents an interval of parameter values.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V13.Geometry.Interval and OblaLio.Geometry.Interval(internal).</remarks>
    [Serializable]
    public struct Interval
    {
        readonly OblaLio.Geometry.Interval subject;

        private Interval(OblaLio.Geometry.Interval subject)
        {
            this.subject = subject;
        }

        internal static Interval Wrap(OblaLio.Geometry.Interval subject)
        {
            return new Interval(subject);
        }

        internal static OblaLio.Geometry.Interval Unwrap(string argName, Interval wrapper)
        {
            // The field is returned as is, so a default Interval is accepted everywhere.
            return wrapper.subject;
        }

        /// <summary>Creates the interval from start to end, in the order given.</summary>
        public static Interval Create(double start, double end)
        {
            return Wrap(OblaLio.Geometry.Interval.Create(start, end));
        }

        /// <summary>The start of the interval.</summary>
        public double Start
        {
            get { return subject.Start; }
        }

        /// <summary>The end of the interval.</summary>
        public double End
        {
            get { return subject.End; }
        }

        /// <summary>Whether the parameter lies in the interval (its ends included).</summary>
        public bool Contains(double param)
        {
            return subject.Contains(param);
        }
    }
}
