/*
 * Represents a vertex of a polygon curve by its index, with parameter angle 2π·index/NumSides.
 * Point, tangent and derivatives come from evaluating the owner at that angle. GetCurvePoints and
 * GetCurvePoint apply the same vertex filter. The angle is clamped relative to the interval start
 * and must lie in the interval. It must not equal the interval end, and may equal the start only
 * on a periodic curve. PolygonPointData.IsValidFor repeats this rule when data is restored, and
 * the factory orders vertices by clamped angle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Geometry
{
	public sealed class PolygonPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		internal static ITrimmedCurveEvaluationFactory Factory = new PolygonPoint.PolygonPointEvaluationFactory();

		/// <summary>
		/// Vertex number, expected in 0..NumSides−1; the constructor does not check it.
		/// </summary>
		private readonly int index;

		private class PolygonPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return PolygonPoint.GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return PolygonPoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				// Only the given evaluation's position is used; its parameter is ignored.
				return PolygonPoint.GetCurvePoint(curve, param.Point);
			}

			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				PolygonPoint polygonPoint = (PolygonPoint)a;
				PolygonPoint polygonPoint2 = (PolygonPoint)b;
				double param = AngleHelper.ClampMin(polygonPoint.Param, polygonPoint.owner.Interval.Start);
				double param2 = AngleHelper.ClampMin(polygonPoint2.Param, polygonPoint2.owner.Interval.Start);
				return param.CompareTo(param2);
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is PolygonPoint;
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
				// The owner's curve must be an IPolygon. For a hexagon, index 2 gives 2π·2/6 =
				// 2π/3.
				IPolygon polygon = (IPolygon)this.owner.Curve;
				return AngleHelper.TwoPi * (double)this.index / (double)polygon.NumSides;
			}
		}

		public override Point3D Point
		{
			get
			{
				return this.owner.Evaluate(this.Param).Point;
			}
		}

		public override Direction Tangent
		{
			get
			{
				return this.owner.Evaluate(this.Param).Tangent;
			}
		}

		public Vector Derivative
		{
			get
			{
				return this.owner.Evaluate(this.Param).Derivative;
			}
		}

		public Vector Derivative2
		{
			get
			{
				return this.owner.Evaluate(this.Param).Derivative2;
			}
		}

		public double Curvature
		{
			get
			{
				return this.owner.Evaluate(this.Param).Curvature;
			}
		}

		public bool IsFixed
		{
			get
			{
				return true;
			}
		}

		public PolygonPoint(ITrimmedCurve owner, int index) : base(owner)
		{
			this.index = index;
		}

		private PolygonPoint(PolygonPoint other) : base(other.owner)
		{
			this.index = other.index;
		}

		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			return new PolygonPointData(this.index);
		}

		public ITrimmedCurveEvaluation Clone()
		{
			return new PolygonPoint(this);
		}

		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			return new PolygonPoint(newOwner, this.index);
		}

		public static IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			IPolygon polygon = curve.GetCurve<IPolygon>();
			if (polygon == null)
			{
				yield break;
			}
			// Zero sides yields nothing, which also keeps the loop from dividing by NumSides.
			if (polygon.NumSides == 0)
			{
				yield break;
			}
			bool isPeriodic = TrimmedCurve.IsPeriodic(curve);
			for (int i = 0; i < polygon.NumSides; i++)
			{
				double value = AngleHelper.TwoPi * (double)i / (double)polygon.NumSides;
				value = AngleHelper.ClampMin(value, curve.Interval.Start);
				if (curve.Interval.Contains(value))
				{
					// A vertex at the interval end is never reported, and one at the start only
					// when the curve is periodic.
					if (!Accuracy.EqualAngles(value, curve.Interval.End))
					{
						if (isPeriodic || !Accuracy.EqualAngles(value, curve.Interval.Start))
						{
							yield return new PolygonPoint(curve, i);
						}
					}
				}
			}
			yield break;
		}

		public static PolygonPoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			IPolygon polygon = curve.GetCurve<IPolygon>();
			if (polygon == null)
			{
				return null;
			}
			if (polygon.NumSides == 0)
			{
				return null;
			}
			bool periodic = TrimmedCurve.IsPeriodic(curve);
			for (int i = 0; i < polygon.NumSides; i++)
			{
				double value = AngleHelper.TwoPi * (double)i / (double)polygon.NumSides;
				value = AngleHelper.ClampMin(value, curve.Interval.Start);
				if (curve.Interval.Contains(value))
				{
					if (!Accuracy.EqualAngles(value, curve.Interval.End))
					{
						if (periodic || !Accuracy.EqualAngles(value, curve.Interval.Start))
						{
							// The first vertex whose position equals the point wins. The position
							// comes from the polygon itself, at the clamped angle.
							if (polygon.Evaluate(value).Point == point)
							{
								return new PolygonPoint(curve, i);
							}
						}
					}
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
				// Reports OnObject whatever the index, without applying the vertex filter.
				return PointOnTrimCurveState.OnObject;
			}
		}

		public ITrimmedCurveEvaluation Reverse
		{
			get
			{
				// Index 0 maps back to 0, so the result stays within 0..NumSides-1.
				int numSides = ((IPolygon)this.Curve).NumSides;
				// Example with six sides: index 2 becomes 4, and index 5 becomes 1.
				return new PolygonPoint(this.owner, (numSides - this.index) % numSides);
			}
		}
	}
}
