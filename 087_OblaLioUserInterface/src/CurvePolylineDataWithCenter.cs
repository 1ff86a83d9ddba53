/*
 * Keeps a fixed center point for curve polyline data. The point is passed to the base constructor
 * and also stored here, so Center always returns it and never null.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal abstract class CurvePolylineDataWithCenter : SketchCurvePolylineData
    {
        private readonly Point3D center;

        protected CurvePolylineDataWithCenter(ISketchCurve sketchCurve, int quality, Point3D center)
            : base(sketchCurve, sketchCurve.TrimmedCurve, center, quality)
        {
            this.center = center;
        }

        public override Point3D? Center
        {
            get
            {
                return center;
            }
        }
    }
}
