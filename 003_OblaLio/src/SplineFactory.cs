using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The ACIS modeler's spline making (its bs3 curve fitting) that AcisModeler calls.
/// </summary>
internal static class SplineFactory
{
    /// <summary>
    /// A cubic spline through the sample points with the given end tangents; it passes through every point, so
    /// the tolerance achieved is 0. Null when there are too few points to fit.
    /// </summary>
    public static ISpline BS3CurveFitting(IList<Point3D> samplePnts, Vector startTangent, Vector endTangent, double fitTol, bool periodic, ref double actTol)
    {
        if (samplePnts == null || samplePnts.Count < 2)
            return null;
        ISpline spline = SplineCurve.InterpolateCubic(samplePnts, startTangent, endTangent, periodic);
        if (spline != null)
            actTol = 0.0;
        return spline;
    }

    /// <summary>
    /// The control points of count cubic Bezier pieces fitted to the polyline within fitTol; the kernel's
    /// fitter makes them, and with the kernel a stand-in there are none (an empty array).
    /// </summary>
    public static Point3D[] GetFitCubicBezierCurvesPoints(IEnumerable<Point3D> polyLine, int count, double fitTol, bool periodic)
    {
        return new Point3D[0];
    }
}
