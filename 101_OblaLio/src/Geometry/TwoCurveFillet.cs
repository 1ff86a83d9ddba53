/*
 * Builds a circular arc between two curves in a plane, with the radius found rather than given.
 * Fillet tries closed forms first (two lines, a circle with another curve, a line with another
 * curve) and then falls back to a Newton solve with the nested Fillet2DCreationHelper; it keeps
 * the first success and rejects a degenerate point result. In every strategy the arc meets the
 * second curve at its picked point and uses only that point and its tangent there, so the arc is
 * tangent to that tangent line. TwoCurveRadiusFillet calls Fillet for parallel lines.
 */
namespace OblaLio.Geometry
{
    internal static class TwoCurveFillet
    {
        public static bool Fillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, out ITrimmedCurve fillet)
        {
            // The && chain stops at the first strategy that returns true. Each of the first three
            // fails at once unless its first argument has the curve type it handles, so only
            // curve1point's type selects among the closed forms.
            var filletNotFound =
                LineLineFillet(plane, curve1point, curve2point, out fillet) == false &&
                CircleCurveFillet(plane, curve1point, curve2point, out fillet) == false &&
                LineCurveFillet(plane, curve1point, curve2point, out fillet) == false &&
                NumericFillet(plane, curve1point, curve2point, out fillet) == false;
            // && binds tighter than ||, so success needs a strategy to have succeeded with a
            // result that is not a point curve. A point result ends the chain and is not passed on
            // to later strategies; in that case TryGetHelper.Failed supplies both the return value
            // and fillet.
            return !filletNotFound && !fillet.IsGeometry<IPointCurve>() || TryGetHelper.Failed(out fillet);
        }

        private static bool LineLineFillet(IPlane plane, ITrimmedCurveEvaluation line1point, ITrimmedCurveEvaluation line2point, out ITrimmedCurve fillet)
        {
            var line1 = line1point.Curve as ILine;
            var line2 = line2point.Curve as ILine;

            if (line1 == null || line2 == null)
                return TryGetHelper.Failed(out fillet);

            // line1Dir and line2Dir start as the in-plane normals of the lines, not their
            // directions.
            var line1Dir = Vector.Cross(plane.DirZ, line1.Direction).Direction;
            var line2Dir = Vector.Cross(plane.DirZ, line2.Direction).Direction;
            Point3D line1Pos = line1point.Point;
            var line2Pos = line2point.Point;
            var diff = line1Pos - line2Pos;
            // After these flips, line1Dir points from line1 toward line2point's side and line2Dir
            // points from line2 toward line1point's side.
            if (Vector.Dot(diff, line1Dir) > 0)
                line1Dir = -line1Dir;
            if (Vector.Dot(diff, line2Dir) < 0)
                line2Dir = -line2Dir;

            var cos = Vector.Dot(line1Dir, line2Dir);
            double distanceToFilletCenter;
            Point3D filletCenter;
            if (line1Dir.IsParallelTo(line2Dir))
            {
                // For parallel lines the center sits halfway across the gap on the normal through
                // line2point; a zero gap means the picked points lie on one line, and no fillet is
                // produced.
                distanceToFilletCenter = 0.5 * Vector.Dot(diff, line1Dir);
                if (Accuracy.LengthIsZero(distanceToFilletCenter))
                    return TryGetHelper.Failed(out fillet);

                filletCenter = line2Pos + 0.5 * Vector.Dot(diff, line2Dir) * line2Dir;
            }
            else
            {
                // The center is at signed distance d along line2Dir from line2point and at the
                // same distance from line1, which gives d·(1 − cos) = −diff·line1Dir. Example:
                // line1 along (1,0) picked at (0,0), line2 along (0,1) picked at (2,1), DirZ = +Z:
                // line1Dir (0,1), line2Dir (−1,0), cos 0, d = −1/(0−1) = 1, center (1,1), radius
                // 1, touching (1,0) and (2,1).
                distanceToFilletCenter = Vector.Dot(diff, line1Dir) / (cos - 1);
                filletCenter = line2Pos + distanceToFilletCenter * line2Dir;
            }

            var angularWidth = AngleHelper.Acos(cos);
            if (angularWidth < 0)
                angularWidth += System.Math.PI;

            // The frame's first axis points from the center toward line1; the second lies along
            // line1, flipped away from line2Dir. In the example these are (0,−1) and (1,0), aiming
            // at (1,0) and (2,1).
            var filletNorm = -line1Dir;
            var filletRef = line1.Direction;
            if (Vector.Dot(filletRef, line2Dir) > 0)
                filletRef = -filletRef;

            distanceToFilletCenter = System.Math.Abs(distanceToFilletCenter);
            // A zero distance means line2point already lies on line1, so a point curve at the
            // corner is returned, which Fillet then rejects.
            if (Accuracy.LengthIsZero(distanceToFilletCenter))
            {
                fillet = TrimmedCurve.Create(new PointGeometryCurve(filletCenter));
            }
            else
            {
                var filletCircle = new Circle(filletCenter, filletNorm, filletRef, distanceToFilletCenter);
                fillet = new TrimmedCurve(filletCircle, new Interval(0.0, angularWidth));
            }
            return true;
        }

