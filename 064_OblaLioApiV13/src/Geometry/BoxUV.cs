using System;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A box in the parameter space of a surface: a U range and a V range.
    /// </summary>
    [Serializable]
    public struct BoxUV
    {
        private readonly global::OblaLio.Geometry.BoxUV subject;

        private BoxUV(global::OblaLio.Geometry.BoxUV subject)
        {
            this.subject = subject;
        }

        internal static BoxUV Wrap(global::OblaLio.Geometry.BoxUV subject)
        {
            return new BoxUV(subject);
        }

        internal static global::OblaLio.Geometry.BoxUV Unwrap(string argName, BoxUV wrapper)
        {
            return wrapper.subject;
        }

        /// <summary>
        /// Instantiates a new box from its U and V ranges.
        /// </summary>
        public static BoxUV Create(Interval rangeU, Interval rangeV)
        {
            return Wrap(new global::OblaLio.Geometry.BoxUV(Interval.Unwrap("rangeU", rangeU), Interval.Unwrap("rangeV", rangeV)));
        }

        /// <summary>
        /// Gets the range of the U parameter.
        /// </summary>
        public Interval RangeU
        {
            get { return Interval.Wrap(subject.IntervalU); }
        }

        /// <summary>
        /// Gets the range of the V parameter.
        /// </summary>
        public Interval RangeV
        {
            get { return Interval.Wrap(subject.IntervalV); }
        }

        /// <summary>
        /// Determines whether the parameters are within the box; the boundary counts as inside.
        /// </summary>
        public bool ContainsParam(PointUV param)
        {
            return subject.Contains(PointUV.Unwrap("param", param));
        }
    }
}
