/*
 * Builds a fillet of a given radius between two curves in a plane; each curve comes with a picked
 * point that selects which of the possible fillets is wanted. Fillet tries three strategies in
 * order: a closed form for two lines, candidates from ApolloniusHelper trimmed against both
 * curves, and a Newton solve through Fillet2DByRadiusHelper. It returns the first result that
 * meets the circle requirement. The parallel-line case reuses TwoCurveFillet.Fillet and then
 * checks the radius that method found.
 */
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public static partial class TwoCurveRadiusFillet
    {
        /// <summary>
        /// A strategy that succeeds but yields a non-circle while desireCircleFillet is set does
        /// not end the search; the next strategy runs, and its out value replaces the rejected one.
        /// </summary>
        public static bool Fillet(IPlane plane, ITrimmedCurveEvaluation point1eval, ITrimmedCurveEvaluation point2eval, double radius, bool desireCircleFillet, out ITrimmedCurve fillet)
        {
            // A zero radius fails before any strategy runs.
            if (Accuracy.LengthIsZero(radius))
                return TryGetHelper.Failed(out fillet);

            if (LineLineFillet(plane, point1eval, point2eval, radius, out fillet) && (desireCircleFillet == false || (fillet.Curve is ICircle)))
                return true;

            if (ApolloniusFillet(plane, point1eval, point2eval, radius, out fillet) && (desireCircleFillet == false || (fillet.Curve is ICircle)))
                return true;


            if (NumericFillet(plane, point1eval, point2eval, radius, out fillet) && (desireCircleFillet == false || (fillet.Curve is ICircle)))
                return true;

            return TryGetHelper.Failed(out fillet);
        }

        /// <summary>
        /// Among the Apollonius candidates, picks the one whose touch points on the two curves are
        /// closest, by summed distance, to the picked points. Line candidates become segments and
        /// circle candidates become arcs.
        /// </summary>
        private static bool ApolloniusFillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, double radius, out ITrimmedCurve fillet)
        {

            List<ICurve> curves = new List<ICurve>();
            // Candidates for the four index values are pooled together; any candidate that is
            // neither a line nor a circle is skipped below.
            for (int i = 0; i < 4; i++)
                curves.AddRange(ApolloniusHelper.Apollonius(plane, i, curve1point.Curve, curve2point.Curve, radius));

            ITrimmedCurve filletBest = null;
            var minLength = double.PositiveInfinity;

            ITrimmedCurve trMatch1 = TrimmedCurve.Create(curve1point.Curve);
            ITrimmedCurve trMatch2 = TrimmedCurve.Create(curve2point.Curve);

            foreach (ICurve curve in curves)
            {
                ITrimmedCurve trCurve = TrimmedCurve.Create(curve);
                ICircle circle = curve as ICircle;

                var length1 = 0.0;
                Point3D point1;
                // When no intersection is found, a circle can still touch the curve. The curve
                // point nearest the circle's center is accepted if the circle contains it, and its
                // distance from the picked point is used as length1.
                if (FilletHelper.TryGetBestIntersection(trCurve, trMatch1, curve1point.Point, new Interval(double.NegativeInfinity, double.PositiveInfinity), out length1, out point1) == false)
                {
                    if (circle == null) continue;
                    point1 = trMatch1.ProjectPoint(circle.Origin).Point;
                    if (circle.ContainsPoint(point1) == false) continue;
                    length1 = (point1 - curve1point.Point).Magnitude;
                }
                var length2 = 0.0;
                Point3D point2;
                if (FilletHelper.TryGetBestIntersection(trCurve, trMatch2, curve2point.Point, new Interval(double.NegativeInfinity, double.PositiveInfinity), out length2, out point2) == false)
                {
                    if (circle == null) continue;
                    point2 = trMatch2.ProjectPoint(circle.Origin).Point;
                    if (circle.ContainsPoint(point2) == false) continue;
                    length2 = (point2 - curve2point.Point).Magnitude;
                }

                var sumLength = length1 + length2;
                // A candidate replaces the current best only if its summed length is smaller by
                // more than the length tolerance. A candidate whose two touch points coincide is
                // skipped.
                if (!Accuracy.LengthIsNegative(sumLength - minLength) || point1 == point2) continue;
                if (curve is ILine)
                {
                    filletBest = new LineSegment(point1, point2);
                }
                else if (circle == null)
                {
                    continue;
                }
                else
                {
                    // The arc is first built about plane.DirZ. If its span exceeds π beyond
                    // tolerance, it is rebuilt about −DirZ, so the shorter arc between the touch
                    // points is kept.
                    filletBest = new Arc(circle.Origin, point1, point2, plane.DirZ);
                    if (Accuracy.AngleIsPositive(filletBest.Interval.Span - System.Math.PI))
                        filletBest = new Arc(circle.Origin, point1, point2, -plane.DirZ);
                }
                // minLength changes only after filletBest was set, because the non-line,
                // non-circle branch continues before this line.
                minLength = sumLength;
            }
            if (filletBest != null)
            {
                fillet = filletBest;
                return true;
            }
            return TryGetHelper.Failed(out fillet);
        }

        /// <summary>
        /// The arc need not touch the picked points. They only choose which of the four corners
        /// between the lines holds the fillet, through the orientation of the center directions.
        /// </summary>
        private static bool LineLineFillet(IPlane plane, ITrimmedCurveEvaluation line1point, ITrimmedCurveEvaluation line2point, double radius, out ITrimmedCurve fillet)
        {
            var line1 = line1point.Curve as ILine;
            var line2 = line2point.Curve as ILine;

            if (line1 == null || line2 == null)
                return TryGetHelper.Failed(out fillet);

            var diff = (line1point.Point - line2point.Point);
            var line1Dir = line1.Direction;
            var line2Dir = line2.Direction;
            // After the flips below, center1Dir points from line1 toward line2point's side and
            // center2Dir points from line2 toward line1point's side.
            var center1Dir = Vector.Cross(plane.DirZ, line1Dir).Direction;
            var center2Dir = Vector.Cross(plane.DirZ, line2Dir).Direction;
            if (Vector.Dot(diff, center1Dir) > 0)
                center1Dir = -center1Dir;
            if (Vector.Dot(diff, center2Dir) < 0)
                center2Dir = -center2Dir;

            if (line1Dir.IsParallelTo(line2Dir))
            {
                // Parallel lines admit a fillet only when their gap along center1Dir equals
                // 2·radius. The half-circle then comes from TwoCurveFillet, and its radius is
                // checked against the requested one.
                var distance = Vector.Dot(line2.Origin - line1.Origin, center1Dir);
                if (Accuracy.LengthIsZero(distance) || !Accuracy.EqualLengths(distance, radius * 2))
                    return TryGetHelper.Failed(out fillet);
                if (!TwoCurveFillet.Fillet(plane, line1point, line2point, out fillet))
                    return TryGetHelper.Failed(out fillet);
                return Accuracy.EqualLengths(((ICircle)fillet.Curve).Radius, radius) || TryGetHelper.Failed(out fillet);
            }

            var angle = AngleHelper.GetAngle(center1Dir, center2Dir);
            if (angle < 0)
                angle += System.Math.PI;


            // crossPoint lies on line1 offset by the radius, and d moves along that offset line
            // until it meets line2's offset line. Example: line1 through (0,0) along (1,0), line2
            // through (2,0) along (0,1), center1Dir (0,1), center2Dir (−1,0), radius 1: crossPoint
            // (0,1), d = ((1,0)−(0,1))·(−1,0) / −1 = 1, center (1,1).
            var crossPoint = line1.Origin + radius * center1Dir;
            var d = Vector.Dot((line2.Origin + radius * center2Dir) - crossPoint, center2Dir) / Vector.Dot(center2Dir, line1.Direction);
            var fCenter = crossPoint + d * line1.Direction;
            var fAxis = line1.Direction;
            if (Vector.Dot(fAxis, center2Dir) > 0)
                fAxis = -fAxis;

            // The frame's first axis points from the center toward line1; the second lies along
            // line1, flipped away from center2Dir. The interval spans the angle between the two
            // center directions.
            var fCirc = new Circle(fCenter, -center1Dir, fAxis, radius);
            fillet = new TrimmedCurve(fCirc, new Interval(0, angle));
            return true;
        }

        /// <summary>
        /// Solves for both curve parameters and the center UV so that both curves, offset by the
        /// radius toward the picked points' sides, meet at one center.
        /// </summary>
        private static bool NumericFillet(IPlane plane, ITrimmedCurveEvaluation point1eval, ITrimmedCurveEvaluation point2eval, double radius, out ITrimmedCurve fillet)
        {
            var point1 = point1eval.Point;
            var point2 = point2eval.Point;
            var curve1 = point1eval.Curve;
            var curve2 = point2eval.Curve;

            // Each sign is +1 when the other picked point lies on the DirZ × tangent side of the
            // curve and −1 otherwise; it chooses the side each offset goes to.
            var sign1 = (Vector.Dot(Vector.Cross(plane.DirZ, point1eval.Tangent), (point2 - point1)) > 0.0) ? 1 : -1;
            var sign2 = (Vector.Dot(Vector.Cross(plane.DirZ, point2eval.Tangent), (point1 - point2)) > 0.0) ? 1 : -1;
            var midPoint = Point3D.GetMidPoint(point1, point2);

            // Initial guess: the picked parameters, and the UV of the midpoint between the picked
            // points as the center.
            var x = new[] { point1eval.Param, point2eval.Param, plane.ProjectPoint(midPoint).Param.U, plane.ProjectPoint(midPoint).Param.V };

            if (Newton.Solve(new Fillet2DByRadiusHelper(curve1, sign1, curve2, sign2, radius, plane), x) != NewtonResult.NewtonConverged)
                return TryGetHelper.Failed(out fillet);

            point1 = curve1.Evaluate(x[0]).Point;
            point2 = curve2.Evaluate(x[1]).Point;
            // The first frame axis points toward the solved point on curve1 and the second is
            // turned toward the point on curve2. The interval ends at curve2's point, so the arc
            // spans from one touch point to the other.
            var center = plane.Evaluate(new ParamUV(x[2], x[3])).Point;
            var dirX = (point1 - center).Direction;
            var dirY = Vector.Cross(plane.DirZ, dirX).Direction;
            if (Vector.Dot(point2 - center, dirY) < 0)
                dirY = -dirY;
            var circle = new Circle(center, dirX, dirY, radius);
            fillet = new TrimmedCurve(circle, new Interval(0, circle.ProjectPoint(point2).Param));
            return true;
        }

        private partial class Fillet2DByRadiusHelper : DefaultNewtonHelper
        {
            private readonly ICurve curve1;
            private readonly ICurve curve2;
            private readonly int sign1;
            private readonly int sign2;
            private readonly double radius;
            private readonly IPlane plane;
            private double speed1;
            private double speed2;

            public Fillet2DByRadiusHelper(ICurve curve1, int sign1, ICurve curve2, int sign2, double radius, IPlane plane)
            {
                this.curve1 = curve1;
                this.sign1 = sign1;
                this.curve2 = curve2;
                this.sign2 = sign2;
                this.radius = radius;
                this.plane = plane;
            }


            /// <summary>
            /// Four residuals in four unknowns: x[0] and x[1] are the curve parameters, and x[2]
            /// and x[3] are the center UV. Rows 0–1 compare curve1's offset point with the center
            /// and rows 2–3 do the same for curve2. Each pair depends only on its own parameter and
            /// the center, so the Jacobian has a block pattern.
            /// </summary>
            public override void Calculate(double[] x, double[] fvec, double[,] fjac)
            {
                var eval1 = curve1.Evaluate(x[0]);
                var eval2 = curve2.Evaluate(x[1]);
                var centerPoint1 = eval1.Point + radius * sign1 * Direction.Cross(plane.DirZ, eval1.Tangent);
                var centerPoint2 = eval2.Point + radius * sign2 * Direction.Cross(plane.DirZ, eval2.Tangent);
                var center1Param = plane.ProjectPoint(centerPoint1);
                var center2Param = plane.ProjectPoint(centerPoint2);

                fvec[0] = center1Param.Param.U - x[2];
                fvec[1] = center1Param.Param.V - x[3];
                fvec[2] = center2Param.Param.U - x[2];
                fvec[3] = center2Param.Param.V - x[3];
                speed1 = eval1.Derivative.Magnitude;
                speed2 = eval2.Derivative.Magnitude;
                // alpha1 and alpha2 are the parts of each second derivative normal to its tangent;
                // scaled by radius·sign / speed they turn beta1 and beta2 into the derivatives of
                // the offset points with respect to their parameters.
                var alpha1 = eval1.Derivative2 - Vector.Dot(eval1.Tangent, eval1.Derivative2) * eval1.Tangent;
                var alpha2 = eval2.Derivative2 - Vector.Dot(eval2.Tangent, eval2.Derivative2) * eval2.Tangent;
                var beta1 = radius * sign1 / speed1 * Vector.Cross(plane.DirZ, alpha1) + eval1.Derivative;
                var beta2 = radius * sign2 / speed2 * Vector.Cross(plane.DirZ, alpha2) + eval2.Derivative;
                // Only the non-zero entries are written below, so clearing first removes values
                // left from the previous iteration.
                System.Array.Clear(fjac, 0, fjac.Length);
                fjac[0, 0] = Vector.Dot(beta1, plane.DirX);
                fjac[0, 2] = -1;
                fjac[1, 0] = Vector.Dot(beta1, plane.DirY);
                fjac[1, 3] = -1;
                fjac[2, 1] = Vector.Dot(beta2, plane.DirX);
                fjac[2, 2] = -1;
                fjac[3, 1] = Vector.Dot(beta2, plane.DirY);
                fjac[3, 3] = -1;
            }
        }

    }
}