        /// <summary>
        /// Replaces curvePoint's curve with its tangent line through the picked point and solves
        /// the line pair. The arc is therefore tangent to that line at curvePoint's point, not
        /// necessarily to the curve anywhere else.
        /// </summary>
        private static bool LineCurveFillet(IPlane plane, ITrimmedCurveEvaluation linePoint, ICurveEvaluation curvePoint, out ITrimmedCurve fillet)
        {
            if (!(linePoint.Curve is ILine))
                return TryGetHelper.Failed(out fillet);

            // The line is built with its origin at the picked point, so evaluating it at parameter
            // 0 gives back curvePoint's point.
            var lineCurvePoint = new Line(curvePoint.Point, curvePoint.Tangent);
            return LineLineFillet(plane, linePoint, new ParamPoint(TrimmedCurve.Create(lineCurvePoint), 0), out fillet);
        }

        /// <summary>
        /// Finds a circle centered on the normal of the second curve through curvePoint that
        /// touches the circle, either externally or with the given circle inside. It keeps the
        /// candidate whose touch point on the circle is nearer circlePoint.
        /// </summary>
        private static bool CircleCurveFillet(IPlane plane, ITrimmedCurveEvaluation circlePoint, ICurveEvaluation curvePoint, out ITrimmedCurve fillet)
        {
            var circle = circlePoint.Curve as ICircle;
            if (circle == null)
                return TryGetHelper.Failed(out fillet);

            var circleCurvePoint1Diff = circle.Origin - curvePoint.Point;
            var curveToCircleDir = Vector.Cross(plane.DirZ, curvePoint.Tangent).Direction;
            // a (distanceAlongCenterVector) and h (distanceToFilletCenter) are the circle center's
            // coordinates along the tangent and along the normal at curvePoint. h = 0 means the
            // circle center lies on the tangent line, and that case fails.
            var distanceAlongCenterVector = Vector.Dot(circleCurvePoint1Diff, curvePoint.Tangent);
            var distanceToFilletCenter = Vector.Dot(circleCurvePoint1Diff, curveToCircleDir);
            if (Accuracy.LengthIsZero(distanceToFilletCenter))
                return TryGetHelper.Failed(out fillet);

            // The normal is flipped so that it points toward the circle's side and h is positive.
            if (distanceToFilletCenter < 0)
            {
                curveToCircleDir = -curveToCircleDir;
                distanceToFilletCenter = -distanceToFilletCenter;
            }
            // External touch: a² + (h − t)² = (R + t)² gives t = (a² + h² − R²) / (2(R + h)).
            // Example: R = 1, circle center 3 units along the normal at curvePoint (a = 0, h = 3):
            // t = (9 − 1)/8 = 1, so the fillet center is 1 unit out and it touches the circle 2
            // units out.
            var distance1ToFilletCenter = -(circle.Radius * circle.Radius - distanceToFilletCenter * distanceToFilletCenter - distanceAlongCenterVector * distanceAlongCenterVector) / (2 * (circle.Radius + distanceToFilletCenter));

            double distance2ToFilletCenter;
            // Enclosing touch: a² + (h − t)² = (R − t)² gives t = (R² − a² − h²) / (2(R − h)). For
            // the same example t = (1 − 9)/(2·(1 − 3)) = 2. When R equals h the denominator is
            // zero, so the external value is reused.
            if (!Accuracy.EqualLengths(circle.Radius, distanceToFilletCenter))
                distance2ToFilletCenter = -(distanceToFilletCenter * distanceToFilletCenter + distanceAlongCenterVector * distanceAlongCenterVector - circle.Radius * circle.Radius) / (2 * (circle.Radius - distanceToFilletCenter));
            else
                distance2ToFilletCenter = distance1ToFilletCenter;

            var fillet1Center = curvePoint.Point + curveToCircleDir * distance1ToFilletCenter;
            var fillet2Center = curvePoint.Point + curveToCircleDir * distance2ToFilletCenter;
            distance1ToFilletCenter = System.Math.Abs(distance1ToFilletCenter);
            distance2ToFilletCenter = System.Math.Abs(distance2ToFilletCenter);

            // The circle point nearest the fillet center is the touch point only for external
            // contact. If its distance to the center is not the fillet radius, the opposite point,
            // at param + π, is used instead.
            ICurveEvaluation filletA = circle.ProjectPoint(fillet1Center);
            if (!Accuracy.EqualLengths((filletA.Point - fillet1Center).Magnitude, distance1ToFilletCenter))
                filletA = circle.Evaluate(filletA.Param + System.Math.PI);
            ICurveEvaluation filletB = circle.ProjectPoint(fillet2Center);
            if (!Accuracy.EqualLengths((filletB.Point - fillet2Center).Magnitude, distance2ToFilletCenter))
                filletB = circle.Evaluate(filletB.Param + System.Math.PI);

            var minDistance1 = (filletA.Point - circlePoint.Point).MagnitudeSquared;
            var minDistance2 = (filletB.Point - circlePoint.Point).MagnitudeSquared;
            Point3D point;
            // On a tie, candidate A (the external one) is chosen.
            if (Accuracy.EqualLengths(minDistance1, minDistance2) || minDistance1 < minDistance2)
            {
                point = filletA.Point;
                distanceToFilletCenter = distance1ToFilletCenter;
                fillet1Center = fillet1Center;
            }
            else
            {
                point = filletB.Point;
                distanceToFilletCenter = distance2ToFilletCenter;
                fillet1Center = fillet2Center;
            }

            if (Accuracy.LengthIsZero(distanceToFilletCenter))
            {
                fillet = TrimmedCurve.Create(new PointGeometryCurve(fillet1Center));
            }
            else
            {
                // The frame's first axis points toward the touch point on the circle and the
                // second is turned toward curvePoint's point. The interval ends at curvePoint's
                // parameter, so the arc runs between the two touch points.
                var filletNorm = (point - fillet1Center).Direction;
                var filletRef = Vector.Cross(plane.DirZ, filletNorm).Direction;
                if (Vector.Dot(curvePoint.Point - fillet1Center, filletRef) < 0)
                    filletRef = -filletRef;
                circle = new Circle(fillet1Center, filletNorm, filletRef, distanceToFilletCenter);
                fillet = new TrimmedCurve(circle, new Interval(0, circle.ProjectPoint(curvePoint.Point).Param));
            }
            return true;
        }

