/*
 * Builds Line wrappers for the static Line factory methods, running each construction inside
 * RemoteObject.Result as an immutable value on any thread. Create checks the direction and then
 * wraps a new geometry line, and the three tangent builders end by calling Line.Create. The
 * tangent builders trim the given curves, start from the supplied curve parameters, let
 * TangencyHelper refine tangent positions, and return null when it fails or when the resulting
 * points coincide. Results come back as public wrappers, and inputs are unwrapped under their own
 * argument names.
 */
using System.Linq;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
    internal class LineStatic : RemoteStatic
    {
        public Line Create(Point origin, Direction dir)
        {
            // Rejects a zero direction before the deferred work runs, so the check happens on the
            // calling side.
            Argument.DirectionIsNotZero(nameof (dir), dir);
            return RemoteObject.Result<Line>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<Line>) (() => Line.Wrap((ILine) new OblaLio.Geometry.Line(Point.Unwrap(nameof (origin), origin), Direction.Unwrap(nameof (dir), dir)))));
        }

        /// <summary>
        /// Finds a line that touches both curves, starting from each CurveParam's parameter.
        /// </summary>
        public Line CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2)
        {
            return RemoteObject.Result<Line>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<Line>) (() =>
            {
                // Each curve is wrapped as a trimmed curve because ParamPoint and the tangent
                // tickets work on trimmed-curve evaluations.
                OblaLio.Geometry.ITrimmedCurve trimmedCurve1 = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent1", (Curve) tangent1.Curve));
                OblaLio.Geometry.ITrimmedCurve trimmedCurve2 = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent2", (Curve) tangent2.Curve));
                ParamPoint curvePoint1 = new ParamPoint(trimmedCurve1, tangent1.Param);
                ParamPoint curvePoint2 = new ParamPoint(trimmedCurve2, tangent2.Param);
                // Each ticket pairs one curve's point with the other curve's starting point, which
                // serves as the reference the tangent must pass through.
                TangencyHelper.TangentTicket tangentTicket1 = new TangencyHelper.TangentTicket((ITrimmedCurveEvaluation) curvePoint1, ((TrimmedCurveEvaluationBase) curvePoint2).Point);
                TangencyHelper.TangentTicket tangentTicket2 = new TangencyHelper.TangentTicket((ITrimmedCurveEvaluation) curvePoint2, ((TrimmedCurveEvaluationBase) curvePoint1).Point);
                // Seeds each ticket with a starting tangent direction before the joint refinement
                // below.
                tangentTicket1.TangentDirection = TangencyHelper.GetTangentDirection((ICurveEvaluation) curvePoint1, ((TrimmedCurveEvaluationBase) curvePoint2).Point);
                tangentTicket2.TangentDirection = TangencyHelper.GetTangentDirection((ICurveEvaluation) curvePoint2, ((TrimmedCurveEvaluationBase) curvePoint1).Point);
                // Refines both tickets together; if no common tangent is found, no line is
                // returned.
                if (!TangencyHelper.GetTangentPosition(ref tangentTicket1, ref tangentTicket2))
                    return (Line) null;
                // The direction runs from the second tangent point toward the first, and the line
                // starts at the first; if both tickets land on the same point there is no
                // direction and null is returned.
                OblaLio.Geometry.Direction direction = (tangentTicket1.ResultPoint - tangentTicket2.ResultPoint).Direction;
                if (direction.IsZero)
                    return (Line) null;
                return Line.Create(Point.Wrap(tangentTicket1.ResultPoint), Direction.Wrap(direction));
            }));
        }

        /// <summary>
        /// Finds where a line through thruPoint touches the curve, starting the search from
        /// tangent.Param.
        /// </summary>
        public Line CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint)
        {
            return RemoteObject.Result<Line>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<Line>) (() =>
            {
                Point3D thruPosition = Point.Unwrap(nameof (thruPoint), thruPoint);
                ParamPoint curvePoint = new ParamPoint(OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent", (Curve) tangent.Curve)), tangent.Param);
                TangencyHelper.TangentTicket tangentTicket = new TangencyHelper.TangentTicket((ITrimmedCurveEvaluation) curvePoint, thruPosition);
                if (!TangencyHelper.GetTangentPosition(thruPosition, ref tangentTicket))
                    return (Line) null;
                // Points from thruPoint toward the tangent point; if thruPoint already lies at
                // that point the direction is zero and null is returned.
                OblaLio.Geometry.Direction direction = (tangentTicket.ResultPoint - thruPosition).Direction;
                if (direction.IsZero)
                    return (Line) null;
                // The caller's original thruPoint wrapper is reused as the line origin.
                return Line.Create(thruPoint, Direction.Wrap(direction));
            }));
        }

        /// <summary>
        /// Finds a point on the curve where a line with the given direction is tangent.
        /// </summary>
        public Line CreateTangentToOne(Plane plane, CurveParam tangent, Direction dir)
        {
            return RemoteObject.Result<Line>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, (GetValue<Line>) (() =>
            {
                OblaLio.Geometry.Direction direction = Direction.Unwrap(nameof (dir), dir);
                OblaLio.Geometry.ITrimmedCurve trimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("tangent", (Curve) tangent.Curve));
                ParamPoint pp = new ParamPoint(trimmedCurve, tangent.Param);
                double paraPoint;
                // Yields a curve parameter rather than a point; failure returns null.
                if (!TangencyHelper.GetTangentPosition(direction, pp, out paraPoint))
                    return (Line) null;
                // The parameter is evaluated on the trimmed curve to get the origin, and the
                // caller's dir is passed to Line.Create unchanged.
                return Line.Create(Point.Wrap(((IHasCurve) trimmedCurve).Evaluate(paraPoint).Point), dir);
            }));
        }
    }
}
