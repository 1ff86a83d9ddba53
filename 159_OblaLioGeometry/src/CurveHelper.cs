/*
 * Collects curve utilities with several jobs. It finds the parameter at a given arc length by
 * Newton's method, and gives end points and length over a curve's parameter range. It picks with a
 * ray against polylines, segments, circles and triangles within a hit distance. It compares curve
 * geometry under a transform, after a quick rejection by curve type. The polyline pickers walk
 * consecutive point pairs and pass each pair to the segment routines.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
	public static class CurveHelper
	{
		/// <summary>
		/// Supplies the Newton residual for TryGetLengthParam: the target length minus the signed
		/// arc length from startParam to x[0]. Its derivative is the negated speed |r′|.
		/// </summary>
		private class ParamHelper : DefaultNewtonHelper
		{
			private readonly ICurve curve;

			private readonly double startParam;

			private readonly double length;

			public ParamHelper(ICurve curve, double startParam, double length)
			{
				this.curve = curve;
				this.startParam = startParam;
				this.length = length;
			}

			public override void Calculate(double[] x, double[] fvec, double[,] fjac)
			{
				ICurveEvaluation curveEvaluation = curve.Evaluate(x[0]);
				// Arc length is taken unsigned and given the sign of x − startParam, so a negative
				// length searches backwards from startParam.
				double signedLength = Math.Abs(curve.GetLength(new Interval(startParam, x[0]))) * Math.Sign(x[0] - startParam);
				fvec[0] = length - signedLength;
				fjac[0, 0] = -curveEvaluation.Derivative.Magnitude;
			}
		}

		/// <summary>
		/// Newton starts at startParam, and any result other than convergence is reported as
		/// failure.
		/// </summary>
		public static bool TryGetLengthParam(ICurve curve, double startParam, double length, out double lengthParam)
		{
			double[] solution = new double[]
			{
				startParam
			};
			if (Newton.Solve(new ParamHelper(curve, startParam, length), solution) != NewtonResult.NewtonConverged)
			{
				return TryGetHelper.Failed<double>(out lengthParam);
			}
			lengthParam = solution[0];
			return true;
		}

		public static Point3D StartPoint(ICurve curve)
		{
			return curve.Evaluate(curve.Parameterization.Range.Start).Point;
		}

		public static Point3D EndPoint(ICurve curve)
		{
			return curve.Evaluate(curve.Parameterization.Range.End).Point;
		}

		public static double Length(ICurve curve)
		{
			return curve.GetLength(curve.Parameterization.Range);
		}

		public static bool IsUnknownCurve(ICurve curve)
		{
			return curve is StubCurve;
		}

		/// <summary>
		/// A curve is unknown when its geometry is a StubCurve; a null trimmed curve is not
		/// unknown.
		/// </summary>
		public static bool IsUnknownCurve(ITrimmedCurve curve)
		{
			return curve != null && curve.Curve is StubCurve;
		}

		/// <summary>
		/// Finds the polyline segment nearest to the line and returns its closest point. Distance
		/// ties keep the earlier segment. Fewer than two points gives false, with hitPoint at the
		/// origin.
		/// </summary>
		public static bool SelectClosestSegmentFromPolyline(IEnumerable<Point3D> polyline, ILine line, out Point3D hitPoint)
		{
			Direction direction = line.Direction;
			Point3D origin = line.Origin;
			Point3D previous = Point3D.Origin;
			bool isFirst = true;
			List<double> distances = new List<double>();
			List<Point3D> closestPoints = new List<Point3D>();
			foreach (Point3D current in polyline)
			{
				if (!isFirst)
				{
					Point3D closestPoint;
					double distance;
					CurveHelper.LineToLineSegmentDistance(origin, direction, previous, current, out closestPoint, out distance);
					distances.Add(distance);
					closestPoints.Add(closestPoint);
				}
				else
				{
					isFirst = false;
				}
				previous = current;
			}
			double minDistance = double.MaxValue;
			int closestIndex = -1;
			for (int i = 0; i < distances.Count; i++)
			{
				if (distances[i] < minDistance)
				{
					minDistance = distances[i];
					closestIndex = i;
				}
			}
			if (closestIndex > -1)
			{
				hitPoint = closestPoints[closestIndex];
				return true;
			}
			hitPoint = Point3D.Origin;
			return false;
		}

		/// <summary>
		/// normalX..normalZ form dir × the common perpendicular: the normal of the plane through the line
		/// that contains the common perpendicular. startOffset and endOffset are the endpoints' signed offsets
		/// from that plane.
		/// </summary>
		public static void LineToLineSegmentDistance(Point3D origin, Direction dir, Point3D segStart, Point3D segEnd, out Point3D pt, out double dist)
		{
			Vector v = segEnd - segStart;
			Direction direction = Vector.Cross(v, dir).Direction;
			// A segment parallel to the line has no common perpendicular, so any perpendicular to
			// dir is used.
			if (direction.IsZero)
			{
				direction = dir.ArbitraryPerpendicular;
			}
			double normalX = dir.Y * direction.Z - dir.Z * direction.Y;
			double normalY = dir.Z * direction.X - dir.X * direction.Z;
			double normalZ = dir.X * direction.Y - dir.Y * direction.X;
			double startOffset = (segStart.X - origin.X) * normalX + (segStart.Y - origin.Y) * normalY + (segStart.Z - origin.Z) * normalZ;
			double endOffset = (segEnd.X - origin.X) * normalX + (segEnd.Y - origin.Y) * normalY + (segEnd.Z - origin.Z) * normalZ;
			// When the endpoints lie on opposite sides, the crossing point is interpolated
			// linearly, and its distance to the line is the result. startOffset −1 and endOffset 3
			// give segEnd − 0.75·v, a quarter of the way from segStart.
			if (startOffset * endOffset < 0.0)
			{
				pt = segEnd + endOffset / (startOffset - endOffset) * v;
				v = Line.ProjectPoint(origin, dir, pt) - pt;
				dist = v.Magnitude;
				return;
			}
			// Otherwise the endpoint nearer to the line is returned, and ties go to segEnd.
			v = segStart - Line.ProjectPoint(origin, dir, segStart);
			double magnitudeSquared = v.MagnitudeSquared;
			v = segEnd - Line.ProjectPoint(origin, dir, segEnd);
			double magnitudeSquared2 = v.MagnitudeSquared;
			dist = Math.Sqrt(Math.Min(magnitudeSquared, magnitudeSquared2));
			if (magnitudeSquared < magnitudeSquared2)
			{
				pt = segStart;
				return;
			}
			pt = segEnd;
		}

		/// <summary>
		/// Intersects the ray with the circle's plane and accepts any point within radius +
		/// hitDistance of the centre. The whole disc therefore counts, not just the rim.
		/// </summary>
		public static bool SelectCircleInclusive(Point3D center, double radius, IPlane circlePlane, ILine ray, double hitDistance, out Point3D hitPoint)
		{
			hitPoint = Point3D.Origin;
			if (!circlePlane.TryGetPointInPlane(ray, out hitPoint))
			{
				return false;
			}
			double hitRadius = radius + hitDistance;
			return (hitPoint - center).Magnitude < hitRadius;
		}

        public static bool SelectTriangleInclusive(Point3D[] triangle, ILine line, double hitDistance, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            // Plane.Create gives null for three points that form no plane, which counts as a miss.
            var plane = Plane.Create(triangle[0], triangle[1], triangle[2]);
            if (plane == null)
                return false;

            if (!plane.TryGetPointInPlane(line, out hitPoint))
                return false;

            return SelectTriangleInclusive(hitPoint, triangle, hitDistance, plane);
        }

        public static bool SelectTriangleInclusive(Point3D testPoint, Point3D[] triangle, double hitDistance, IPlane plane)
        {
            if (plane == null)
                return false;

            // Each edge vector crossed with the plane normal gives an in-plane edge normal. The
            // dot products below are the signed distances of testPoint from the three edge lines.
            Direction v1Dir = Vector.Cross(triangle[0] - triangle[1], plane.DirZ).Direction;
            Direction v2Dir = Vector.Cross(triangle[1] - triangle[2], plane.DirZ).Direction;

            Direction v3Dir = Vector.Cross(triangle[2] - triangle[0], plane.DirZ).Direction;

            double distp1 = Vector.Dot(v1Dir, triangle[0] - testPoint);
            double distp2 = Vector.Dot(v2Dir, triangle[1] - testPoint);
            double distp3 = Vector.Dot(v3Dir, triangle[2] - testPoint);

            // The winding relative to DirZ decides the sign of the distances inside. For (0,0,0),
            // (1,0,0), (0,1,0) with DirZ +z, the result is positive and inside points give
            // negative distances. A point passes if no distance exceeds hitDistance, so a band
            // hitDistance wide outside each edge also hits.
            bool positiveTriangle = Vector.Tripple(triangle[0] - triangle[1], triangle[1] - triangle[2], plane.DirZ) > 0;
            
            if (positiveTriangle && distp1 < hitDistance && distp2 < hitDistance && distp3 < hitDistance)
                return true;
            
            if(!positiveTriangle && distp1 > -hitDistance && distp2 > -hitDistance && distp3 > -hitDistance)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the first segment within hitDistance, in polyline order, not the nearest one.
        /// </summary>
        public static bool SelectPolyline(IEnumerable<Point3D> polyline, ILine line, double hitDistance, out Point3D hitPoint)
		{
			Direction direction = line.Direction;
			Point3D origin = line.Origin;
			Point3D previous = Point3D.Origin;
			bool isFirst = true;
			foreach (Point3D current in polyline)
			{
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					if (CurveHelper.SelectSegment(origin, direction, hitDistance, previous, current, out hitPoint))
					{
						return true;
					}
				}
				previous = current;
			}
			hitPoint = Point3D.Origin;
			return false;
		}

		/// <summary>
		/// direction is the common perpendicular of the segment's line and the ray. lineGap is the gap
		/// between those two lines.
		/// </summary>
		public static bool SelectSegment(Point3D origin, Direction dir, double hitDistance, Point3D segStart, Point3D segEnd, out Point3D hitPoint)
		{
			Vector v = segEnd - segStart;
			Direction direction = Vector.Cross(v, dir).Direction;
			if (direction.IsZero)
			{
				// For a zero-length segment, hitPoint is the foot of the perpendicular on the ray,
				// and the test is its distance to the point.
				if (segEnd == segStart)
				{
					Vector v2 = segStart - origin;
					hitPoint = origin + Vector.Dot(v2, dir) * dir;
					return (hitPoint - segStart).Magnitude < hitDistance;
				}
				direction = dir.ArbitraryPerpendicular;
			}
			double lineGap = (segStart.X - origin.X) * direction.X + (segStart.Y - origin.Y) * direction.Y + (segStart.Z - origin.Z) * direction.Z;
			// Lines further apart than hitDistance can't be hit anywhere on the segment.
			if (Math.Abs(lineGap) < hitDistance)
			{
				double x = dir.X;
				double y = dir.Y;
				double z = dir.Z;
				double x2 = direction.X;
				double y2 = direction.Y;
				double z2 = direction.Z;
				// startOffset and endOffset are the endpoints' signed offsets from the plane holding dir and
				// the common perpendicular. An endpoint within hitDistance of it counts as a hit
				// on that endpoint.
				double normalX = y * z2 - z * y2;
				double normalY = z * x2 - x * z2;
				double normalZ = x * y2 - y * x2;
				double startOffset = (segStart.X - origin.X) * normalX + (segStart.Y - origin.Y) * normalY + (segStart.Z - origin.Z) * normalZ;
				double endOffset = (segEnd.X - origin.X) * normalX + (segEnd.Y - origin.Y) * normalY + (segEnd.Z - origin.Z) * normalZ;
				// segStart is tested before segEnd, so when both are close, segStart wins.
				if (Math.Abs(startOffset) < hitDistance)
				{
					hitPoint = segStart;
					return true;
				}
				if (Math.Abs(endOffset) < hitDistance)
				{
					hitPoint = segEnd;
					return true;
				}
				// Otherwise the segment must cross the plane, and the crossing point on the
				// segment is interpolated as in LineToLineSegmentDistance.
				if (startOffset * endOffset < 0.0)
				{
					hitPoint = segEnd + endOffset / (startOffset - endOffset) * v;
					return true;
				}
			}
			hitPoint = Point3D.Origin;
			return false;
		}

		/// <summary>
		/// Returns true only when the two curves surely differ in geometry type. The same
		/// reference, including two nulls, is never rejected, but one null is. A first curve of
		/// none of the six listed types gives false.
		/// </summary>
		public static bool CompareCurveGeometryQuickRejectType(IHasCurve hasCurve1, IHasCurve hasCurve2)
		{
			if (hasCurve1 == hasCurve2)
			{
				return false;
			}
			if (hasCurve1 == null || hasCurve2 == null)
			{
				return true;
			}
			if (hasCurve1.IsGeometry<ILine>())
			{
				return !hasCurve2.IsGeometry<ILine>();
			}
			if (hasCurve1.IsGeometry<ICircle>())
			{
				return !hasCurve2.IsGeometry<ICircle>();
			}
			if (hasCurve1.IsGeometry<IEllipse>())
			{
				return !hasCurve2.IsGeometry<IEllipse>();
			}
			if (hasCurve1.IsGeometry<IPointCurve>())
			{
				return !hasCurve2.IsGeometry<IPointCurve>();
			}
			if (hasCurve1.IsGeometry<ISpline>())
			{
				return !hasCurve2.IsGeometry<ISpline>();
			}
			return hasCurve1.IsGeometry<IPolygon>() && !hasCurve2.IsGeometry<IPolygon>();
		}

		public static GeometryComparison CompareCurveGeometry(IHasCurve hasCurve1, Matrix trans1to2, IHasCurve hasCurve2)
		{
			// With no transform the curves are compared directly, skipping the type check.
			if (trans1to2.IsIdentity)
			{
				return hasCurve1.CompareGeometry(hasCurve2);
			}
			if (CurveHelper.CompareCurveGeometryQuickRejectType(hasCurve1, hasCurve2))
			{
				return GeometryComparison.DifferentType;
			}
			// Curve 1 is moved into curve 2's frame. When only curve 2 is a bare ICurve, it is
			// moved back by the inverse transform and compared against curve 1.
			if (hasCurve1 is ICurve)
			{
				return hasCurve1.Curve.CreateTransformedCopy(trans1to2).CompareGeometry(hasCurve2);
			}
			if (hasCurve2 is ICurve)
			{
				return hasCurve2.Curve.CreateTransformedCopy(trans1to2.Inverse).CompareGeometry(hasCurve1);
			}
			return hasCurve1.Curve.CreateTransformedCopy(trans1to2).CompareGeometry(hasCurve2);
		}
	}
}
