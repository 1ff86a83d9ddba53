/*
 * Measures the arc length along a curve between the base parameter and the target's projection. It
 * also maps a length back to the two parameters that lie that far before and after the base.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class CurveLengthGeometry : AlongCurveGeometry
	{
		public CurveLengthGeometry(ITrimmedCurve curve, double basePointParam) : base(curve, basePointParam)
		{
		}

		#region Overrides of AlongCurveGeometry

		protected override double GetValue(double start, double end)
		{
			// The end is clamped around the start, and the swap keeps the interval ascending, so
			// the length does not depend on direction.
			end = Curve.Parameterization.ClampAround(end, start);
			if (end < start)
				Variables.Swap(ref start, ref end);

			return System.Math.Abs(Curve.GetLength(new Interval(start, end)));
		}

		public override Pair<double, double> GetParamForLength(ITrimmedCurve curve, Point3D? currentTargetPoint, double start, double value)
		{
			// The boolean results are ignored, so p0 and p1 stay at whatever TryGetLengthParam
			// writes out, even if the lookup fails.
			curve.Curve.TryGetLengthParam(start, value, out var p0);
			curve.Curve.TryGetLengthParam(start, -value, out var p1);

			if (!currentTargetPoint.HasValue)
				return new Pair<double, double>(p0, p1);

			var length0 = (curve.Evaluate(p0).Point - currentTargetPoint.Value).Magnitude;
			var length1 = (curve.Evaluate(p1).Point - currentTargetPoint.Value).Magnitude;

			// The candidate nearer the target comes first. For example, with length0 = 5 and
			// length1 = 3, the difference is −2, which is negative, so (p1, p0) is returned.
			if ((length1 - length0).LengthIsNegative())
				return new Pair<double, double>(p1, p0);

			return new Pair<double, double>(p0, p1);
		}

		public override bool EqualValues(double a, double b)
		{
			return a.EqualLengths(b);
		}

		public override ValueInfo ValueInfo => LengthValueInfo.Instance;

		#endregion
	}
}
