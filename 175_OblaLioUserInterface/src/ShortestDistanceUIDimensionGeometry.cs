/*
 * Defines a length dimension from a curve, or from a single point wrapped as a point curve, to a
 * target point. Evaluate projects the target onto the curve once; the foot of that projection is
 * the start and the target is the end. With PerpendicularDistance set, the end is moved into the
 * curve's normal plane at the foot. GetSolutionSet works in reverse and builds the offset geometry
 * lying at a typed distance from the curve. CoincidentWith treats parallel lines and shared
 * centres as matching dimensions.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class ShortestDistanceUIDimensionGeometry : IUIDimensionGeometry
	{
		public ShortestDistanceUIDimensionGeometry(ICurve curve, bool doubleValue)
			: this(curve, doubleValue, false)
		{ }

		/// <summary>
		/// Only this constructor can set perpendicularDistance; the point constructors leave it
		/// false, and the single-point constructor also leaves doubleValue false.
		/// </summary>
		public ShortestDistanceUIDimensionGeometry(ICurve curve, bool doubleValue, bool perpendicularDistance)
		{
			this.curve = curve;
			this.doubleValue = doubleValue;
			this.perpendicularDistance = perpendicularDistance;
		}

		public ShortestDistanceUIDimensionGeometry(Point3D point)
		{
			this.curve = new PointGeometryCurve(point);
		}

		public ShortestDistanceUIDimensionGeometry(Point3D point, bool doubleValue)
		{
			this.curve = new PointGeometryCurve(point);
			this.doubleValue = doubleValue;
		}

		public ICurve Curve
		{
			get { return curve; }
		}
		public bool DoubleValue
		{
			get { return doubleValue; }
		}

		public bool PerpendicularDistance
		{
			get { return perpendicularDistance; }
		}

		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			// A doubled dimension spans both sides of the curve, so half of the value is the
			// actual offset distance.
			if (doubleValue)
				value /= 2;

			var trimmedCurve = TrimmedCurve.Create(curve);

			var pointCurve = curve as IPointCurve;
			if (pointCurve != null)
			{
				// For a point, a zero distance returns the point itself. Otherwise the result is a
				// circle in the sketch plane or, with no plane, a sphere, both with radius
				// |value|.
				if (Accuracy.LengthIsZero(value))
					return CollectionHelper.Create((IHasGeometry)pointCurve);
				if (sketchPlane != null)
					return CollectionHelper.Create((IHasGeometry)new Circle(pointCurve.Origin, sketchPlane.DirZ, Math.Abs(value)));
				return CollectionHelper.Create((IHasGeometry)new Sphere(pointCurve.Origin, Math.Abs(value)));
			}

			// In a sketch plane through the curve's start, the curve is offset by +value and by
			// -value, and the results are collected.
			if (sketchPlane != null)
			{
				var plane = new Plane(trimmedCurve.StartPoint, sketchPlane.DirZ);
				var faces = new List<IHasGeometry>();
				foreach (var face in OffsetHelper.Offset(trimmedCurve, value, plane))
					faces.Add((IHasGeometry)face);
				foreach (var face in OffsetHelper.Offset(trimmedCurve, -value, plane))
					faces.Add((IHasGeometry)face);
				return faces;
			}

			// With no plane, a circle of radius value normal to the curve's start tangent is swept
			// along the curve, and the faces of the resulting bodies form the solution. For a line
			// under Parasolid, the parameter range is halved first.
			var maxRange = curve.Parameterization.Range;
			if (DefaultModeler.IsParasolid && curve is ILine)
				maxRange *= 0.5;
			var boundTrimmedCurve = TrimmedCurve.Create(curve, maxRange);
			var eval = boundTrimmedCurve.EvalProportion(0);
			var profileCircle = CollectionHelper.Create(TrimmedCurve.Create(new Circle(eval.Point, eval.Tangent, value)));
			var trimmedCurveCollection = CollectionHelper.Create(boundTrimmedCurve);
			var newEdges = new List<IEdge>() as ICollection<IEdge>;
			var pullBodiesCollection = PullHelper.SweepCurves(profileCircle, trimmedCurveCollection, newEdges, true);

			// If the whole-curve sweep yields nothing and perpendicular distance is requested,
			// each segment of a multi-segment composite is swept separately. Any non-empty results
			// are gathered, and all sweeps share the same newEdges list.
			if (pullBodiesCollection.IsEmpty() && perpendicularDistance)
			{
				var composite = curve as ICompositeCurve;
				if (composite != null && composite.Segments.Count > 1)
				{
					var newBodies = new List<ISolidBody>();
					foreach (ITrimmedCurve segment in composite.Segments)
					{
						eval = segment.EvalProportion(0);
						pullBodiesCollection = PullHelper.SweepCurves(
							CollectionHelper.Create(TrimmedCurve.Create(new Circle(eval.Point, eval.Tangent, value))),
							CollectionHelper.Create(segment), newEdges, true);
						if (!pullBodiesCollection.IsEmpty())
							newBodies.AddRange(pullBodiesCollection);
					}
					pullBodiesCollection = newBodies;
				}
			}

			var retval = new List<IHasGeometry>();
			foreach (ISolidBody body in pullBodiesCollection)
				retval.AddRange(body.Faces.Cast<IHasGeometry>());

			return retval;
		}

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			return new Evaluation(this, targetPoint);
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			return true;
		}

		public bool EqualValues(double a, double b)
		{
			return Accuracy.EqualLengths(a, b);
		}

		public ValueInfo ValueInfo
		{
			get
			{
				return LengthValueInfo.Instance;
			}
		}

		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var otherLine = other as ShortestDistanceUIDimensionGeometry;
			if (otherLine == null)
				return false;
			return CoincidentOrOffset(curve, otherLine.curve);
		}

		/// <summary>
		/// Two lines match when they are merely parallel, and circles or points match on equal
		/// origins. A composite on either side matches if any one of its segments matches the other
		/// curve, checked recursively.
		/// </summary>
		private static bool CoincidentOrOffset(ICurve curve, ICurve otherCurve)
		{
			if (GeometryComparisonHelper.CoincidentForms(curve, otherCurve))
				return true;
			var line = curve as ILine;
			var otherLine = otherCurve as ILine;

			if (line != null && otherLine != null)
				return line.Direction.IsParallelTo(otherLine.Direction);

			IHasOrigin circleOrPoint = (IHasOrigin)(curve as ICircle) ?? curve as IPointCurve;
			IHasOrigin otherCircleOrPoint = (IHasOrigin)(otherCurve as ICircle) ?? otherCurve as IPointCurve;
			if (circleOrPoint != null && otherCircleOrPoint != null)
				return circleOrPoint.Origin == otherCircleOrPoint.Origin;

			var composite = curve as ICompositeCurve;
			if (composite != null)
			{
				foreach (var segment in composite.Segments)
				{
					if (CoincidentOrOffset(segment.Curve, otherCurve))
						return true;
				}
			}

			composite = otherCurve as ICompositeCurve;
			if (composite != null)
			{
				foreach (var segment in composite.Segments)
				{
					if (CoincidentOrOffset(segment.Curve, curve))
						return true;
				}
			}

			return false;
		}

		private class Evaluation : IUIDimensionGeometryEvaluation
		{
			public Evaluation(ShortestDistanceUIDimensionGeometry geometry, Point3D targetPoint)
			{
				this.geometry = geometry;

				// The foot of the projection is the start. A zero tangent, as on a point curve,
				// leaves no normal plane, so the target itself is used as the end.
				var eval = geometry.curve.ProjectPoint(targetPoint);
				startPoint = eval.Point;
				if (!geometry.perpendicularDistance || eval.Tangent.IsZero)
				{
					endPoint = targetPoint;
				}
				else
				{
					var plane = new Plane(eval.Point, eval.Tangent);
					// Without perpendicular mode, the end is the target even if it is not square
					// to the curve at the foot.
					endPoint = plane.ContainsPoint(targetPoint) ? targetPoint : plane.ProjectPoint(targetPoint).Point;
				}
			}

			public double Value
			{
				get
				{
					// For example, a start of (0,0,0) and an end of (3,0,0) give 3, or 6 when
					// doubleValue is set.
					var value = (startPoint - endPoint).Magnitude;
					if (!geometry.doubleValue)
						return value;
					return 2.0 * value;
				}
			}

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				// The anchor lines run perpendicular to the measured segment within the plane
				// normal to dirZ. When the segment is zero or parallel to dirZ, any perpendicular
				// of dirZ is used instead.
				var direction = Vector.Cross(endPoint - startPoint, dirZ).Direction;
				if (direction.IsZero)
					direction = dirZ.ArbitraryPerpendicular;
				return new Line(endPoint, direction);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				var direction = Vector.Cross(endPoint - startPoint, dirZ).Direction;
				if (direction.IsZero)
					direction = dirZ.ArbitraryPerpendicular;
				if (geometry.doubleValue)
					return new Line(startPoint - (endPoint - startPoint), direction);
				return new Line(startPoint, direction);
			}

			public Point3D StartPoint
			{
				get
				{
					if (geometry.doubleValue)
						return startPoint - (endPoint - startPoint);
					return startPoint;
				}
			}

			/// <summary>
			/// For a point curve, the base is the point itself. For any other curve, it is the foot
			/// of the projection, which changes with the target.
			/// </summary>
			public Point3D? BasePoint
			{
				get
				{
					var pointCurve = geometry.curve as IPointCurve;
					if (pointCurve != null)
						return pointCurve.Origin;
					return startPoint;
				}
			}

			public Point3D TargePoint
			{
				get { return endPoint; }
			}

			public IPlane GetPlane(Direction preferredDirZ)
			{
				return UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(startPoint, endPoint, preferredDirZ);
			}

			public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
			{
				return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
			}

			private readonly ShortestDistanceUIDimensionGeometry geometry;
			private readonly Point3D startPoint;
			private readonly Point3D endPoint;
		}

		private readonly ICurve curve;
		private readonly bool doubleValue;
		private readonly bool perpendicularDistance;
	}
}
