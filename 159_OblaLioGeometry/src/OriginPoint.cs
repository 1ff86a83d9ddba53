/*
 * Represents the one evaluation a point-like curve offers: its origin, read from the owner's curve
 * through IHasOrigin. It has no parameter or state of its own. So Param and Curvature are NaN,
 * tangent and derivatives are zero, it counts as fixed, and its reverse is itself. The nested
 * factory offers it as the only fixed point of a curve that OriginPointData accepts. It matches it
 * by point only when the given point equals the origin.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Geometry
{
	public sealed class OriginPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		/// <summary>
		/// Registered in TrimmedCurveEvaluationHelper's factory list, second after EndPoint.
		/// </summary>
		internal static ITrimmedCurveEvaluationFactory Factory = new OriginPoint.OriginPointEvaluationFactory();

		private class OriginPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return OriginPoint.GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return OriginPoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				// The given evaluation is ignored: any trimmed curve whose geometry is a point
				// curve gets its origin point.
				if (curve.IsGeometry<IPointCurve>())
				{
					return new OriginPoint(curve);
				}
				return null;
			}

			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				// There is no parameter or index to order by, so any two origin points compare
				// equal.
				return 0;
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is OriginPoint;
			}
		}

		public double Param
		{
			get
			{
				return double.NaN;
			}
		}

		public override Point3D Point
		{
			get
			{
				// The owner's curve must implement IHasOrigin, or this cast throws
				// InvalidCastException.
				return ((IHasOrigin)this.owner.Curve).Origin;
			}
		}

		public override Direction Tangent
		{
			get
			{
				return Direction.Zero;
			}
		}

		public Vector Derivative
		{
			get
			{
				return Vector.Zero;
			}
		}

		public Vector Derivative2
		{
			get
			{
				return Vector.Zero;
			}
		}

		public double Curvature
		{
			get
			{
				return double.NaN;
			}
		}

		public bool IsFixed
		{
			get
			{
				return true;
			}
		}

		public OriginPoint(ITrimmedCurve owner) : base(owner)
		{
		}

		private OriginPoint(OriginPoint other) : base(other.owner)
		{
		}

		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			// Returns the default value, so no per-instance state goes into the position data and
			// the owner alone tells origin points apart.
			return default(OriginPointData);
		}

		public ITrimmedCurveEvaluation Clone()
		{
			return new OriginPoint(this);
		}

		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			// Does no validity check against the new owner; IsValidFor can test that.
			return new OriginPoint(newOwner);
		}

		public static IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			if (OriginPointData.IsValidForOriginPointData(curve))
			{
				yield return new OriginPoint(curve);
			}
		}

		public static OriginPoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			if (OriginPointData.IsValidForOriginPointData(curve) && point == ((IHasOrigin)curve.Curve).Origin)
			{
				return new OriginPoint(curve);
			}
			return null;
		}

		public bool IsOnCurve
		{
			get
			{
				return false;
			}
		}

		public PointOnTrimCurveState IsOnTrimCurve
		{
			get
			{
				return PointOnTrimCurveState.NotOnObject;
			}
		}

		public ITrimmedCurveEvaluation Reverse
		{
			get
			{
				return this;
			}
		}
	}
}
