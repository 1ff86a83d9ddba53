/*
 * Collects the result of intersecting two surfaces: isolated points and intersection curves are
 * added one by one. Readers get the curves as a read-only view and the points paired with their
 * projections onto each surface. Points are projected only when IntersectionPoints is read, so
 * each read projects every stored point onto both surfaces again.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public sealed class SurfaceSurfaceIntersection : ISurfaceSurfaceIntersection
    {
        private readonly ISurface first;
        private readonly ISurface second;
        private readonly List<Point3D> points = new List<Point3D>();
        private readonly List<SurfaceIntersectionCurve> intCurves = new List<SurfaceIntersectionCurve>();

        /// <summary>
        /// Both surfaces are required because IntersectionPoints projects onto each of them; a null
        /// throws ArgumentNullException.
        /// </summary>
        public SurfaceSurfaceIntersection(ISurface first, ISurface second)
        {
            if (first == null) throw new ArgumentNullException("SurfaceSurfaceIntersection()", "ISurface first");
            if (second == null) throw new ArgumentNullException("SurfaceSurfaceIntersection()", "ISurface second");

            this.first = first;
            this.second = second;
        }

        public void AddPoint(Point3D point)
        {
            points.Add(point);
        }

        /// <summary>
        /// Wraps the curve and its parameter interval in a TrimmedCurve before storing it.
        /// </summary>
        public void AddCurve(ICurve curve, Interval interval, IntersectionCurveType type)
        {
            intCurves.Add(new SurfaceIntersectionCurve(new TrimmedCurve(curve, interval), type));
        }

        public void AddCurve(ITrimmedCurve curve, IntersectionCurveType type)
        {
            intCurves.Add(new SurfaceIntersectionCurve(curve, type));
        }

        public ICollection<SurfaceIntersectionCurve> IntersectionCurves
        {
            // AsReadOnly wraps the live list, so curves added later show up in a view taken
            // earlier.
            get { return intCurves.AsReadOnly(); }
        }

        public ICollection<ISurfaceSurfaceIntPoint> IntersectionPoints
        {
            get
            {
                // A new array is built on each read, so changing it does not touch the stored
                // points.
                var hits = new ISurfaceSurfaceIntPoint[points.Count];

                int i = 0;
                foreach (Point3D point in points)
                {
                    hits[i++] = new SurfaceSurfaceIntPoint(first.ProjectPoint(point), second.ProjectPoint(point));
                }

                return hits;
            }
        }
    }
}
