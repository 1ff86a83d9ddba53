/*
 * Constructs circles in the plane with normal dirZ from one of four inputs: two points and a
 * radius, two points and an angle, a point and a tangent, or three points. Each builder returns
 * null, or a pair of nulls, when the input admits no circle. The case of a tangent through two
 * points reuses ArcFactory.CreateTangentArc and copies its circle frame.
 */
using System;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
	public static class CircleFactory
	{
		/// <summary>
		/// Of the two circles of the given radius through start and end, returns the one whose
		/// nearest point to testPoint is closer.
		/// </summary>
		public static ICircle CreateTwoPointRadiusCircle(Point3D start, Point3D end, double radius, Point3D testPoint, Direction dirZ)
		{
			Vector v = end - start;
			Point3D midPoint = start + 0.5 * v;
			double centerOffset;
			try
			{
				// This is the distance from the chord midpoint to each centre. A radius under half
				// the chord gives NaN and so null. A chord of 2 with radius √2 gives offset 1.
				centerOffset = Math.Sqrt(radius * radius - v.MagnitudeSquared / 4.0);
				if (double.IsNaN(centerOffset))
				{
					return null;
				}
			}
			catch (ArithmeticException)
			{
				return null;
			}
			Direction direction = Vector.Cross(v, dirZ).Direction;
			ICircle circle = new Circle(midPoint + centerOffset * direction, dirZ, radius);
			ICircle circle2 = new Circle(midPoint - centerOffset * direction, dirZ, radius);
			Point3D closestOnFirst = circle.ProjectPoint(testPoint).Point;
			double firstDistanceSquared = (closestOnFirst - testPoint).MagnitudeSquared;
			Point3D closestOnSecond = circle2.ProjectPoint(testPoint).Point;
			double secondDistanceSquared = (closestOnSecond - testPoint).MagnitudeSquared;
			// circle wins ties, and wins unless circle2 is closer by at least the squared length
			// tolerance.
			if (firstDistanceSquared - secondDistanceSquared < Accuracy.LengthAccuracySquared)
			{
				return circle;
			}
			return circle2;
		}

		/// <summary>
		/// Returns two circles through start and end, one on each side of the chord; an angle of 0
		/// or 2π gives nulls.
		/// </summary>
		public static Pair<ICircle, ICircle> CreateTwoPointAngleCircle(Point3D start, Point3D end, double angle, Direction dirZ)
		{
			if (Accuracy.AngleIsZero(angle) || Accuracy.EqualAngles(angle, 2.0 * Math.PI))
			{
				return new Pair<ICircle, ICircle>(null, null);
			}
			Vector v = end - start;
			Point3D point3D = start + 0.5 * v;
			// The centre offset is chord/(2·tan(angle/2)), and the radius reaches start. A chord
			// of 2 with angle π/2 gives offset 1 and radius √2.
			double d = 2.0 * Math.Tan(angle / 2.0);
			if (Accuracy.EqualDoubles(d, 0.0))
			{
				return new Pair<ICircle, ICircle>(null, null);
			}
			double d2;
			double d3;
			try
			{
				d2 = v.Magnitude / d;
				d3 = Math.Sqrt(d2 * d2 + v.MagnitudeSquared / 4.0);
				if (double.IsNaN(d2))
				{
					return new Pair<ICircle, ICircle>(null, null);
				}
			}
			catch (ArithmeticException)
			{
				return new Pair<ICircle, ICircle>(null, null);
			}
			Direction direction = Vector.Cross(v, dirZ).Direction;
			ICircle first = new Circle(point3D + d2 * direction, dirZ, d3);
			ICircle second = new Circle(point3D - d2 * direction, dirZ, d3);
			return new Pair<ICircle, ICircle>(first, second);
		}

		public static ICircle CreateTangentCircle(Point3D start, double radius, Direction startDir, Direction dirZ)
		{
			// DirX points from the centre to start, and DirY is startDir. By CircleEvaluation's
			// formulas, parameter 0 then gives start with tangent startDir.
			Direction direction = Vector.Cross(startDir, dirZ).Direction;
			return new Circle(start - radius * direction, direction, startDir, radius);
		}

		public static ICircle CreateTangentCircle(Point3D start, Point3D end, Direction startDir)
		{
			ITrimmedCurve trimmedCurve = ArcFactory.CreateTangentArc(startDir, start, end);
			if (trimmedCurve == null)
			{
				return null;
			}
			// CreateTangentArc yields a LineSegment when end lies along startDir. That is not an
			// ICircle, so null is returned.
			ICircle circle = trimmedCurve.Curve as ICircle;
			if (circle == null)
			{
				return null;
			}
			return new Circle(circle.Origin, circle.DirX, circle.DirY, circle.Radius);
		}

		public static ICircle CreateCircle(Point3D point1, Point3D point2, Point3D point3)
		{
			Direction direction = (point3 - point2).Direction;
			Direction direction2 = (point2 - point1).Direction;
			// Both chords must have length and must not be parallel; otherwise null is returned.
			if (direction.IsZero || direction2.IsZero)
			{
				return null;
			}
			Direction direction3 = Direction.Cross(direction2, direction);
			if (direction3.IsZero)
			{
				return null;
			}
			// This uses the same centre construction as ArcFactory.CreateThreePointArc. The centre
			// sits on the bisector of point1–point2, offset so it is equidistant from point2 and
			// point3.
			Direction direction4 = Direction.Cross(direction3, direction2);
			Direction direction5 = Direction.Cross(direction3, direction);
			if (direction4.IsParallelTo(direction5))
			{
				return null;
			}
			Direction direction6 = Direction.Cross(Direction.Cross(direction4, direction5), direction5);
			Point3D midPoint = Point3D.GetMidPoint(point1, point2);
			double offset = 0.5 * Vector.Dot(point3 - point1, direction6) / Vector.Dot(direction6, direction4);
			Point3D center = midPoint + offset * direction4;
			double radius = (point1 - center).Magnitude;
			Direction dirX = (point1 - center).Direction;
			Direction dirY = Direction.Cross(direction3, dirX);
			// DirX points at point1. DirY is flipped if needed so the sine of point2's parameter
			// is not negative.
			if (Vector.Dot(point2 - center, dirY) < 0.0)
			{
				dirY = -dirY;
			}
			return new Circle(center, dirX, dirY, radius);
		}
	}
}
