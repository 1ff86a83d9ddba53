using System;
using System.ComponentModel;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A point where two surfaces meet, with the evaluation of each surface there.
    /// </summary>
    public sealed class SurfaceSurfaceIntPoint : ISurfaceSurfaceIntPoint
    {
        readonly ISurfaceEvaluation first;
        readonly ISurfaceEvaluation second;

        public SurfaceSurfaceIntPoint(ISurfaceEvaluation first, ISurfaceEvaluation second)
        {
            this.first = first;
            this.second = second;
        }

        public ISurfaceEvaluation First
        {
            get { return first; }
        }

        public ISurfaceEvaluation Second
        {
            get { return second; }
        }

        /// <summary>
        /// The point on the first surface.
        /// </summary>
        public Point3D Point
        {
            get { return first.Point; }
        }

        public IntersectionPointType Type
        {
            get { return IntersectionPointType.Basic; }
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
