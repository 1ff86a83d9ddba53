/*
 * Serializable position data for a SplinePoint that holds only its index. It is valid when the
 * curve has spline geometry with more knots than the index, with no check against the trim
 * interval.
 */
using System;
namespace OblaLio.Geometry
{
	[Serializable]
	internal struct SplinePointData : ITrimmedCurveEvaluationData
	{
		private readonly int index;

		public SplinePointData(int index)
		{
			this.index = index;
		}

		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new SplinePoint(curve, this.index);
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			ISpline geometry = curve.GetGeometry<ISpline>();
			return geometry != null && this.index >= 0 && this.index < geometry.KnotCount;
		}
	}
}
