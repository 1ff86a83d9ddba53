using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Pairs a curve with an orientation flag and never changes either after construction.
    /// </summary>
    [Serializable]
    internal class CurveShape<TCurve> : ICurveShape<TCurve> where TCurve : Curve
    {
        private readonly TCurve curve;
        private readonly bool reversed;

        public CurveShape(TCurve curve, bool reversed)
        {
            this.curve = curve;
            this.reversed = reversed;
        }

        public TCurve Geometry
        {
            get
            {
                return curve;
            }
        }

        /// <summary>
        /// The explicit interface members return the same typed curve, so every view of the shape
        /// sees one object.
        /// </summary>
        Curve ICurveShape.Geometry
        {
            get
            {
                return Geometry;
            }
        }

        Geometry IShape.Geometry
        {
            get
            {
                return Geometry;
            }
        }

        /// <summary>
        /// Yields null, not an exception, when the curve is not a TFilter.
        /// </summary>
        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            return (object)Geometry as TFilter;
        }

        public bool IsReversed
        {
            get
            {
                return reversed;
            }
        }
    }
}
