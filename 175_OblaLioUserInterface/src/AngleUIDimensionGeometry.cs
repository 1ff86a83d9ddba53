/*
 * Defines an angular dimension measured at a fixed base point from a reference direction to a
 * target point. The outer class holds immutable settings, and the static helpers derive new
 * instances from them rather than mutate. Evaluate wraps one target point in a private Evaluation
 * that computes the angle, anchor lines, start point and plane used to draw the dimension.
 * GetSolutionSet runs the other way: it turns a typed angle into the lines or cone on which a
 * target may lie. The fixed axis dirZ combined with WrapAround switches both directions into
 * signed, full-turn mode.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public class AngleUIDimensionGeometry : IUIDimensionGeometry
	{
		public AngleUIDimensionGeometry(Point3D basePoint, Direction direction)
			: this(basePoint, direction, false, false, false, Direction.Zero)
		{ }

		public AngleUIDimensionGeometry(Point3D basePoint, Direction direction, bool followTarget, bool doNegative, bool wrapAround, Direction dirZ)
		{
			this.basePoint = basePoint;
			this.direction = direction;
			this.followTarget = followTarget;
			this.doNegative = doNegative;
			this.wrapAround = wrapAround;

			this.dirZ = dirZ;
		}
		/// <summary>
		/// Used for doubled angles: followTarget and doNegative are forced false, so only
		/// doubleValue, wrapAround and the axis are taken from the caller.
		/// </summary>
		public AngleUIDimensionGeometry(Point3D basePoint, Direction direction, bool doubleValue, bool wrapAround, Direction dirZ)
			: this(basePoint, direction, false, false, wrapAround, dirZ)
		{
			this.doubleValue = doubleValue;
		}

		public AngleUIDimensionGeometry(Point3D basePoint, Direction direction, bool doubleValue, bool followTarget)
			: this(basePoint, direction, followTarget, false, false, Direction.Zero)
		{
			this.doubleValue = doubleValue;
		}

		public bool DoubleValue
		{
			get { return doubleValue; }
		}
		public bool FollowTarget
		{
			get { return followTarget; }
		}
		public bool DoNegative
		{
			get { return doNegative; }
		}
		public Point3D BasePoint
		{
			get { return basePoint; }
		}
		public bool WrapAround
		{
			get { return wrapAround; }
		}
		public Direction Direction
		{
			get { return direction; }
		}

		public Direction DirZ
		{
			get { return dirZ; }
		}

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			return new Evaluation(this, targetPoint);
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			return targetPoint != basePoint;
		}

		/// <summary>
		/// NaN on either side counts as equal. When there is no fixed axis or wrap is off, both
		/// values are normalized with ClampAround about zero before comparing; in full-turn mode
		/// ClampMin is used instead.
		/// </summary>
		public bool EqualValues(double a, double b)
		{
			if (double.IsNaN(a) || double.IsNaN(b))
				return true;
			if (dirZ.IsZero || !WrapAround)
				return Accuracy.EqualAngles(AngleHelper.ClampAround(a, 0.0), AngleHelper.ClampAround(b, 0.0));
			return Accuracy.EqualAngles(AngleHelper.ClampMin(a, 0.0), AngleHelper.ClampMin(b, 0.0));
		}

		public ValueInfo ValueInfo
		{
			get { return AngleValueInfo.Instance; }
		}

		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var otherAngle = other as AngleUIDimensionGeometry;
			if (otherAngle == null)
				return false;
			if (otherAngle.basePoint != basePoint)
				return false;
			if (otherAngle.doubleValue != doubleValue)
				return false;
			return true;
		}

		/// <summary>
		/// A doubled dimension shows twice the geometric angle, so the value is halved first. For
		/// example, a typed 90° becomes a 45° rotation.
		/// </summary>
		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			if (doubleValue)
				value /= 2;
			// In full-turn mode the sign of the value picks the side, so exactly one line results,
			// rotated about the fixed axis.
			if (!dirZ.IsZero && WrapAround)
				return CollectionHelper.Create(
					(IHasGeometry)new Line(basePoint, Matrix.CreateRotationAboutAxis(new Line(basePoint, dirZ), value) * direction));

			if (Accuracy.AngleIsZero(value))
				return CollectionHelper.Create((IHasGeometry)new Line(basePoint, direction));
			// With neither a fixed axis nor a sketch plane, the rotation plane is unknown, so the
			// answer is a cone about the reference direction.
			if (dirZ.IsZero && sketchPlane == null)
				return CollectionHelper.Create(
					(IHasGeometry)new Cone(basePoint, direction, 0.0, value));

			// This point is reached only when an axis or a sketch plane exists, because the case
			// with neither returned above. The two lines are the rotations by +|value| and
			// -|value|.
			var axisDirZ = this.dirZ.IsZero ? sketchPlane.DirZ : this.dirZ;
			var matrix = Matrix.CreateRotationAboutAxis(new Line(basePoint, axisDirZ), Math.Abs(value));
			return CollectionHelper.Create(
				(IHasGeometry)new Line(basePoint, matrix * direction),
				new Line(basePoint, matrix.Inverse * direction));
		}

		public static AngleUIDimensionGeometry MoveBasePoint(AngleUIDimensionGeometry geometry, Point3D newBasePoint)
		{
			return new AngleUIDimensionGeometry(newBasePoint, geometry.Direction, geometry.FollowTarget, geometry.DoNegative, geometry.WrapAround, geometry.dirZ);
		}

		/// <summary>
		/// The angles of the old and new directions are measured in the frame spanned by the
		/// direction to the target and the cross product of that direction with dirZ. If
		/// CheckClockwiseChanged reports false, the axis is flipped unless the caller asked to keep
		/// it. The new direction then loses its component along the axis, and a direction lying
		/// wholly along the axis returns the input instance unchanged.
		/// </summary>
		public static AngleUIDimensionGeometry ChangeDirection(AngleUIDimensionGeometry geometry, Direction newDirection, Point3D targetPoint,
			bool bRetainDimensionZDir = false)
		{
			var directionInMeasurementPlane = (targetPoint - geometry.basePoint).Direction;
			var dimensionPlaneDirZ = Vector.Cross(directionInMeasurementPlane, geometry.dirZ).Direction;

			var prevAngleDegrees = Math.Atan2(
				Vector.Dot(geometry.Direction, dimensionPlaneDirZ),
				Vector.Dot(geometry.Direction, directionInMeasurementPlane));

			var newAngleDegrees = Math.Atan2(
				Vector.Dot(newDirection, dimensionPlaneDirZ),
				Vector.Dot(newDirection, directionInMeasurementPlane));

			var directionZ = geometry.dirZ;

			if (!bRetainDimensionZDir && !UIDimensionHelper.CheckClockwiseChanged(true, prevAngleDegrees, newAngleDegrees))
			{
				directionZ = -directionZ;
			}

			if (!directionZ.IsZero)
				newDirection = newDirection.RemoveComponent(directionZ);
			if (newDirection.IsZero)
				return geometry;
			return new AngleUIDimensionGeometry(geometry.basePoint, newDirection, geometry.FollowTarget, geometry.DoNegative, geometry.WrapAround, directionZ);
		}

		/// <summary>
		/// Creates a copy with only followTarget inverted.
		/// </summary>
		public static AngleUIDimensionGeometry ToggleHasRadius(AngleUIDimensionGeometry geometry)
		{
			return new AngleUIDimensionGeometry(geometry.basePoint, geometry.direction, !geometry.followTarget, geometry.DoNegative, geometry.WrapAround, geometry.dirZ);
		}

		/// <summary>
		/// The returned point lies on the circle. A plane object must have its normal perpendicular
		/// to the circle axis, and its intersection direction through the circle centre becomes the
		/// guide line. A line object checked afterwards replaces that guide line. A line parallel
		/// to the axis projects its origin onto the circle at once. Without a guide line, a point
		/// object is projected directly, and null means nothing usable was found.
		/// </summary>
		public static Point3D? TryGetProjectedBasePoint(IEvaluation eval, ICircle circle, Point3D? selectionPoint = null)
		{
			Line line = null;

			var planeObject = eval.GetHasGeometry<IHasPlaneGeometry>();
			if (planeObject != null)
			{
				var plane = planeObject.GetGeometry<IHasPlaneGeometry>();
				if (!plane.DirZ.IsPerpendicularTo(circle.DirZ))
					return null;
				line = new Line(circle.Origin, Vector.Cross(plane.DirZ, circle.DirZ).Direction);
			}

			var lineObject = LineFactory.GetLineFromObject(eval);
			if (lineObject != null)
			{
				if (lineObject.Direction.IsParallelTo(circle.DirZ))
					return circle.ProjectPoint(lineObject.Origin).Point;
				line = new Line(circle.Origin, lineObject.Direction.RemoveComponent(circle.DirZ));
			}

			if (line != null)
			{
				// The selection point is projected onto the guide line and then onto the circle.
				// Without a selection point, the point at parameter 1 on the guide line is used.
				if (selectionPoint != null)
					return circle.ProjectPoint(line.ProjectPoint(selectionPoint.Value).Point).Point;
				return circle.ProjectPoint(line.Evaluate(1.0).Point).Point;
			}

			var pointObject = PlaneFactory.GetPointFromObject(eval);
			if (pointObject != null)
				return circle.ProjectPoint(pointObject.Value).Point;

			return null;
		}

		/// <summary>
		/// Caches the vector from the base point to the target, so that every member measures
		/// against the same target.
		/// </summary>
		private sealed class Evaluation : IUIDimensionGeometryEvaluation
		{
			public Evaluation(AngleUIDimensionGeometry geometry, Point3D targetPoint)
			{
				this.geometry = geometry;
				this.targetPoint = targetPoint;
				toBase = targetPoint - geometry.basePoint;
			}

			public double Value
			{
				get
				{
					// A target on the base point has no direction, so the smallest representable
					// angle is returned instead of a degenerate value.
					if (targetPoint == geometry.basePoint)
						return Accuracy.AngleAccuracy;
					if (!geometry.dirZ.IsZero && geometry.WrapAround)
					{
						// The circle's x axis is the reference direction and its y axis is dirZ ×
						// direction, so the projection's parameter is the signed angle turned
						// about dirZ. ClampAround is applied only when doNegative is set.
						var projection = new Circle(geometry.basePoint, geometry.direction, Vector.Cross(geometry.dirZ, geometry.direction).Direction, toBase.Magnitude).ProjectPoint(targetPoint);
						var param = projection.Param;
						if (geometry.doNegative)
						{
							param = AngleHelper.ClampAround(param, 0.0);
						}
						return param;
					}

					// This gives the unsigned angle between the reference direction and the target
					// direction. For example, direction (1,0,0) and toBase (1,1,0) give
					// acos(0.7071) = π/4, and doubleValue makes that π/2.
					var angle = AngleHelper.Acos(Vector.Dot(toBase.Direction, geometry.direction));
					if (geometry.doubleValue)
						return 2.0 * angle;
					return angle;
				}
			}

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				if (geometry.followTarget)
					return new Line(targetPoint, toBase.Direction);
				return new Line(geometry.basePoint, toBase.Direction);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				var startLine = new Line(geometry.basePoint, geometry.direction);
				// The start line is mirrored across the reference line. With base (0,0,0),
				// direction +x and target (1,1,0), the foot is (1,0,0) and the offset is (0,-1,0),
				// so the mirrored target is (1,-1,0).
				if (geometry.doubleValue)
				{
					var offset = startLine.ProjectPoint(targetPoint).Point - targetPoint;
					var target = targetPoint + 2.0 * offset;
					startLine = new Line(geometry.basePoint, (target - geometry.basePoint).Direction);
				}
				// Moves the line's origin out along the start line to the target's distance from
				// the base.
				if (geometry.followTarget)
					return new Line(startLine.Evaluate(toBase.Magnitude).Point, startLine.Direction);
				return startLine;
			}

			/// <summary>
			/// Repeats the start-line construction of GetStartAnchorLine, so it equals that line's
			/// origin for any dirZ.
			/// </summary>
			public Point3D StartPoint
			{
				get
				{
					var startLine = new Line(geometry.basePoint, geometry.direction);
					if (geometry.doubleValue)
					{
						var offset = startLine.ProjectPoint(targetPoint).Point - targetPoint;
						var target = targetPoint + 2.0 * offset;
						startLine = new Line(geometry.basePoint, (target - geometry.basePoint).Direction);
					}
					if (geometry.followTarget)
						startLine = new Line(startLine.Evaluate(toBase.Magnitude).Point, startLine.Direction);
					return startLine.Origin;
				}
			}

			public Point3D? BasePoint
			{
				get { return geometry.basePoint; }
			}

			public Point3D TargePoint
			{
				get { return targetPoint; }
			}

			public IPlane GetPlane(Direction preferredDirZ)
			{
				// In full-turn mode without doNegative, the plane follows the fixed axis alone,
				// whatever the target is.
				if (!geometry.DoNegative && geometry.WrapAround)
				{
					if (!geometry.DirZ.IsZero)
					{
						return UIDimensionHelper.GetPlaneFromPointDirAndDirZ(geometry.basePoint, geometry.direction, geometry.DirZ);
					}
				}
				var dirToTargetPoint = (targetPoint - geometry.basePoint).Direction;
				// A target lying along the reference direction spans no plane, so the plane comes
				// from an axis: the fixed one if set, otherwise the caller's preference.
				if (dirToTargetPoint.IsParallelTo(geometry.direction))
				{
					if (geometry.dirZ.IsZero)
						return UIDimensionHelper.GetPlaneFromPointDirAndDirZ(geometry.basePoint, geometry.direction, preferredDirZ);
					return UIDimensionHelper.GetPlaneFromPointDirAndDirZ(geometry.basePoint, geometry.direction, geometry.dirZ);
				}
				return new Plane(geometry.basePoint, geometry.direction, dirToTargetPoint.RemoveComponent(geometry.direction));
			}

			public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
			{
				return UIDimensionHelper.GetOffsetCurveAngular(BasePoint.Value, modelSpaceOffset, targetPoint, dimensionPlane, startAnchorLine, endAnchorLine);
			}

			private readonly AngleUIDimensionGeometry geometry;
			private readonly Point3D targetPoint;

			private readonly Vector toBase;
		}

		private readonly Point3D basePoint;
		private readonly Direction direction;
		private readonly bool followTarget;
		private readonly bool doubleValue;
		private readonly bool doNegative;
		private readonly bool wrapAround;

		private readonly Direction dirZ;
	}
}
