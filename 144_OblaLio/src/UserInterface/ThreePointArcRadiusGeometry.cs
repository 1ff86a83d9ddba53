/*
 * Supplies the radius dimension for an arc through a fixed start and end point and a third target
 * point. Evaluate builds the three-point arc for a target and reports its radius, anchor lines,
 * center, plane and a linear offset curve. GetSolutionSet turns a radius value into circles
 * through both points, using one hint point on each side of the chord. Values are compared as
 * lengths.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class ThreePointArcRadiusGeometry : IUIDimensionGeometry
	{
		private readonly Point3D startPoint;
		private readonly Point3D endPoint;

		public ThreePointArcRadiusGeometry(Point3D startPoint, Point3D endPoint)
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

			// Each hint point sits at the chord midpoint, pushed sideways by a third of the chord
			// crossed with the plane normal; for start (0,0,0), end (3,0,0) and normal (0,0,1),
			// the cross product is (0,-3,0), giving hints (1.5,-1,0) and (1.5,1,0).
			Vector v = (this.endPoint - this.startPoint);
			Point3D p1 = this.startPoint + v / 2.0 + Vector.Cross(v, sketchPlane.DirZ) / 3.0;
            Point3D p2 = this.startPoint + v / 2.0 - Vector.Cross(v, sketchPlane.DirZ) / 3.0;
			var ret1 = CircleFactory.CreateTwoPointRadiusCircle(this.startPoint, this.endPoint, value, p1, sketchPlane.DirZ);
			var ret2 = CircleFactory.CreateTwoPointRadiusCircle(this.startPoint, this.endPoint, value, p2, sketchPlane.DirZ);

			// The result is empty only when both circles fail; if just one fails the pair is still
			// returned.
			if (ret1 == null && ret2 == null)
				return EmptyCollection<IHasGeometry>.Default;

			return CollectionHelper.Create(new IHasGeometry[] { ret1, ret2 });
		}

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			return new Evaluation(this, targetPoint, ArcFactory.CreateThreePointArc(this.startPoint, this.endPoint, targetPoint));
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			// Only exact coincidence of the points is rejected; unlike the angle geometry,
			// collinear targets are not screened out here.
			return (this.startPoint != this.endPoint) && (targetPoint != this.startPoint) && (targetPoint != this.endPoint);
		}

		public bool EqualValues(double a, double b)
		{
			return Accuracy.EqualLengths(a, b);
		}

		public ValueInfo ValueInfo
		{
			get { return LengthValueInfo.Instance; }
		}

		/// <summary>
		/// Same matching rule as in the angle geometry: same start and end, same order, either arc
		/// geometry type.
		/// </summary>
		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var otherArc1 = other as ThreePointArcRadiusGeometry;
			var otherArc2 = other as ThreePointArcAngleGeometry;

			if (otherArc1 != null)
				return otherArc1.startPoint == this.startPoint && otherArc1.endPoint == this.endPoint;
			if (otherArc2 != null)
				return otherArc2.StartPoint == this.StartPoint && otherArc2.EndPoint == this.EndPoint;
			return false;
		}

		private class Evaluation : IUIDimensionGeometryEvaluation
		{
			private readonly ThreePointArcRadiusGeometry geometry;
			private readonly Point3D targetPoint;
			private readonly ITrimmedCurve arc;

			public Evaluation(ThreePointArcRadiusGeometry geometry, Point3D targetPoint, ITrimmedCurve arc)
			{
				this.geometry = geometry;
				this.targetPoint = targetPoint;
				this.arc = arc;
			}

			/// <summary>
			/// A missing arc, or one without radius geometry, reports infinite radius.
			/// </summary>
			public double Value
			{
				get
				{
					if (this.arc == null)
						return double.PositiveInfinity;
					var radius = (IHasRadius)this.arc.GetGeometry<IHasRadiusGeometry>();
					if (radius != null)
						return radius.Radius;
					return double.PositiveInfinity;
				}
			}

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				if (this.arc == null)
					return null;
				Vector dirY = Vector.Cross((this.arc.ProjectPoint(this.geometry.endPoint)).Tangent, dirZ);
				return new Line(this.geometry.endPoint, dirY.Direction);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				// Without an arc, the start anchor falls back to a line through the chord midpoint
				// along the chord, while the end anchor gives null.
				if (this.arc == null)
					return new Line(Point3D.GetMidPoint(this.geometry.startPoint, this.geometry.endPoint), (this.geometry.endPoint - this.geometry.startPoint).Direction);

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
			/// Unlike the angle dimension, the offset curve is built only from the two anchor lines
			/// and the offset, leaving out the base point and plane.
			/// </summary>
			public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
			{
				return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
			}

		}


	}
}
