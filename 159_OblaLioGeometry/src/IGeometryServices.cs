using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The geometry computations that the active modeler supplies (see <see cref="GeometryServicesBinding"/>).
    /// </summary>
    public interface IGeometryServices
    {
        double EllipticLength(IEllipse ellipse, double startParam, double endParam);
        /// <summary>
        /// The box of the ellipse over the interval; a null transform means none.
        /// </summary>
        Box EllipseBox(IEllipse ellipse, Interval interval, Matrix transform);
        Point3D[] GetEllipsePolyline(IEllipse ellipse, Interval interval, PolylineAccuracy accuracy);
        double ProjectPointToEllipse(IEllipse ellipse, Point3D point);
        bool TryGetExtremePoint(ITrimmedCurve curve, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint);
        bool TryGetExtremePoint(ITrimmedCurve curve, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint);
    }
}
