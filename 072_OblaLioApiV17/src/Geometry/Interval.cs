using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>A parameter range of a curve, from Start to End.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V17.Geometry.Interval and OblaLio.Geometry.Interval(internal).</remarks>
    [Serializable]
    public struct Interval
    {
        /// <summary>The wrapped internal interval.</summary>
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
            return wrapper.subject;
        }

        /// <summary>The start of the range.</summary>
        public double Start
        {
            get { return subject.Start; }
        }

        /// <summary>The end of the range.</summary>
        public double End
        {
            get { return subject.End; }
        }

        /// <summary>The length of the range, End - Start.</summary>
        public double Span
        {
            get { return subject.Span; }
        }
    }
}
