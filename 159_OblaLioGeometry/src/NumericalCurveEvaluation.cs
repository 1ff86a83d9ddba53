/*
 * Wraps a point and first derivative already computed for a curve at t. The second derivative is
 * derived lazily by finite differences of the curve's own derivative at t ± 0.0001, and cached in
 * secondDerivative; Curvature uses both.
 */
namespace OblaLio.Geometry
{
	public sealed class NumericalCurveEvaluation : ICurveEvaluation
	{
		private readonly ICurve curve;

		private readonly double t;

		private readonly Point3D point;

		private Vector derivative;

		private Vector? secondDerivative;

		public double Param
		{
			get
			{
				return t;
			}
		}

		public Point3D Point
		{
			get
			{
				return point;
			}
		}

		public Direction Tangent
		{
			get
			{
				return derivative.Direction;
			}
		}

		public Vector Derivative
		{
			get
			{
				return derivative;
			}
		}

		public Vector Derivative2
		{
			get
			{
				if (!this.secondDerivative.HasValue)
				{
					double step = 0.0001;
					ICurveEvaluation curveEvaluation = this.curve.Evaluate(this.t - step);
					ICurveEvaluation curveEvaluation2 = this.curve.Evaluate(this.t + step);
					// With both neighbours nonzero, this is the central difference (D(t+h) −
					// D(t−h)) / 2h. Where exactly one neighbour's derivative is zero, a one-sided
					// difference against this evaluation's derivative is used instead. Both zero
					// gives a zero vector.
					if (curveEvaluation.Derivative != Vector.Zero && curveEvaluation2.Derivative != Vector.Zero)
					{
                        this.secondDerivative = (0.5 / step) * (curveEvaluation2.Derivative - curveEvaluation.Derivative);
                    }
					else if (curveEvaluation.Derivative == Vector.Zero && curveEvaluation2.Derivative == Vector.Zero)
					{
						this.secondDerivative = Vector.Zero;
					}
					else if (curveEvaluation2.Derivative == Vector.Zero)
					{
                        this.secondDerivative = (1.0 / step) * (Derivative - curveEvaluation.Derivative);
                    }
					else
					{
                        this.secondDerivative = (1.0 / step) * (curveEvaluation2.Derivative - Derivative);
                    }
                }
                return this.secondDerivative.Value;
			}
		}

		public double Curvature
		{
			get
			{
				double magnitude = Derivative.Magnitude;
				// This is |r′ × r″| / |r′|³; it reads Derivative2, so the first call may run the
				// finite-difference pass.
				return Vector.Cross(Derivative, Derivative2).Magnitude / (magnitude * magnitude * magnitude);
			}
		}

		public NumericalCurveEvaluation(ICurve curve, double t, Point3D point, Vector derivative)
		{
			this.curve = curve;
			this.t = t;
			this.point = point;
			this.derivative = derivative;
		}
	}
}
