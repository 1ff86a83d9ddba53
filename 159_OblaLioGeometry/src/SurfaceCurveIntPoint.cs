using System;

namespace OblaLio.Geometry.Internal
{
    /// <summary>
    /// A point where a curve meets a surface, with the evaluations of both there.
    /// </summary>
    public sealed class SurfaceCurveIntPoint : ISurfaceCurveIntPoint
    {
        readonly ISurfaceEvaluation first;
        readonly ICurveEvaluation second;
        readonly IntersectionPointType type;

        public SurfaceCurveIntPoint(ISurfaceEvaluation first, ICurveEvaluation second)
            : this(first, second, IntersectionPointType.Basic)
        {
        }

        public SurfaceCurveIntPoint(ISurfaceEvaluation first, ICurveEvaluation second, IntersectionPointType type)
        {
            this.first = first;
            this.second = second;
            this.type = type;
        }

        public ISurfaceEvaluation First
        {
            get { return first; }
        }

        public ICurveEvaluation Second
        {
            get { return second; }
        }

        /// <summary>
        /// The point on the curve.
        /// </summary>
        public Point3D Point
        {
            get { return second.Point; }
        }

        public IntersectionPointType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Only evaluations are held, so there is no geometry object to give.
        /// </summary>
        IHasGeometry IIntersectionGeometry.Geometry
        {
            get { return null; }
        }
    }
}
