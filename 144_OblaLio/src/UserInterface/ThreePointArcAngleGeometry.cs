/*
 * Supplies the angle dimension for an arc through a fixed start and end point and a third target
 * point. Evaluate builds the three-point arc for a target and wraps it in an Evaluation that
 * reports the arc's angle, anchor lines, center, plane and offset curve for placing the dimension.
 * GetSolutionSet goes the other way, from an angle value to candidate circles through both points.
 * IsValidFor screens targets before evaluation.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class ThreePointArcAngleGeometry : IUIDimensionGeometry
	{
		private readonly Point3D startPoint;
		private readonly Point3D endPoint;

		public ThreePointArcAngleGeometry(Point3D startPoint, Point3D endPoint)
		{
			this.startPoint = startPoint;
			this.endPoint = endPoint;
		}

		public Point3D StartPoint
		{
			get { return this.startPoint; }
		}

		public Point3D EndPoint
		{
			get { return this.endPoint; }
		}

		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			if (sketchPlane == null)
				return EmptyCollection<IHasGeometry>.Default;

			var points = CircleFactory.CreateTwoPointAngleCircle(this.startPoint, this.endPoint, value, sketchPlane.DirZ);

			// The pair counts as empty when its first entry is null; otherwise both entries are
			// returned.
			if (points.First == null)
				return EmptyCollection<IHasGeometry>.Default;

			return CollectionHelper.Create(new IHasGeometry[] { points.First, points.Second });
		}

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			return new Evaluation(this, targetPoint, ArcFactory.CreateThreePointArc(this.startPoint, this.endPoint, targetPoint));
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			// The target must not be collinear with the two points: with start (0,0,0) and end
			// (2,0,0), target (1,1,0) gives a cross product of length 2 and passes, while (5,0,0)
			// gives zero and fails.
			return !Accuracy.LengthIsZero(Vector.Cross(this.endPoint - this.startPoint, targetPoint - this.startPoint).Magnitude);
		}

		public bool EqualValues(double a, double b)
		{
			return Accuracy.EqualAngles(a, b);
		}

		public ValueInfo ValueInfo
		{
			get { return AngleValueInfo.Instance; }
		}

		/// <summary>
		/// Matches either three-point arc geometry, radius or angle, with the same start and end in
		/// the same order; swapped points do not coincide.
		/// </summary>
		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var otherArc1 = other as ThreePointArcRadiusGeometry;
			var otherArc2 = other as ThreePointArcAngleGeometry;

			if (otherArc1 != null)
				return otherArc1.StartPoint == this.StartPoint && otherArc1.EndPoint == this.EndPoint;
			if (otherArc2 != null)
				return otherArc2.StartPoint == this.StartPoint && otherArc2.EndPoint == this.EndPoint;
			return false;
		}

		/// <summary>
		/// Answers for one target point; the arc may be null, and each member that uses it then
		/// falls back to NaN or null.
		/// </summary>
		private class Evaluation : IUIDimensionGeometryEvaluation
		{
			private readonly ThreePointArcAngleGeometry geometry;
			private readonly Point3D targetPoint;
			private readonly ITrimmedCurve arc;

			public Evaluation(ThreePointArcAngleGeometry geometry, Point3D targetPoint, ITrimmedCurve arc)
			{
				this.geometry = geometry;
				this.targetPoint = targetPoint;
				this.arc = arc;
			}

			public double Value
			{
				get
				{
					// The value is the parameter span of the arc, so it is only read as an angle
					// when the parameterization is circular; otherwise it is NaN.
					if (this.arc == null || this.arc.Parameterization.Type != ParamType.Circular)
						return double.NaN;
					return this.arc.Interval.Span;
				}
			}

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				if (this.arc == null)
					return null;
				// Crossing the tangent at the projected point with dirZ gives a direction
				// perpendicular to both, so the anchor runs through the end point across the arc.
				Vector dirY = Vector.Cross((this.arc.ProjectPoint(this.geometry.endPoint)).Tangent, dirZ);
				return new Line(this.geometry.endPoint, dirY.Direction);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				if (this.arc == null)
					return null;
				Vector dirY = Vector.Cross((this.arc.ProjectPoint(this.geometry.startPoint)).Tangent, dirZ);
				return new Line(this.geometry.startPoint, dirY.Direction);
			}

			public Point3D StartPoint
			{
				get { return this.geometry.startPoint; }
			}

			public Point3D? BasePoint
			{
				get
				{
					if (this.arc == null)
						return null;
					var circle = this.arc.GetGeometry<ICircle>();
					if (circle != null)
						return circle.Origin;

					return null;
				}
			}

			public Point3D TargePoint
			{
				get { return this.targetPoint; }
			}

			/// <summary>
			/// A circular arc supplies its own plane; any other curve falls back to a plane built
			/// from the two points and the preferred direction.
			/// </summary>
			public IPlane GetPlane(Direction preferredDirZ)
			{
				if (this.arc == null)
					return null;
				var circle = this.arc.GetGeometry<ICircle>();
				if (circle != null)
					return circle.Plane;

				return UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(this.geometry.startPoint, this.geometry.endPoint, preferredDirZ);
			}

			/// <summary>
			/// Uses the circle center as the base point, so a non-circular arc passes a null center
			/// to the angular offset helper.
			/// </summary>
			public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
			{
				return UIDimensionHelper.GetOffsetCurveAngular(BasePoint, modelSpaceOffset, TargePoint, dimensionPlane, startAnchorLine, endAnchorLine);
			}
		}
	}
}
