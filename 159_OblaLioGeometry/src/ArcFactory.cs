/*
 * Builds trimmed arcs, straight segments and full circles from points, tangents and a plane
 * normal. The three-point and tangent builders fall back to a LineSegment when the input is
 * collinear, and return null when no curve can be formed. CreateSweepArc first calls
 * GetArcParameters, which projects the second point onto the circle set by the first. It then
 * calls CreateCircle or CreateArc depending on whether that projected end meets the start.
 */
using System;

namespace OblaLio.Geometry
{
	public static class ArcFactory
	{
		public static ITrimmedCurve CreateThreePointArc(Point3D start, Point3D end, Point3D mid)
		{
			Direction toMid = (mid - start).Direction;
			Direction toEnd = (end - start).Direction;
			Direction normal = Direction.Zero;
			double angle;
			// An angle within twice the angular tolerance of 0 or π means the three points are
			// collinear, so normal stays zero and the straight-line branch is taken.
			if (Vector.TryGetAngleBetween(toMid, toEnd, out angle) && Math.Min(Math.Abs(angle), Math.PI - Math.Abs(angle)) > 2.0 * Accuracy.AngleAccuracy)
			{
				normal = Direction.Cross(toMid, toEnd);
			}
			if (normal.IsZero)
			{
				// For collinear points the result is a segment if the ends differ, and null if
				// start and end coincide.
				if (start != end)
				{
					return new LineSegment(start, end);
				}
				return null;
			}
			else
			{
				// direction4 is perpendicular to the chord start–end within the arc plane, and
				// direction5 is perpendicular to the chord end–mid. The centre lies on the
				// perpendicular bisector of start–end, along direction4.
				Direction direction4 = Direction.Cross(normal, toEnd);
				Direction direction5 = Direction.Cross(normal, (mid - end).Direction);
				if (direction4.IsParallelTo(direction5))
				{
					return null;
				}
				// direction6 comes out parallel to mid–end, so offset below picks the point on
				// that bisector that is equidistant from end and mid. For start (0,0,0), mid
				// (1,1,0) and end (2,0,0), the centre is (1,0,0).
				Direction direction6 = Direction.Cross(Direction.Cross(direction4, direction5), direction5);
				Point3D midPoint = Point3D.GetMidPoint(start, end);
				double offset = 0.5 * Vector.Dot(mid - start, direction6) / Vector.Dot(direction6, direction4);
				return new Arc(midPoint + offset * direction4, start, end, normal);
			}
		}

		/// <summary>
		/// Builds an arc from startPoint, tangent to tangentDir there, ending at endPoint. The
		/// centre lies along the chord's part perpendicular to the tangent, at distance
		/// |chord|²/(2|perp|). A tangent along x from the origin to (1,1,0) gives radius 1 and
		/// centre (0,1,0).
		/// </summary>
		public static ITrimmedCurve CreateTangentArc(Direction tangentDir, Point3D startPoint, Point3D endPoint)
		{
			// Coincident points give null rather than a zero-length segment.
			if (startPoint == endPoint)
			{
				return null;
			}
			Vector chord = endPoint - startPoint;
			Vector perpendicular = chord.RemoveComponent(tangentDir);
			// A chord along the tangent has no perpendicular part, so the radius would be
			// infinite; a straight segment is returned instead.
			if (tangentDir.IsParallelTo(chord.Direction) || perpendicular.Direction.IsZero)
			{
				return new LineSegment(startPoint, endPoint);
			}
			Point3D center = startPoint + chord.MagnitudeSquared / (2.0 * perpendicular.Magnitude) * perpendicular.Direction;
			// tangentDir × chord sets the arc's normal, which fixes which way round the arc runs
			// from startPoint.
			Vector normal = Vector.Cross(tangentDir, chord);
			return new Arc(center, startPoint, endPoint, normal.Direction);
		}

		/// <summary>
		/// vx is the radius vector from the centre to p1. endPoint is the point at that same radius
		/// on the ray from the centre through p2, so p2 only sets the end angle.
		/// </summary>
		public static void GetArcParameters(Point3D centerPoint, Point3D p1, Point3D p2, Direction dirZ, out Vector vx, out Point3D endPoint)
		{
            vx = p1 - centerPoint;
			Vector vector = p2 - centerPoint;
			Vector v = vx.Magnitude * vector.Direction;
			endPoint = centerPoint + v;
		}

		public static ITrimmedCurve CreateCircle(Point3D centerPoint, Vector vx, Direction dirZ)
		{
			// DirY is dirZ × DirX, giving a frame in the plane normal to dirZ with radius |vx|.
			Circle circle = new Circle(centerPoint, vx.Direction, Direction.Cross(dirZ, vx.Direction), vx.Magnitude);
			ITrimmedCurve result = TrimmedCurve.Create(circle);
			return result;
		}

		public static ITrimmedCurve CreateArc(Point3D centerPoint, Point3D startPoint, Point3D endPoint, Direction dirZ, bool CCW)
		{
			// When CCW is set, start and end are swapped before the arc is built, so the same
			// normal gives the opposite sweep.
			if (CCW)
			{
				return new Arc(centerPoint, endPoint, startPoint, dirZ);
			}
			return new Arc(centerPoint, startPoint, endPoint, dirZ);

		}

		public static ITrimmedCurve CreateSweepArc(Point3D centerPoint, Point3D p1, Point3D p2, bool CCW, Direction dirZ)
		{
            Vector vx;
			Point3D endPoint;
			GetArcParameters(centerPoint, p1, p2, dirZ, out vx, out endPoint);
			// If p2 lies on the same ray as p1, the end coincides with the start, and a full
			// circle is returned instead of a zero-length arc.
			if (p1 == endPoint)
			{
				return CreateCircle(centerPoint, vx, dirZ);
			}
			return CreateArc(centerPoint, p1, endPoint, dirZ, CCW);
		}
	}
}
