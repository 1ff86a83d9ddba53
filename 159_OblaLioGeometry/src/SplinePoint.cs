/*
 * Represents a knot point of a spline curve by its index into the spline's point list. Point reads
 * that list directly, while Param, tangent, derivatives and curvature each project the point onto
 * the owner again. GetCurvePoints enumerates indices from the spline's unique valid knots, and
 * GetCurvePoint searches the point list for an equal point. Both leave out the last index. They
 * include index 0 only when the curve is closed (enumeration) or periodic (lookup). The factory
 * orders spline points by index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Geometry
{
	public sealed class SplinePoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		internal static ITrimmedCurveEvaluationFactory Factory = new SplinePoint.SplinePointEvaluationFactory();

		private readonly int index;

		private class SplinePointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return SplinePoint.GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return SplinePoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				return SplinePoint.GetCurvePoint(curve, param.Point);
			}

			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				SplinePoint splinePoint = (SplinePoint)a;
				SplinePoint splinePoint2 = (SplinePoint)b;
				return splinePoint.index.CompareTo(splinePoint2.index);
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is SplinePoint;
			}
		}

		public int Index
		{
			get
			{
				return this.index;
			}
		}

		public double Param
		{
			get
			{
				// The parameter comes from projecting the stored point, so each call costs one
				// projection.
				return this.owner.ProjectPoint(this.Point).Param;
			}
		}

		public override Point3D Point
		{
			get
			{
				// The index is used directly, with no range check against the list.
				return ((ISpline)this.owner.Curve).GetPoints()[this.index];
			}
		}

		public override Direction Tangent
		{
			get
			{
				return this.owner.ProjectPoint(this.Point).Tangent;
			}
		}

		public Vector Derivative
		{
			get
			{
				return this.owner.ProjectPoint(this.Point).Derivative;
			}
		}

		public Vector Derivative2
		{
			get
			{
				return this.owner.ProjectPoint(this.Point).Derivative2;
			}
		}

		public double Curvature
		{
			get
			{
				return this.owner.ProjectPoint(this.Point).Curvature;
			}
		}

		public bool IsFixed
		{
			get
			{
				return true;
			}
		}

		public SplinePoint(ITrimmedCurve owner, int index) : base(owner)
		{
			this.index = index;
		}

		private SplinePoint(SplinePoint other) : base(other.owner)
		{
			this.index = other.index;
		}

		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			return new SplinePointData(this.index);
		}

		public ITrimmedCurveEvaluation Clone()
		{
			return new SplinePoint(this);
		}

		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			return new SplinePoint(newOwner, this.index);
		}

		public static IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			ISpline spline = curve.GetGeometry<ISpline>();
			if (spline != null)
			{
				// A spline without knots has no fixed points.
				if (spline.KnotCount == 0)
				{
					yield break;
				}
				BSplineData data = spline.GetBSplineData();
				if (data != null)
				{
					// Example with 5 unique valid knots: an open curve yields indices 1 to 3 and a
					// closed one 0 to 3. The last knot is never yielded.
					int knotStart = TrimmedCurve.IsClosed(curve) ? 1 : 0;
					IList<double> validKnots = data.GetUniqueAndValidKnots();
					for (int i = 1 - knotStart; i < validKnots.Count - 1; i++)
					{
						yield return new SplinePoint(curve, i);
					}
				}
			}
			yield break;
		}

		public static SplinePoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			ISpline spline = curve.GetGeometry<ISpline>();
			if (spline != null)
			{
				IList<Point3D> points = spline.GetPoints();
				if (points.Count == 0)
				{
					return null;
				}
				// Interior points are tried first. Index 0 is tried only if none matched and the
				// curve is periodic, and the last point is never matched. A one-point list skips
				// this loop.
				for (int i = 1; i < points.Count - 1; i++)
				{
					if (points[i] == point)
					{
						return new SplinePoint(curve, i);
					}
				}
				if (TrimmedCurve.IsPeriodic(curve) && points[0] == point)
				{
					return new SplinePoint(curve, 0);
				}
			}
			return null;
		}

		public bool IsOnCurve
		{
			get
			{
				return true;
			}
		}

		public PointOnTrimCurveState IsOnTrimCurve
		{
			get
			{
				// Reports Unknown instead of checking the point against the trim.
				return PointOnTrimCurveState.Unknown;
			}
		}

		public ITrimmedCurveEvaluation Reverse
		{
			get
			{
				// Mirrors through the knot count: with 5 knots, index 1 becomes 3 and index 0
				// becomes 4.
				return new SplinePoint(this.owner, ((ISpline)this.owner.Curve).KnotCount - this.index - 1);
			}
		}
	}
}
