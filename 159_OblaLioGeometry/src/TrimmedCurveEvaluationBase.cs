/*
 * Common base for evaluations of a point on a trimmed curve. It keeps the owning trimmed curve and
 * routes validity, position equality and hashing through the subclass's GetEvaluationData.
 * Subclasses supply the point and the tangent. Tangency and perpendicularity tests compare this
 * point with the matching point on another curve.
 */
using System;
namespace OblaLio.Geometry
{
	public abstract class TrimmedCurveEvaluationBase
	{
		/// <summary>
		/// Equals and GetHashCode depend on this field, so reassigning it through TrimmedCurveOwner
		/// changes both equality and hash.
		/// </summary>
		protected ITrimmedCurve owner;

		public ITrimmedCurve TrimmedCurveOwner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		public ICurve Curve
		{
			get
			{
				return this.owner.Curve;
			}
		}

		public bool IsValid
		{
			get
			{
				return this.IsValidFor(this.owner);
			}
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			return this.GetEvaluationData().IsValidFor(curve);
		}

		public bool EqualPosition(ITrimmedCurveEvaluation other)
		{
			return other != null && this.GetEvaluationData().Equals(other.GetEvaluationData());
		}

		public bool EqualPosition(ITrimmedCurveEvaluationData other)
		{
			return other != null && this.GetEvaluationData().Equals(other);
		}

		public bool IsTangentTo(ICurveEvaluation otherPoint)
		{
			// Needs coincident points and nonzero tangents on both sides. An evaluation with a
			// zero tangent, such as OriginPoint, is therefore never tangent or perpendicular.
			return otherPoint.Point == this.Point && !otherPoint.Tangent.IsZero && !this.Tangent.IsZero && otherPoint.Tangent.IsParallelTo(this.Tangent);
		}

		public bool IsTangentTo(ITrimmedCurve otherCurve)
		{
			// The other curve must contain this point; the test then uses that curve's projection
			// of it.
			return otherCurve.ContainsPoint(this.Point) && this.IsTangentTo(otherCurve.ProjectPoint(this.Point));
		}

		public bool IsPerpendicularTo(ICurveEvaluation otherPoint)
		{
			return otherPoint.Point == this.Point && !otherPoint.Tangent.IsZero && !this.Tangent.IsZero && otherPoint.Tangent.IsPerpendicularTo(this.Tangent);
		}

		public bool IsPerpendicularTo(ITrimmedCurve otherCurve)
		{
			return otherCurve.ContainsPoint(this.Point) && this.IsPerpendicularTo(otherCurve.ProjectPoint(this.Point));
		}

		public override bool Equals(object obj)
		{
			ITrimmedCurveEvaluation trimmedCurveEvaluation = obj as ITrimmedCurveEvaluation;
			// Owners are compared with ==, which is reference equality for interface types. Equal
			// positions on different trimmed-curve objects are therefore unequal.
			return trimmedCurveEvaluation != null && this.EqualPosition(trimmedCurveEvaluation) && this.owner == trimmedCurveEvaluation.TrimmedCurveOwner;
		}

		public override int GetHashCode()
		{
			return this.owner.GetHashCode() ^ this.GetEvaluationData().GetHashCode();
		}

		protected TrimmedCurveEvaluationBase(ITrimmedCurve owner)
		{
			this.owner = owner;
		}

		public abstract ITrimmedCurveEvaluationData GetEvaluationData();

		public abstract Point3D Point { get; }

		public abstract Direction Tangent { get; }
	}
}
