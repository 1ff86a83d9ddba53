using System;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>A box in a surface's parameter plane: a U range and a V range.</summary>
    /// <remarks>Use the Wrap method to convert from OblaLio.Geometry.BoxUV(internal).</remarks>
    [Serializable]
    public struct BoxUV
    {
        /// <summary>The wrapped internal box.</summary>
        readonly OblaLio.Geometry.BoxUV subject;

        private BoxUV(OblaLio.Geometry.BoxUV subject)
        {
            this.subject = subject;
        }

        internal static BoxUV Wrap(OblaLio.Geometry.BoxUV subject)
        {
            return new BoxUV(subject);
        }

        internal static OblaLio.Geometry.BoxUV Unwrap(string argName, BoxUV wrapper)
        {
            return wrapper.subject;
        }

        /// <summary>The U range of the box.</summary>
        public Interval RangeU
        {
            get { return Interval.Wrap(subject.IntervalU); }
        }

        /// <summary>The V range of the box.</summary>
        public Interval RangeV
        {
            get { return Interval.Wrap(subject.IntervalV); }
        }
    }
}
