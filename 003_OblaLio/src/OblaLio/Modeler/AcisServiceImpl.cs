using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Stands in for the program's native ACIS service code that AcisService forwards to (sat output of curves,
    /// stitching, knot removal and the other spline clean-ups run inside the ACIS kernel). Neither that code nor the
    /// kernel is here, so each call answers that nothing was done: false, no new surface or body, the counts and
    /// lists as they came in.
    /// </summary>
    internal static class AcisServiceImpl
    {
        public static bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, ISurface scSurface)
        {
            return false;
        }

        public static bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, bool bCreateRefAxis)
        {
            return false;
        }

        public static bool TrySewBodies(IList<ISolidBody> input, double precision, List<ISolidBody> output)
        {
            return false;
        }

        public static void SplitPeriodicFaces(ISolidBody solidBody)
        {
        }

        public static void SplitEdgesAtCurveSeamPoints(ISolidBody solidBody)
        {
        }

        public static void ReplaceSliverFaces(ISolidBody solidBody)
        {
        }

        public static bool CheckCurveDiscontinuity(ITrimmedCurve trimmedCurve, ICollection<double> disConParams, int irrType)
        {
            return false;
        }

        public static bool CheckSurfaceDiscontinuity(ISurface surf, int u_order, int v_order, ICollection<double> u_discParams, ICollection<double> v_discParams)
        {
            return false;
        }

        // The surface's speed along the curve against the curve's own: with no kernel to measure it, the two are
        // taken as equal.
        public static double LocalSurfCurve_ParaCurveRatio(ISurface surf, ICurve uvCurve, double t_para)
        {
            return 1.0;
        }

        public static bool RemoveSplineKnot(int degree, int ctrlPntsNum, IList<double> knots, IList<Point3D> ctrlPoints, IList<double> weights, double u, ref int removeNum, double tol)
        {
            removeNum = 0;
            return false;
        }

        public static bool RemoveSurfaceKnot(int degreeU, int degreeV, int ctrlPntsNumU, int ctrlPntsNumV, IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights, double removeParam, ref int removeNum, int removeDir, double removeTol)
        {
            removeNum = 0;
            return false;
        }

        // The parameter-space tolerance for a 3D tolerance: unscaled, as no kernel measures the surface's speed.
        public static double Compute2DTol(ISurface surf, ITrimmedCurve uvCurve, double threeDTol)
        {
            return threeDTol;
        }

        public static BSplineData CleanUpBSplineData(BSplineData bsplineData, double removeTol)
        {
            return bsplineData;
        }

        public static bool RemoveShortBezierSpan(int degree, ref int ctrlPntsNum, IList<double> knots, IList<Point3D> ctrlPoints, IList<double> weights, double removeTol)
        {
            return false;
        }

        public static bool CheckAndAdjustControlPoints(int degreeU, int degreeV, int ctrlPntsNumU, int ctrlPntsNumV, IList<Point3D> ctrlPoints, IList<double> weights, double pointTol, double adjustDist)
        {
            return false;
        }

        public static ISurface AdjustG1Continuity(ISurface surf, double param, int dir, double angleTol)
        {
            return null;
        }

        public static bool CurveNearSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, double tolerance)
        {
            return false;
        }

        public static bool CurveCrossSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, ICollection<ITrimmedCurve> splitCurves)
        {
            return false;
        }

        public static bool DoStitching(IList<ISolidBody> input, double precision, List<ISolidBody> output, bool lastCheck)
        {
            return false;
        }

        public static void SplitEdgeAtDiscontinuity(IEdge edge, int disc_order)
        {
        }

        public static ISurface RemoveSurfaceKnots(ISurface surf, int removeDir, double removeParam, ref int removeNum, double tol)
        {
            removeNum = 0;
            return null;
        }

        public static ISurface ForceRemoveSurfaceKnots(int degreeU, int degreeV, ref int ctrlPntsNumU, ref int ctrlPntsNumV, IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights, bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic, double removeTol)
        {
            return null;
        }

        public static ISurface RemoveNarrowBezierStrip(int degreeU, int degreeV, ref int ctrlPntsNumU, ref int ctrlPntsNumV, IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights, bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic, double removeTol)
        {
            return null;
        }
    }
}
