/*
 * Represents an arbitrary point on a trimmed curve by its parameter. The parameter is stored as a
 * fraction of the owner's interval, so Param follows that interval if it changes. Each geometric
 * property evaluates the owner again at the current parameter; nothing is cached. The factory
 * offers no fixed points and comes last as the fallback: it accepts any point the curve contains,
 * or any parameter inside the interval. Position data keeps the absolute parameter and the
 * parameterization's epsilon, which serves as the comparison tolerance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace OblaLio.Geometry
{
	public sealed class ParamPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		internal static ITrimmedCurveEvaluationFactory Factory = new ParamPoint.ParamPointEvaluationFactory();

		/// <summary>
		/// Fraction of the owner's interval: 0 at Start, 1 at End, and outside that range for
		/// points beyond the trim.
		/// </summary>
		private readonly double param;

		private class ParamPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				yield break;
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				if (curve.ContainsPoint(point))
				{
					// The point is projected onto the curve, and the projection's parameter
					// becomes the stored fraction.
					return new ParamPoint(curve, curve.ProjectPoint(point).Param);
				}
				return null;
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				if (curve.Interval.Contains(param.Param, curve.Parameterization))
				{
					return new ParamPoint(curve, curve.Parameterization.ClampMin(param.Param, curve.Interval.Start));
				}
				return null;
			}

			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				ParamPoint paramPoint = (ParamPoint)a;
				ParamPoint paramPoint2 = (ParamPoint)b;
				// Compares the stored fractions, not absolute parameters, with a length tolerance.
				return Accuracy.CompareLength(paramPoint.param, paramPoint2.param);
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is ParamPoint;
			}
		}

		public bool IsEnd
		{
			get
			{
				// Tolerant test on the fraction, so anything within accuracy of either end of the
				// trim counts as an end.
				return Accuracy.EqualDoubles(this.param, 0.0) || Accuracy.EqualDoubles(this.param, 1.0);
			}
		}

		public double Param
		{
			get
			{
				return this.owner.Interval[this.param];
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
				return false;
			}
		}

		public ParamPoint(ITrimmedCurve owner, double param) : base(owner)
		{
			// A zero-length interval would divide by zero; here the fraction 0 (the Start) is
			// stored instead.
			if (Accuracy.EqualDoubles(owner.Interval.Span, 0.0))
			{
				this.param = 0.0;
				return;
			}
			// Example: an interval from 2 to 6 and param 3 give (3−2)/(6−2) = 0.25. Param 7 gives
			// 1.25, which IsOnTrimCurve reports as off the trim.
			this.param = (param - owner.Interval.Start) / (owner.Interval.End - owner.Interval.Start);
		}

		private ParamPoint(ParamPoint other) : base(other.owner)
		{
			this.param = other.param;
		}

		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			// Holds the absolute parameter, so restoring it on a curve with another interval
			// yields a different fraction.
			return new ParamPointData(this.Param, this.Curve.Parameterization.Epsilon);
		}

		public ITrimmedCurveEvaluation Clone()
		{
			return new ParamPoint(this);
		}

		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			// Passes the absolute parameter, not the fraction, so on a new owner with another
			// interval the stored fraction changes.
			return new ParamPoint(newOwner, this.Param);
		}

		/// <summary>
		/// newParam is an absolute parameter on the same owner.
		/// </summary>
		public ParamPoint Clone(double newParam)
		{
			return new ParamPoint(this.owner, newParam);
		}

		public ParamPoint Clone(Point3D projectedPoint)
		{
			return new ParamPoint(this.owner, this.owner.ProjectPoint(projectedPoint).Param);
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
				// A fraction below 0 or above 1 lies on the curve but outside the trim.
				if (!new Interval(0.0, 1.0).Contains(this.param))
				{
					return PointOnTrimCurveState.NotOnObject;
				}
				return PointOnTrimCurveState.OnObject;
			}
		}

		public ITrimmedCurveEvaluation Reverse
		{
			get
			{
				// Takes the parameter at fraction 1 − fraction and passes it to the public
				// constructor, which turns it back into a fraction of the same interval.
				return new ParamPoint(this.owner, this.owner.Interval[1.0 - this.param]);
			}
		}
	}
}
