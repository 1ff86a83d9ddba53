/*
 * Measures position along a curve in parameter space. For non-linearly parameterized curves the
 * value is a raw parameter difference. For linear ones it is arc length, with the ValueInfo
 * switching units to match the parameterization type.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class CurveParameterGeometry : AlongCurveGeometry
	{
		public CurveParameterGeometry(ITrimmedCurve curve, double basePointParam) : base(curve, basePointParam)
		{
		}

		#region Overrides of AlongCurveGeometry

		protected override double GetValue(double start, double end)
		{
			// Any parameterization that is not linear uses the plain parameter difference; for
			// example, start 0.2 and end 0.7 give 0.5.
			if (Curve.Parameterization.Type != ParamType.Linear)
				return System.Math.Abs(end - start);

			return System.Math.Abs(Curve.GetLength(new Interval(start, end)));
		}

		public override Pair<double, double> GetParamForLength(ITrimmedCurve curve, Point3D? currentTargetPoint, double start, double value)
		{
			double p0, p1;
			// The same split as GetValue: parameters are offset directly by value, or found by arc
			// length on linear curves.
			if (curve.Parameterization.Type != ParamType.Linear)
			{
				p0 = start + value;
				p1 = start - value;
			}
			else
			{
				curve.Curve.TryGetLengthParam(start, value, out p0);
				curve.Curve.TryGetLengthParam(start, -value, out p1);
			}

			if (!currentTargetPoint.HasValue)
				return new Pair<double, double>(p0, p1);

			var length0 = (curve.Evaluate(p0).Point - currentTargetPoint.Value).Magnitude;
			var length1 = (curve.Evaluate(p1).Point - currentTargetPoint.Value).Magnitude;

			// Orders the pair so the parameter whose point lies nearer the target comes first.
			if ((length1 - length0).LengthIsNegative())
				return new Pair<double, double>(p1, p0);

			return new Pair<double, double>(p0, p1);
		}

		public override bool EqualValues(double a, double b)
		{
			return Curve.Parameterization.ClampedEqualParameters(a, b);
		}

		public override ValueInfo ValueInfo
		{
			get
			{
				// Any ParamType outside these three throws ArgumentOutOfRangeException.
				switch (Curve.Parameterization.Type)
				{
					case ParamType.Other:
						return LengthValueInfo.Instance;
					case ParamType.Angular:
						return AngleValueInfo.Instance;
					case ParamType.Linear:
						return PercentageValueInfo.Instance;
				}

				throw new ArgumentOutOfRangeException();
			}
		}

		#endregion
	}
}
