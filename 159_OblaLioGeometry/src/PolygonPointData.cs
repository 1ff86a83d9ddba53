/*
 * Serializable position data for a PolygonPoint that holds only the vertex index. IsValidFor
 * repeats the vertex filter of PolygonPoint.GetCurvePoints for the given curve.
 */
using System;
namespace OblaLio.Geometry
{
	[Serializable]
	internal struct PolygonPointData : ITrimmedCurveEvaluationData
	{
		private readonly int index;

		public PolygonPointData(int index)
		{
			this.index = index;
		}

		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new PolygonPoint(curve, this.index);
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			IPolygon geometry = curve.GetCurve<IPolygon>();
			if (geometry == null)
			{
				return false;
			}
			// With zero sides every index fails here, so the division below never sees NumSides 0.
			if (this.index < 0 || this.index >= geometry.NumSides)
			{
				return false;
			}
			double p = AngleHelper.TwoPi * (double)this.index / (double)geometry.NumSides;
			p = AngleHelper.ClampMin(p, curve.Interval.Start);
			if (!curve.Interval.Contains(p))
			{
				return false;
			}
			// Periodic curves reject a vertex at the interval end, and other curves one at the
			// start, matching GetCurvePoints.
			if (TrimmedCurve.IsPeriodic(curve))
			{
				if (Accuracy.EqualAngles(curve.Interval.End, p))
				{
					return false;
				}
			}
			else if (Accuracy.EqualAngles(curve.Interval.Start, p))
			{
				return false;
			}
			return true;
		}
	}
}
