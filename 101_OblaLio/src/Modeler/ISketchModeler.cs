/*
 * Declares curve operations for sketching. It intersects two curves or a list of trimmed curves,
 * combines two splines, fits or builds B-spline curves, converts curves to splines and snaps a
 * spline to points. The list intersection takes integer index pairs and returns a list of
 * intersection collections.
 */
namespace OblaLio.Modeler
{
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Geometry;

	public interface  ISketchModeler
	{
		ICollection<ICurveCurveIntPoint> IntersectCurves(IHasCurve curve1, IHasCurve curve2);

		ICollection<IIntersectionGeometry> Intersect(IHasCurve curve1, IHasCurve curve2);

		/// <summary>
		/// Intersect a list of curves
		/// </summary>
		IList<ICollection<IIntersectionGeometry>> IntersectCurves(IList<ITrimmedCurve> curves, IList<Pair<int, int>> pairs);

		ISpline CombineSplines(ISpline firstSpline, ISpline secondSpline, bool simplifyKnot);

		/// <summary>
		/// actTol is an out parameter, so it is always assigned when the call returns normally.
		/// </summary>
		ITrimmedCurve CreateSplineByFittingPts(IList<Point3D> samplePnts, Vector startTangent, Vector endTangent, double fitTol, bool periodic, out double actTol);

		ITrimmedCurve CreateTrimmedBSplineCurve(int K, int N, IList<double> knotsList, IList<double> controlsList, IList<double> weightsList, double point_tol, double knot_tol);

		IModelerCurve CreateModelerCurve(BSplineData bsplineData);

		ISpline ConvertToSpline(ITrimmedCurve trimmedCurve, bool cubicC2, double tol);

		ISpline SnapCurveToPoints(ISpline inputCurve, IList<Point3D> pts);

		/// <summary>
		/// Besides the offset curves, this returns through an out parameter a multi-value map from
		/// input curves to their offset curves.
		/// </summary>
		IList<ITrimmedCurve> OffsetCurves(
			ICollection<ITrimmedCurve> trimmedCurves,
			double offset,
			OffsetCurveGapType offsetGapMode,
			IPlane section,
			out IMultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimCurveToOffsetCurves);
	}
}
