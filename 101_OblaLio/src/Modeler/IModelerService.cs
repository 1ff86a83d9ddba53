/*
 * Declares repair and analysis services for bodies, edges, trimmed curves, surfaces and raw
 * B-spline data. The body-level calls split periodic faces, split edges at discontinuities or
 * curve seam points, sew or stitch lists of bodies, and replace sliver faces. The spline calls
 * take the degree, control point count, knots, control points and weights as separate lists.
 * Several of them hand back updated counts through ref parameters. The surface variants take U and
 * V data separately, together with closed and periodic flags for each direction.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;
  using OblaLio.Geometry;

  public interface IModelerService
	{
	
		void SplitPeriodicFaces(ISolidBody solidBody);

		void SplitEdgeAtDiscontinuity(IEdge edge, int disc_order);

		void SplitEdgesAtCurveSeamPoints(ISolidBody solidBody);

		/// <summary>
		/// Both sewing calls write their resulting bodies into the caller's output list and report
		/// success as a bool; DoStitching also takes a needSolids flag that defaults to false.
		/// </summary>
		bool TrySewBodies(IList<ISolidBody> input, double precision, List<ISolidBody> output);

		bool DoStitching(IList<ISolidBody> input, double precision, List<ISolidBody> output, bool needSolids = false);

		void ReplaceSliverFaces(ISolidBody solidBody);

		bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, bool bCreateRefAxis);

		bool SaveTrimmedCurves(string filename, ICollection<ITrimmedCurve> trimmedCurves, ISurface scSurface);

		double Compute2DTol(ISurface surf, ITrimmedCurve uvCurve, double threeDTol);

		double LocalSurfCurve_ParaCurveRatio(ISurface surf, ICurve uvCurve, double t_para);

		bool CurveNearSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, double tolerance);

		bool CurveCrossSurfacePole(ITrimmedCurve trimmedCurve, ISurface surf, ICollection<ITrimmedCurve> splitCurves);

		bool CheckCurveDiscontinuity(ITrimmedCurve trimmedCurve, ICollection<double> disConParams, int irrType);

		/// <summary>
		/// removeNum is a ref parameter, so the call can change the caller's variable as well as
		/// return a success flag.
		/// </summary>
		bool RemoveSplineKnot(int degree, int ctrlPntsNum, IList<double> knots, IList<Point3D> ctrlPoints, IList<double> weights, double u, ref int removeNum, double tol);

		bool RemoveShortBezierSpan(int degree, ref int ctrlPntsNum, IList<double> knots,
			IList<Point3D> ctrlPoints, IList<double> weights, double removeTol);

		/// <summary>
		/// Unlike the list-based knot and span removal calls, this one returns its result as a
		/// BSplineData value.
		/// </summary>
		BSplineData CleanUpBSplineData(BSplineData bsplineData, double removeTol);

		ISurface RemoveNarrowBezierStrip(int degreeU, int degreeV, ref int ctrlPntsNumU, ref int ctrlPntsNumV,
			IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights,
			bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic, double removeTol);

		ISurface AdjustG1Continuity(ISurface surf, double param, int dir, double angleTol);

		bool CheckSurfaceDiscontinuity(ISurface surf, int u_order, int v_order,
																	 ICollection<double> u_discParams, ICollection<double> v_discParams);

		bool CheckAndAdjustControlPoints(int degreeU, int degreeV, int ctrlPntsNumU, int ctrlPntsNumV,
			IList<Point3D> ctrlPoints, IList<double> weights, double pointTol, double adjustDist);

		bool RemoveSurfaceKnot(int degreeU, int degreeV, int ctrlPntsNumU, int ctrlPntsNumV,
			IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights,
			double removeParam, ref int removeNum, int removeDir, double removeTol);

		/// <summary>
		/// Works on an ISurface and returns a surface, taking the direction and parameter of the
		/// knot to remove; removeNum is passed by ref.
		/// </summary>
		ISurface RemoveSurfaceKnots(ISurface surf, int removeDir, double removeParam, ref int removeNum, double tol);

		ISurface ForceRemoveSurfaceKnots(int degreeU, int degreeV, ref int ctrlPntsNumU, ref int ctrlPntsNumV,
			IList<double> knotsU, IList<double> knotsV, IList<Point3D> ctrlPoints, IList<double> weights,
			bool uClosed, bool vClosed, bool uPeriodic, bool vPeriodic, double removeTol);

	}
}