        /// <summary>
        /// Newton-solves for a parameter on curve1 and a center offset so that curve1's offset
        /// point and curve2's fixed offset point coincide; curve2 stays at its picked point.
        /// </summary>
        private static bool NumericFillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ICurveEvaluation curve2point, out ITrimmedCurve fillet)
        {
            // Each sign is +1 when the other picked point lies on the DirZ × tangent side of the
            // curve and −1 otherwise, which puts the center between the two curves.
            var sign1 = (Vector.Dot(Vector.Cross(plane.DirZ, curve1point.Tangent), (curve2point.Point - curve1point.Point)) > 0.0) ? 1 : -1;
            var sign2 = (Vector.Dot(Vector.Cross(plane.DirZ, curve2point.Tangent), (curve1point.Point - curve2point.Point)) > 0.0) ? 1 : -1;

            // Initial guess: curve1's picked parameter and an offset of 0.7 times the distance
            // between the picked points.
            var x = new[] { curve1point.Param, 0.7 * (curve1point.Point - curve2point.Point).Magnitude };

            if (Newton.Solve(new Fillet2DCreationHelper(curve1point.Curve, sign1, curve2point, sign2, plane), x) != NewtonResult.NewtonConverged)
                return TryGetHelper.Failed(out fillet);

            var curve1Point = curve1point.Curve.Evaluate(x[0]).Point;
            var curve2Point = curve2point.Point;
            // The center is rebuilt from curve2's picked point, since only curve1's parameter
            // moves during the solve.
            var filletCenter = curve2Point + sign2 * x[1] * Vector.Cross(plane.DirZ, curve2point.Tangent);
            // Equal points would leave the circle frame without a direction.
            if (curve1Point == filletCenter)
                return TryGetHelper.Failed(out fillet);

            var dirX = (curve1Point - filletCenter).Direction;
            var dirY = Vector.Cross(plane.DirZ, dirX).Direction;
            if (Vector.Dot(curve2Point - filletCenter, dirY) < 0)
                dirY = -dirY;

            // x[1] can come out negative, so its absolute value is used as the radius.
            var circle = new Circle(filletCenter, dirX, dirY, System.Math.Abs(x[1]));
            fillet = new TrimmedCurve(circle, new Interval(0, circle.ProjectPoint(curve2Point).Param));
            return true;
        }

        /// <summary>
        /// Two residuals in two unknowns: x[0] on curve1 and x[1] the offset distance. Writing n
        /// for DirZ × unit tangent, the center is eval2's point plus x[1]·(sign2·n2 − sign1·n1).
        /// The residual is zero exactly when curve1's point offset by sign1·x[1]·n1 lands on that
        /// same center.
        /// </summary>
        public class Fillet2DCreationHelper : DefaultNewtonHelper
        {
            private readonly ICurve curve1;
            private readonly ICurveEvaluation eval2;
            private readonly int sign1;
            private readonly int sign2;
            private readonly IPlane plane;
            private double speed;

            public Fillet2DCreationHelper(ICurve curve1, int sign1, ICurveEvaluation eval2, int sign2, IPlane plane)
            {
                this.curve1 = curve1;
                this.eval2 = eval2;
                this.sign1 = sign1;
                this.sign2 = sign2;
                this.plane = plane;
            }

            public override void Calculate(double[] x, double[] fvec, double[,] fjac)
            {
                var eval1 = curve1.Evaluate(x[0]);
                var point1 = eval1.Point;
                var centerVector1 = sign2 * Vector.Cross(plane.DirZ, eval2.Tangent).Direction - sign1 * Vector.Cross(plane.DirZ, eval1.Tangent).Direction;
                var canterPoint = eval2.Point + x[1] * centerVector1;
                var difference = canterPoint - point1;

                fvec[0] = Vector.Dot(difference, plane.DirX);
                fvec[1] = Vector.Dot(difference, plane.DirY);
                speed = eval1.Derivative.Magnitude;
                var alpha = eval1.Derivative2 - Vector.Dot(eval1.Tangent, eval1.Derivative2) * eval1.Tangent;
                // beta1 is minus the derivative of curve1's offset point, because point1 and
                // −sign1·x[1]·n1 both enter the difference negated. All four Jacobian entries are
                // written on every call, so no clearing is needed.
                var beta1 = -x[1] * sign1 / speed * Vector.Cross(plane.DirZ, alpha) - eval1.Derivative;
                fjac[0, 0] = Vector.Dot(beta1, plane.DirX);
                fjac[1, 0] = Vector.Dot(beta1, plane.DirY);
                fjac[0, 1] = Vector.Dot(centerVector1, plane.DirX);
                fjac[1, 1] = Vector.Dot(centerVector1, plane.DirY);
            }
        }

    }
}
