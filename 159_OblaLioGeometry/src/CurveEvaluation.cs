/*
 * Holds a curve evaluation computed elsewhere. It always has a parameter and a point, but has
 * first and second derivatives only if they were given to the constructor. Reading Tangent,
 * Derivative, Derivative2 or Curvature without the needed value throws NotPossibleException.
 */
using System.Diagnostics;

namespace OblaLio.Geometry
{
	public sealed class CurveEvaluation : ICurveEvaluation
	{
		private readonly double t;

		private readonly Point3D point;

		private readonly Vector? derivative;

		private readonly Vector? secondDerivative;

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
				if (!derivative.HasValue)
				{
					throw new NotPossibleException();
				}
				return derivative.Value.Direction;
			}
		}

		public Vector Derivative
		{
			get
			{
				if (!derivative.HasValue)
				{
					throw new NotPossibleException();
				}
				return derivative.Value;
			}
		}

		public Vector Derivative2
		{
			get
			{
				if (!secondDerivative.HasValue)
				{
					throw new NotPossibleException();
				}
				return secondDerivative.Value;
			}
		}

		public double Curvature
		{
			get
			{
				double magnitude = Derivative.Magnitude;
				// Curvature is |r′ × r″| / |r′|³, so it needs both derivatives. For a circle of
				// radius 2 this gives 4 / 8 = 0.5.
				return Vector.Cross(Derivative, Derivative2).Magnitude / (magnitude * magnitude * magnitude);
			}
		}

		public CurveEvaluation(double t, Point3D point)
		{
			this.t = t;
			this.point = point;
			derivative = null;
			secondDerivative = null;
		}

		public CurveEvaluation(double t, Point3D point, Vector? derivative)
		{
			this.t = t;
			this.point = point;
			this.derivative = derivative;
			secondDerivative = null;
		}

		public CurveEvaluation(double t, Point3D point, Vector? derivative, Vector? secondDerivative)
		{
			this.t = t;
			this.point = point;
			this.derivative = derivative;
			this.secondDerivative = secondDerivative;
		}

		/// <summary>
		/// Compares the parameters within tolerance, then point and both derivatives exactly, then
		/// each component of point, derivatives and tangent within tolerance. Both derivatives are
		/// read, so a CurveEvaluation built without them throws here.
		/// </summary>
		public static bool AreConsistent(ICurveEvaluation eval1, ICurveEvaluation eval2)
		{
			// This is a reference check: two nulls count as consistent, while exactly one null
			// does not.
			if (eval1 == eval2)
			{
				return true;
			}
			if (eval1 == null || eval2 == null)
			{
				return false;
			}
			if (!Accuracy.EqualDoubles(eval1.Param, eval2.Param))
			{
				return false;
			}
			if (eval1.Point != eval2.Point)
			{
				return false;
			}
			if (eval1.Derivative != eval2.Derivative)
			{
				return false;
			}
			if (eval1.Derivative2 != eval2.Derivative2)
			{
				return false;
			}
			for (int i = 0; i < 3; i++)
			{
				if (!Accuracy.EqualDoubles(eval1.Point[i], eval2.Point[i]))
				{
					return false;
				}
				if (!Accuracy.EqualDoubles(eval1.Derivative[i], eval2.Derivative[i]))
				{
					return false;
				}
				if (!Accuracy.EqualDoubles(eval1.Derivative2[i], eval2.Derivative2[i]))
				{
					return false;
				}
				if (!Accuracy.EqualDoubles(eval1.Tangent[i], eval2.Tangent[i]))
				{
					return false;
				}
			}
			return true;
		}

		[Conditional("DEBUG")]
		private static void LogSmallDifference(ICurveEvaluation eval1, ICurveEvaluation eval2)
		{
		}
	}
}
