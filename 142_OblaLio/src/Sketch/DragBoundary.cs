/*
 * Limits where a dragged point may go in the sketch plane, using zero, one or two trimmed curves
 * and an inside flag that picks the kept side. Evaluate returns a point, or a translation measured
 * from StartPoint, unchanged when it is on the kept side; otherwise it returns the projection onto
 * the nearest boundary curve. GetViolatedCurve and GetViolatedParamPoint then report which curve
 * the clamped point lies on, and GetPolyline draws that curve. The static factories build two
 * kinds of boundary: one keeps a point within a distance band around a line or circle, the other
 * keeps a line between the two tangents of a circle.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class DragBoundary
    {
        /// <summary>
        /// Picks the kept side. True keeps a point on the side of a line away from Cross(dirZ, line
        /// direction), within a circle, or between two curves; false keeps the opposite side.
        /// </summary>
        readonly bool inside;
        /// <summary>
        /// Plane normal used in the side test against a single line and compared in Equals.
        /// </summary>
        readonly Direction dirZ;
        readonly Point3D startPoint;
        /// <summary>
        /// Holds zero, one or two curves in constructor order. Evaluate has a case for each count,
        /// and GetViolatedCurve searches the curves in this order.
        /// </summary>
        readonly List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

        public DragBoundary(Point3D startPoint)
        {
            this.startPoint = startPoint;
        }

        public DragBoundary(Point3D startPoint, ITrimmedCurve curve, bool inside, Direction dirZ) : this(startPoint)
        {
            this.curves.Add(curve);
            this.inside = inside;
            this.dirZ = dirZ;
        }

        public DragBoundary(Point3D startPoint, ITrimmedCurve curve1, ITrimmedCurve curve2, bool inside, Direction dirZ) : this(startPoint)
        {
            this.curves.Add(curve1);
            this.curves.Add(curve2);
            this.inside = inside;
            this.dirZ = dirZ;
        }

        public Point3D StartPoint => this.startPoint;

        /// <summary>
        /// Returns an empty array, not null, when no curve contains the clamped point;
        /// DragBoundarySet.GetPolyline relies on that to skip this boundary. The quality value is
        /// cast straight to PolylineAccuracy.
        /// </summary>
        public Point3D[] GetPolyline(int quality, Point3D point)
        {
            ITrimmedCurve violatedCurve = this.GetViolatedCurve(point);
            if (violatedCurve != null)
            {
                return violatedCurve.GetPolyline((PolylineAccuracy)quality);
            }
            return new Point3D[0];
        }

        public Point3D[] GetPolyline(int quality, Vector translation)
        {
            return this.GetPolyline(quality, this.startPoint + translation);
        }

        /// <summary>
        /// In the one-curve case, geometry other than a line or circle is never clamped.
        /// </summary>
        public Point3D Evaluate(Point3D point)
        {
            switch (this.curves.Count)
            {
                case 0:
                    {
                        return point;
                    }
                case 1:
                    {
                        ICurveEvaluation curveEvaluation = this.curves[0].ProjectPoint(point);
                        Point3D projected = curveEvaluation.Point;
                        Vector offset = point - projected;

                        // The sign of the offset along Cross(dirZ, line direction) gives the side.
                        // Example with dirZ = Z, a line along X through the origin and inside
                        // true: the cross product is +Y, so (2,3,0) has dot 3 > 0, true XOR true
                        // is false, and the point is clamped to (2,0,0). The point (2,-3,0) is
                        // kept, as is any point exactly on the line.
                        if (curves[0].IsGeometry<ILine>())
                        {
                            if ((Vector.Dot(Vector.Cross(this.dirZ, ((ILine)curves[0].Curve).Direction), offset) > 0.0) ^ this.inside)
                            {
                                return point;
                            }

                            return projected;

                        }
                        else if (curves[0].IsGeometry<ICircle>())
                        {
                            var geom = (ICircle)curves[0].Curve;
                            // Example with radius 5 at the origin and inside true: (6,0,0) is at
                            // distance 6 > 5, the XOR gives false, and the point projects to
                            // (5,0,0); (3,0,0) is kept. The projection uses the full circle, not
                            // the trimmed curve.
                            if ((point - geom.Origin).Magnitude > geom.Radius ^ this.inside)
                                return point;

                            return geom.ProjectPoint(point).Point;
                        }
                        return point;
                    }
                case 2:
                    {
                        ICurveEvaluation firstEvaluation = this.curves[0].ProjectPoint(point);
                        ICurveEvaluation secondEvaluation = this.curves[1].ProjectPoint(point);
                        Point3D firstProjected = firstEvaluation.Point;
                        Point3D secondProjected = secondEvaluation.Point;
                        Vector firstOffset = point - firstProjected;
                        Vector secondOffset = point - secondProjected;
                        // Offsets pointing in opposite directions (negative dot) mean the point
                        // lies between the two curves. Example with lines at y = 1 and y = -1 and
                        // inside true: y = 0 gives offsets -1 and +1, the dot is negative, the XOR
                        // is false, and the point is kept. For y = 3 the offsets are 2 and 4, the
                        // dot is 8, the XOR is true, and the nearer projection at y = 1 is
                        // returned.
                        if ((Vector.Dot(firstOffset, secondOffset) < 0.0) ^ this.inside)
                        {
                            // When both distances are equal, the second curve's projection is
                            // returned.
                            if (firstOffset.Magnitude < secondOffset.Magnitude)
                            {
                                return firstProjected;
                            }
                            return secondProjected;
                        }
                        break;
                    }
            }
            return point;
        }

        /// <summary>
        /// Translations are measured from StartPoint, so the point is rebuilt, clamped and turned
        /// back into a translation.
        /// </summary>
        public Vector Evaluate(Vector translation)
        {
            return this.Evaluate(this.startPoint + translation) - this.startPoint;
        }

        public ITrimmedCurve GetViolatedCurve(Point3D point)
        {
            // Tests the clamped point, not the input, against each curve in order and returns the
            // first match, or null when no curve accepts it.
            Point3D clamped = this.Evaluate(point);
            foreach (ITrimmedCurve trimmedCurve in this.curves)
            {
                if (trimmedCurve.ContainsPoint(clamped))
                {
                    return trimmedCurve;
                }
            }
            return null;
        }

        public ITrimmedCurve GetViolatedCurve(Vector translation)
        {
            return this.GetViolatedCurve(this.startPoint + translation);
        }

        /// <summary>
        /// Runs the same search as GetViolatedCurve but also records where the clamped point
        /// projects on that curve. This gives DragBoundarySet.Evaluate a curve and a parameter to
        /// intersect with another boundary.
        /// </summary>
        public ParamPoint GetViolatedParamPoint(Vector translation)
        {
            Point3D point = this.Evaluate(this.startPoint + translation);
            foreach (ITrimmedCurve trimmedCurve in this.curves)
            {
                if (trimmedCurve.ContainsPoint(point))
                {
                    return new ParamPoint(trimmedCurve, trimmedCurve.ProjectPoint(point).Param);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a boundary that keeps a point within the given distance of the curve. Returns
        /// null for geometry other than a line or circle, and DragBoundarySet.Add ignores null.
        /// </summary>
        public static DragBoundary GetDistanceDragBoundary(Point3D start, ITrimmedCurve curve, double distance, Direction dirZ)
        {
            distance -= Double.Epsilon;
            if (curve.IsGeometry<ILine>())
            {
                ILine line = (ILine)curve.Curve;
                // The offset direction lies in the sketch plane, perpendicular to the line.
                // Example: a line along X with dirZ = Z gives Cross(X, Z) = -Y, so distance 5
                // yields lines at y = -5 and y = 5, and inside true keeps the band between them.
                Direction direction = Vector.Cross(line.Direction, dirZ).Direction;
                return new DragBoundary(start, TrimmedCurve.Create(new Line(line.Origin + direction * distance, line.Direction)), TrimmedCurve.Create(new Line(line.Origin - direction * distance, line.Direction)), true, dirZ);
            }
            else if (curve.IsGeometry<ICircle>())
            {
                ICircle circle = (ICircle)curve.Curve;
                // When the inner radius would be zero or negative, only the outer circle is kept.
                // Example: radius 2 and distance 3 give a single circle of radius 5, while radius
                // 10 and distance 3 give a ring between radii 7 and 13. Both circles use dirZ as
                // their axis.
                if (circle.Radius < distance || Accuracy.EqualDoubles(circle.Radius, distance))
                {
                    return new DragBoundary(start, TrimmedCurve.Create(new Circle(circle.Origin, dirZ, circle.Radius + distance)), true, dirZ);
                }
                return new DragBoundary(start, TrimmedCurve.Create(new Circle(circle.Origin, dirZ, circle.Radius + distance)), TrimmedCurve.Create(new Circle(circle.Origin, dirZ, circle.Radius - distance)), true, dirZ);
            }
            return null;
        }

        /// <summary>
        /// Keeps the origin of a dragged line between the two lines that are tangent to the circle
        /// and parallel to it, with translations measured from line.Origin. Returns null unless the
        /// curve is a circle and the line direction is perpendicular to the circle's axis.
        /// </summary>
        public static DragBoundary GetTangentDragBoundary(ITrimmedCurve curve, ILine line, Direction dirZ)
        {
            Direction direction = line.Direction;

            ICircle circle = curve.GetGeometry<ICircle>();
            if (circle == null)
            {
                return null;
            }
            if (!line.Direction.IsPerpendicularTo(circle.DirZ))
            {
                return null;
            }
            // Example: a circle at the origin with axis Z and radius 4, and a line along X.
            // Cross(Z, X) = +Y and Cross(X, Z) = -Y put the tangent points at (0,4,0) and
            // (0,-4,0), so the line origin is clamped to -4 <= y <= 4.
            Point3D firstTangentPoint = circle.Origin + Vector.Cross(circle.DirZ, direction).Direction * (circle.Radius - Double.Epsilon);
            Point3D secondTangentPoint = circle.Origin + Vector.Cross(direction, circle.DirZ).Direction * (circle.Radius - Double.Epsilon);
            return new DragBoundary(line.Origin, TrimmedCurve.Create(new Line(firstTangentPoint, direction)), TrimmedCurve.Create(new Line(secondTangentPoint, direction)), true, dirZ);
        }

        public override bool Equals(object obj)
        {
            DragBoundary dragBoundary = obj as DragBoundary;
            if (dragBoundary == null)
            {
                return false;
            }
            // Value equality: dirZ, side, start point and curve count must match. Then each pair
            // of curves in the same position must compare as the default GeometryComparison and
            // have equal intervals, so curve order matters; DragBoundarySet.Add uses this to drop
            // duplicates.
            if (this.dirZ != dragBoundary.dirZ || this.inside != dragBoundary.inside || this.startPoint != dragBoundary.startPoint || this.curves.Count != dragBoundary.curves.Count)
            {
                return false;
            }
            for (int i = 0; i < this.curves.Count; i++)
            {
                if (this.curves[i].CompareGeometry(dragBoundary.curves[i]) != default(GeometryComparison) || this.curves[i].Interval != dragBoundary.curves[i].Interval)
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
