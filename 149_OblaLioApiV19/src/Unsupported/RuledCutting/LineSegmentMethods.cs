/*
 * Extensions that give a line segment's direction, length, bounds, its two endpoints as a sequence
 * and its midpoint, each computed from Start and End.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
	internal static class LineSegmentMethods
	{
		public static Direction GetDirection(this LineSegment segment)
		{
			return (segment.End - segment.Start).Direction;
		}

		public static double GetLength(this LineSegment segment)
		{
			return (segment.End - segment.Start).Magnitude;
		}

		public static Bounds<Point> Bounds(this LineSegment segment)
		{
			return new Bounds<Point>(segment.Start, segment.End);
		}

		public static IEnumerable<Point> Points(this LineSegment segment)
		{
			yield return segment.Start;
			yield return segment.End;
		}

		public static Point GetMidPoint(this LineSegment segment)
		{
			Direction dir = GetDirection(segment);
			// Steps half the length along the direction: Start (0,0,0) to End (4,0,0) gives
			// (2,0,0).
			return segment.Start + dir * GetLength(segment) * 0.5;
		}
	}
}
