using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A curve along which two surfaces meet, and how they meet there (crossing or tangent).
    /// </summary>
    public sealed class SurfaceIntersectionCurve : IIntersectionCurve
    {
        readonly ITrimmedCurve curve;
        readonly IntersectionCurveType type;

        public SurfaceIntersectionCurve(ITrimmedCurve curve, IntersectionCurveType type)
        {
            this.curve = curve;
            this.type = type;
        }

        public ITrimmedCurve Curve
        {
            get { return curve; }
        }

        public IntersectionCurveType Type
        {
            get { return type; }
        }

        IHasGeometry IIntersectionGeometry.Geometry
        {
            get { return curve; }
        }
    }
}
