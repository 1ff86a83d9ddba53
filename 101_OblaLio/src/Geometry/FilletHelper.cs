using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using Math = System.Math;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Helper class that creates two curve fillets.
    /// </summary>
    public class FilletHelper
    {
        /// <summary>
        /// Gets the param point on a parametric curve or child curve
        /// defined by the pick point.
        /// </summary>
        /// <param name="curve">The curve to check.</param>
        /// <param name="pickPoint">The point on the curve.</param>
        /// <returns></returns>
        public static ParamPoint GetCurveParamPoint(ITrimmedCurve curve, Point3D pickPoint)
        {
            while (true)
            {
                // With sub-curves present, the nearest one wins; a tie keeps the earlier sub-curve
                // because the test is strict.
                if (curve.SubCurves.Count > 0)
                {
                    double distance = double.PositiveInfinity;
                    ITrimmedCurve curveOfT = null;
                    double closestParam = 0;
                    foreach (ITrimmedCurve subCurve in curve.SubCurves)
                    {
                        ICurveEvaluation projection = subCurve.ProjectPoint(pickPoint);
                        if ((projection.Point - pickPoint).Magnitude < distance)
                        {
                            distance = (projection.Point - pickPoint).Magnitude;
                            curveOfT = subCurve;
                            closestParam = projection.Param;
                        }
                    }
                    // curveOfT stays null only if every projection distance is NaN or infinite.
                    return new ParamPoint(curveOfT, closestParam);
                }
                return new ParamPoint(curve, curve.ProjectPoint(pickPoint).Param);
            }
        }

        /// <summary>
        /// Creates the circle of the three point fillet.
        /// </summary>
        /// <param name="plane">The plane on which the fillet is to exist.</param>
        /// <param name="point1">The first point through which the circle must go.</param>
        /// <param name="point2">The second point through which the circle must go.</param>
        /// <param name="e1">The end point that will be trimmed, not necessarily the one that forms the actual radius, but defines the tangent.</param>
        /// <param name="circle">The created circle.</param>
        /// <returns></returns>
        public static bool ThreePointCircle(IPlane plane, Point3D point1,
            Point3D point2, ParamPoint e1, out ICircle circle)
        {
            while (true)
            {
                circle = null;

                double[] guess = new double[4];
                guess[0] = e1.Param;

                // The starting centre is the midpoint between e1 and the midpoint of point1 and
                // point2. The solver works in plane UV coordinates plus the curve parameter and
                // radius.
                Point3D initialPosition = Point3D.GetMidPoint(Point3D.GetMidPoint(point1, point2), e1.Point);
                ParamUV paramUV = plane.ProjectPoint(initialPosition).Param;
                guess[1] = paramUV.U;
                guess[2] = paramUV.V;

                // The starting radius is 0.17 times the perimeter of the three-point triangle. For
                // example, an equilateral triangle of side 1 gives 0.51, close to its circumradius
                // of about 0.577.
                guess[3] = 0.17 * ((point1 - point2).Magnitude
                    + (e1.Point - point1).Magnitude
                    + (point2 - e1.Point).Magnitude);

                // The sign picks which side of the curve, given by its tangent turned about the
                // plane normal, holds the centre; that is the side where point1 lies.
                int sign =
                    Vector.Dot(Vector.Cross(plane.DirZ, e1.Tangent),
                    point1 - e1.Point) > 0 ? 1 : -1;

                NewtonResult solveResult = Newton.Solve(
                    new Fillet2DBy2PointsNCurveHelper(e1.Curve, sign, point1, point2, plane), guess);

                if (solveResult != NewtonResult.NewtonConverged)
                    return false;

                circle = new Circle(plane.Evaluate(new ParamUV(guess[1], guess[2])).Point, plane.DirZ, guess[3]);
                return true;
            }
        }

        /// <summary>
        /// Creates a three point circle where eval is the starting point, i.e. end of line or end of fillet and then 
        /// the other points are point and radius.
        /// </summary>
        /// <param name="plane">The plane.</param>
        /// <param name="eval">The parameter.</param>
        /// <param name="point">The second point</param>
        /// <param name="radius">The radius of circle.</param>
        /// <param name="fillet">The fillet.</param>
        /// <returns></returns>
        public static bool ThreePointCircle(IPlane plane, ParamPoint eval, Point3D point, double radius, out ITrimmedCurve fillet)
        {
            while (true)
            {
                fillet = null;
                int sign = Vector.Dot(Vector.Cross(plane.DirZ, eval.Tangent),
                    point - eval.Point) > 0 ? 1 : -1;

                double[] guess = new double[3];
                guess[0] = eval.Param;

                // The starting centre is offset from the curve by the radius along the normal on
                // point's side, so the first guess is already tangent at eval.
                Point3D tangent = eval.Point + (double)sign * radius * Vector.Cross(plane.DirZ, eval.Tangent);
                ParamUV paramUV = plane.ProjectPoint(tangent).Param;
                guess[1] = paramUV.U;
                guess[2] = paramUV.V;

                Fillet2DByPointNCurveNRadiusHelper helper = new Fillet2DByPointNCurveNRadiusHelper(eval.Curve,
                    sign, point, radius, plane);

                NewtonResult solveResult = Newton.Solve(helper, guess);

                //Solve so that the circle is tangent to the curve at the second Param
                if (solveResult != NewtonResult.NewtonConverged)
                    return false;

                ICurveEvaluation curveEvaluation = eval.Curve.Evaluate(guess[0]);
                Point3D point2 = curveEvaluation.Point;

                tangent = point2 + (double)sign * radius * Vector.Cross(plane.DirZ, curveEvaluation.Tangent);
                // radDir points from the centre to the tangency point, so the arc starts at
                // parameter 0 exactly on the curve.
                Direction radDir = (point2 - tangent).Direction;
                Direction AltDirX = Vector.Cross(plane.DirZ, radDir).Direction;

                // Directions cannot be opposing for circle
                if (Vector.Dot(point - tangent, AltDirX) < 0)
                {
                    // AltDirX is turned to point's side so that the arc runs from the tangency
                    // point toward point rather than around the long way.
                    AltDirX = -AltDirX;
                }

                ICircle circleFillet = new Circle(tangent, radDir, AltDirX, radius);
                // The arc runs from the tangency point, at 0, to the parameter where point
                // projects onto the circle.
                fillet = new TrimmedCurve(circleFillet, new Interval(0, circleFillet.ProjectPoint(point).Param));

                return true;
            }
        }

        /// <summary>
        /// Creates a three point circle where eval is the starting point, i.e. end of line or end of fillet and then 
        /// the other points are point and curve center.
        /// </summary>
        /// <param name="plane"></param>
        /// <param name="eval">The eval.</param>
        /// <param name="point">The point.</param>
        /// <param name="centerLine">The curve on which the center lies.</param>
        /// <param name="fillet">The returned fillet.</param>
        /// <returns></returns>
        public static bool ThreePointCircle(IPlane plane, ParamPoint eval, Point3D point, ParamPoint centerLine, out ITrimmedCurve fillet)
        {
            while (true)
            {
                fillet = null;
                int sign = Vector.Dot(Vector.Cross(plane.DirZ, eval.Tangent),
                    point - eval.Point) > 0 ? 1 : -1;

                double[] guess = new double[5];
                guess[0] = eval.Param;
                guess[1] = centerLine.Param;

                Point3D center = centerLine.Point;
                ParamUV paramUV = plane.ProjectPoint(center).Param;
                guess[2] = paramUV.U;
                guess[3] = paramUV.V;
                // The starting radius is the distance from the picked centre to point, so the
                // circle passes through point at the outset.
                guess[4] = (center - point).Magnitude;

                NewtonResult solveResult = Newton.Solve(new Fillet2DByPointNCurveNCenterLineHelper(
                    eval.Curve, sign, point, centerLine.Curve, plane), guess);

                //Solve so that the circle is tangent to the curve at the second Param
                if (solveResult != NewtonResult.NewtonConverged)
                    return false;

                center = plane.Evaluate(new ParamUV(guess[2], guess[3])).Point;
                ICircle circleFillet = new Circle(center, plane.DirX, plane.DirY, guess[4]);
                // The full circle is returned untrimmed.
                fillet = TrimmedCurve.Create(circleFillet);

                return true;
            }
        }

        /// <summary>
        /// Checks to see if the point is on the inside of the <see cref="trimmedCurve"/>, and extends the curve
        /// if needed, without changing its underlying geometry.
        /// </summary>
        /// <param name="trimmedCurve"></param>
        /// <param name="point">The pick point.</param>
        /// <returns>The ParamPoint of projection onto outside of curve.</returns>
        public static ParamPoint ExtendCurveForFillet(ITrimmedCurve trimmedCurve, Point3D point)
        {
            while (true)
            {
                double paramTrimmed = trimmedCurve.ProjectPointToCurve(point).Param;
                double paramExtended = ((IHasCurve)trimmedCurve).ProjectPoint(point).Param;

                // When both projections agree, the point already lies within the trimmed range and
                // no extension is needed.
                if (Accuracy.EqualDoubles(paramTrimmed, paramExtended)) return new ParamPoint(trimmedCurve, paramExtended);

                ITrimmedCurve firstTrim = TrimmedCurve.Retrim(trimmedCurve, paramTrimmed, true);
                ITrimmedCurve secondTrim = TrimmedCurve.Retrim(trimmedCurve, paramTrimmed, false);

                // Each CompareParameters result is -1, 0 or 1. The retrimmed piece whose span does
                // not shrink relative to the original has been extended, and that piece is
                // returned along with the pick parameter.
                int span = trimmedCurve.Parameterization.CompareParameters(firstTrim.Interval.Span, secondTrim.Interval.Span);
                int intervalSpan = trimmedCurve.Parameterization.CompareParameters(firstTrim.Interval.Span, trimmedCurve.Interval.Span);
                int otherIntervalSpan = trimmedCurve.Parameterization.CompareParameters(secondTrim.Interval.Span, trimmedCurve.Interval.Span);

                if (intervalSpan != -1 && (otherIntervalSpan == -1 || span != 1)) // firstTrim is outside
                    return new ParamPoint(firstTrim, paramTrimmed);
                if (otherIntervalSpan != -1 && (intervalSpan == -1 || span != -1)) // secondTrim is outside
                    return new ParamPoint(secondTrim, paramTrimmed);

                // If neither retrim grew, the original curve is returned with the parameter on the
                // full underlying curve.
                return new ParamPoint(trimmedCurve, paramExtended);
            }
        }

        /// <summary>
        /// Creates a fillet given two ITrimmedCurveEvaluation points.
        /// </summary>
        /// <param name="plane">The plane on which to make the fillet.</param>
        /// <param name="e1">The first point.</param>
        /// <param name="e2">The second point.</param>
        /// <param name="radius">The fillet radius.</param>
        /// <param name="allCurves">All of the curves on the plane, used to do the trimming.</param>
        /// <param name="fillet">The fillet that is tangent to the curves.</param>
        /// <param name="e1Parts">The list of curves that exist after trimming. The first one contains the given <see cref="e1"/>.</param>
        /// <param name="e2Parts">The second.</param>
        /// <returns></returns>
        public static bool MakeFillet(IPlane plane, ParamPoint e1, ParamPoint e2, double radius, IList<ITrimmedCurve> allCurves, out ITrimmedCurve fillet, out IList<ITrimmedCurve> e1Parts, out IList<ITrimmedCurve> e2Parts)
        {
            // The Failed helpers set all out values to their failures, and the non-short-circuit |
            // makes both run; the result is false.
            if (!Fillet(plane, e1, e2, radius, out fillet))
                return TryGetHelper.Failed(out fillet) | TryGetHelper.FailedList(out e1Parts, out e2Parts);

            TrimCurvesForFillet(fillet, e1, e2, allCurves, out e1Parts, out e2Parts);

            return true;
        }

        /// <summary>
        /// Creates a fillet given two ITrimmedCurveEvaluation points.
        /// </summary>
        /// <param name="plane">The plane on which to make the fillet.</param>
        /// <param name="allCurves">All of the curves on the plane, used to do the trimming.</param>
        /// <param name="fillet">The fillet that is tangent to the curves.</param>
        /// <param name="e1Parts">The list of curves that exist after trimming. The first one contains the given <see cref="e1"/>.</param>
        /// <param name="e2Parts">The second.</param>
        /// <param name="e1">The first point.</param>
        /// <param name="e2">The second point.</param>
        /// <returns></returns>
        public static bool MakeFillet(IPlane plane, ParamPoint e1, ParamPoint e2, IList<ITrimmedCurve> allCurves, out ITrimmedCurve fillet, out IList<ITrimmedCurve> e1Parts, out IList<ITrimmedCurve> e2Parts)
        {
            if (!Fillet(plane, e1, e2, out fillet))
                return TryGetHelper.Failed(out fillet) | TryGetHelper.FailedList(out e1Parts, out e2Parts);

            TrimCurvesForFillet(fillet, e1, e2, allCurves, out e1Parts, out e2Parts);

            return true;
        }

        public static void TrimCurvesForFillet(ITrimmedCurve fillet, ParamPoint e1, ParamPoint e2, IList<ITrimmedCurve> allCurves, out IList<ITrimmedCurve> e1Parts, out IList<ITrimmedCurve> e2Parts)
        {
            while (true)
            {
                ParamPoint start = new ParamPoint(fillet, fillet.Interval.Start);
                ParamPoint end = new ParamPoint(fillet, fillet.Interval.End);

                ITrimmedCurve curve1 = e1.TrimmedCurveOwner;
                ITrimmedCurve curve2 = e2.TrimmedCurveOwner;

                //If one trim is actually extended beyond, create a new fillet which will make all subsequent math easier 
                //(especially for dot products, sign, etc.) 
                //The trim ParamPoint is used in case the closest point is in different parameterization than trimmed curve (looking at you, BsCurves)
                e1 = ExtendCurveForFillet(e1.TrimmedCurveOwner, start.Point);
                e2 = ExtendCurveForFillet(e2.TrimmedCurveOwner, end.Point);

                //if the dir of the curve1 is opposing the start tangent, flip them both
                //otherwise, the curves are trimmed opposing, which breaks the pushing away
                double dot1 = Vector.Dot(e1.Tangent, start.Tangent);
                double dot2 = Vector.Dot(e2.Tangent, end.Tangent);
                bool isOpposing1 = Accuracy.CompareDoubles(dot1, 0) == -1;
                // The test is inverted relative to isOpposing1 because the fillet leaves curve1 at
                // its start and meets curve2 at its end; a dot of exactly zero counts as opposing
                // here but not for curve1.
                bool isOpposing2 = !(Accuracy.CompareDoubles(dot2, 0) == -1);

                // Only a half-circle fillet can have its winding chosen wrongly, since both
                // tangents at its ends are parallel; the check looks for the fillet touching the
                // curve end it should have moved away from.
                if (Accuracy.EqualAngles(Math.PI, fillet.Interval.Span) && ((
                    end.Point == e1.TrimmedCurveOwner.EndPoint && !isOpposing1)
                    || (start.Point == e2.TrimmedCurveOwner.StartPoint && isOpposing2)
                    || (start.Point == e1.TrimmedCurveOwner.EndPoint && isOpposing1)
                    || (end.Point == e2.TrimmedCurveOwner.StartPoint && !isOpposing2)))
                {
                    // Rebound points are wrong and need to be flipped.
                    ICircle unflippedCircleFillet = (ICircle)fillet.Curve;
                    Circle flippedCircleFillet =
                        new Circle(unflippedCircleFillet.Origin, unflippedCircleFillet.DirX, -unflippedCircleFillet.DirY, unflippedCircleFillet.Radius);

                    double altstart = flippedCircleFillet.ProjectPoint(start.Point).Param;
                    double altend = flippedCircleFillet.ProjectPoint(end.Point).Param;

                    // A full turn is added when the projected end parameter comes out below the
                    // start, so the interval is not reversed.
                    if (altend < altstart)
                        altend += 2 * Math.PI;
                    fillet = new TrimmedCurve(flippedCircleFillet, new Interval(altstart, altend));

                    // The flipped circle reverses the tangent direction at both ends, so both dot
                    // products change sign to match.
                    dot1 = -dot1;
                    dot2 = -dot2;
                }

                // allCurves is copied so the caller's list is never changed; the fillet is added
                // so that it acts as a cutting curve for the trims.
                var allCurvesCopy = new List<ITrimmedCurve>(allCurves);
                allCurvesCopy.Add(fillet);

                //if the curves intersect twice, it is possible removal will cause problems
                bool removeCurve2 = e1.TrimmedCurveOwner != e2.TrimmedCurveOwner
                    && TrimHelper.IntersectCurves(e1.TrimmedCurveOwner, e2.TrimmedCurveOwner).Count <= 1;

                // Points are stepped off the fillet ends in the direction given by the dot signs;
                // the segment holding each one is the piece that gets removed, so a flipped sign
                // would trim the wrong side of the corner.
                Point3D point1 = FilletHelper.GetDistinctPointInDirection(e1, dot1);
                // The end tangent runs the other way along the fillet compared with the start
                // tangent, so dot2 is negated to step e2 away from the fillet in the matching
                // sense.
                Point3D point2 = FilletHelper.GetDistinctPointInDirection(e2, -dot2);

                bool removed = false;
                if (removeCurve2)
                    removed = allCurvesCopy.Remove(e2.TrimmedCurveOwner);

                // Segment removal runs only while e1 still sits on its original curve; once it has
                // been moved to an extended copy, the whole curve is returned unchanged as the
                // single part.
                if (e1.TrimmedCurveOwner == curve1 && TrimHelper.RemoveCurveSegment(e1.TrimmedCurveOwner, point1, allCurvesCopy, out e1Parts, out _, out _, out _))
                    ;
                else
                    e1Parts = ListHelper.Create(e1.TrimmedCurveOwner);

                // e2's list is built only after e1's trim; the copy now holds curve2 again and,
                // when removeCurve2 is set, lacks curve1, so curve1 does not split curve2 at their
                // shared corner.
                if (removed)
                    allCurvesCopy.Add(e2.TrimmedCurveOwner);

                if (removeCurve2)
                    allCurvesCopy.Remove(e1.TrimmedCurveOwner);

                if (e2.TrimmedCurveOwner == curve2 && TrimHelper.RemoveCurveSegment(e2.TrimmedCurveOwner, point2, allCurvesCopy, out e2Parts, out _, out _, out _))
                    ;
                else
                    e2Parts = ListHelper.Create(e2.TrimmedCurveOwner);

                return;
            }
        }

        private static Point3D GetDistinctPointInDirection(ParamPoint paramPoint, double dot)
        {
            ICurve inner = paramPoint.Curve;
            // The step is twice the length accuracy, signed by dot, so a negative dot steps
            // backwards along the curve. If no parameter exists at that length, the fillet end
            // itself is used.
            if (!inner.TryGetLengthParam(paramPoint.Param, dot * Accuracy.LengthAccuracy * 2, out double param))
            {
                return paramPoint.Point;
            }

            var parameterization = inner.Parameterization;
            if (parameterization.ClampedEqualParameters(paramPoint.Param, param))
            {
                // When the length step is smaller than what the parameterization can tell apart,
                // the parameter is moved by two epsilons in the same direction, so the point still
                // differs from the fillet end. If the two parameters are exactly equal,
                // CompareDoubles gives 0 and the point does not move.
                param = paramPoint.Param + Accuracy.CompareDoubles(param - paramPoint.Param, 0) * parameterization.Epsilon * 2;
            }
            return inner.Evaluate(param).Point;
        }


        /// <summary>
        /// Creates a fillet of a user specified radius where the curves are on <paramref name="plane"/>.
        /// </summary>
        /// <param name="plane">The plane on which the fillet will be made.</param>
        /// <param name="point1eval">The first point on the plane.</param>
        /// <param name="point2eval">The second point on the plane.</param>
        /// <param name="radius">The radius of the fillet.</param>
        /// <param name="fillet">The fillet.</param>
        /// <param name="desireCircleFillet">Hint than a circle definition is desired.</param>
        /// <returns></returns>
        public static bool Fillet(IPlane plane, ITrimmedCurveEvaluation point1eval, ITrimmedCurveEvaluation point2eval, double radius, out ITrimmedCurve fillet, bool desireCircleFillet = false)
        {
            return TwoCurveRadiusFillet.Fillet(plane, point1eval, point2eval, radius, desireCircleFillet, out fillet);
        }

        /// <summary>
        /// Makes a two curve fillet with a variable radius.
        /// </summary>
        /// <param name="plane">The plane on which it is to take place.</param>
        /// <param name="curve1point">The first curve point.</param>
        /// <param name="curve2point">The second curve point.</param>
        /// <param name="fillet">The returned fillet.</param>
        /// <returns></returns>
        public static bool Fillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, out ITrimmedCurve fillet)
        {
            return TwoCurveFillet.Fillet(plane, curve1point, curve2point, out fillet);
        }

        /// <summary>
        /// Makes a three point circle on a given plane.
        /// </summary>
        /// <param name="plane">The plane on which the circle will lie.</param>
        /// <param name="curve1point">On point on the first curve that the circle will go through.</param>
        /// <param name="curve2point">The second point on the second curve.</param>
        /// <param name="curve3point">The final point on the final curve.</param>
        /// <param name="fillet">The circle created by the three points.</param>
        /// <returns></returns>
        public static bool ThreePointCircle(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, ITrimmedCurveEvaluation curve3point, out ITrimmedCurve fillet)
        {
            return ThreeCurveFillet.Fillet(plane, curve1point, curve2point, curve3point, out fillet);
        }

        public enum FilletIntervalType
        {
            LessThan180,
            EqualTo180,
            GreaterThan180,
            FullCircle,
            // A fillet within a half turn needs nothing special; one past it keeps its frame so
            // its interval stays clamped; a full circle is a circle.
            None = LessThan180,
            Clamped = GreaterThan180,
            Circle = FullCircle
        }

        public static FilletIntervalType GetFilletIntervalType(ITrimmedCurve fillet)
        {
            while (true)
            {
                // A fillet that is not angle-parameterized, so not circular, is treated as less
                // than a half turn.
                if (fillet.Parameterization.Type != ParamType.Angle)
                    return FilletIntervalType.LessThan180;

                if (TrimmedCurve.IsPeriodic(fillet))
                    return FilletIntervalType.FullCircle;

                if (Accuracy.EqualAngles(fillet.Interval.Span, Math.PI))
                    return FilletIntervalType.EqualTo180;

                // Spans within angle tolerance of pi were handled above, so this catches only
                // spans clearly past a half turn.
                if (Accuracy.AngleIsPositive(fillet.Interval.Span - Math.PI))
                    return FilletIntervalType.GreaterThan180;

                return FilletIntervalType.LessThan180;
            }
        }

        public static bool DragFilletAndTrim(IPlane plane, ITrimmedCurve oldFilletCurve,
            ITrimmedCurveEvaluation start, ITrimmedCurveEvaluation end, IList<ITrimmedCurve> allCurves,
            Point3D thruPoint, out ITrimmedCurve fillet, out IList<ITrimmedCurve> startCurveParts, out IList<ITrimmedCurve> endCurveParts)
        {
            while (true)
            {
                if (!DragFillet(plane, oldFilletCurve, start, end, thruPoint, out fillet))
                    return TryGetHelper.Failed(out fillet) | TryGetHelper.FailedList(out startCurveParts, out endCurveParts);

                TrimCurvesForFillet(fillet, new ParamPoint(start.TrimmedCurveOwner, start.Param), new ParamPoint(end.TrimmedCurveOwner, end.Param), allCurves, out startCurveParts, out endCurveParts);

                return true;
            }
        }

        public static bool DragFillet(IPlane plane, ITrimmedCurve oldFilletCurve, ITrimmedCurveEvaluation start, ITrimmedCurveEvaluation end, Point3D thruPoint, out ITrimmedCurve fillet)
        {
            // The Apollonius construction is tried first; the Newton solve on the owner curves
            // runs only if it yields no candidate.
            return ApolloniusDragFillet(plane, oldFilletCurve, start, end, thruPoint, out fillet)
                || NumericDragFillet(plane, oldFilletCurve, start.TrimmedCurveOwner, end.TrimmedCurveOwner, thruPoint, out fillet);
        }

        public static bool TryGetBestIntersection(ITrimmedCurve possibleFillet, ITrimmedCurve extendedSideCurve, Point3D matchPoint, Interval allowedInterval,
            out double distance, out Point3D newEndPoint)
        {
            while (true)
            {
                var intersections = TrimHelper.IntersectCurves(possibleFillet, extendedSideCurve);

                if (intersections.Count == 0) return TryGetHelper.Failed(out distance, out newEndPoint);

                distance = double.PositiveInfinity;
                newEndPoint = Point3D.Origin;

                foreach (var int2d in intersections)
                {
                    // Intersections outside allowedInterval on the side curve are ignored. Ties
                    // keep the first, because a length within accuracy is not counted as negative.
                    if (!allowedInterval.Contains(int2d.Second.Param)) continue;

                    double sideDistance = (int2d.Point - matchPoint).Magnitude;

                    if (Accuracy.LengthIsNegative(sideDistance - distance))
                    {
                        distance = sideDistance;
                        newEndPoint = int2d.Point;
                    }
                }

                // If no intersection lies inside the interval, distance stays infinite and the
                // call fails.
                return !double.IsInfinity(distance) || TryGetHelper.Failed(out distance, out newEndPoint);
            }
        }

        private static bool ApolloniusDragFillet(IPlane plane, ITrimmedCurve oldFilletCurve, ITrimmedCurveEvaluation start, ITrimmedCurveEvaluation end,
            Point3D thruPoint, out ITrimmedCurve fillet)
        {
            while (true)
            {
                var apolloniusCurves = new List<ICurve>();

                // Both solution families, indexed by i, are collected from the Apollonius solver.
                for (int i = 0; i < 2; i++)
                {
                    apolloniusCurves.AddRange(ApolloniusHelper.Apollonius(plane, i,
                        start.Curve, end.Curve, new PointGeometryCurve(thruPoint)));
                }

                if (apolloniusCurves.Count == 0)
                    return TryGetHelper.Failed(out fillet);

                var candidateTuple = new List<Pair<ITrimmedCurve, double>>();
                var oldFilletCircle = oldFilletCurve.GetCurve<ICircle>();

                var oldFilletIntervalType = GetFilletIntervalType(oldFilletCurve);

                var startTrimmedCurve = TrimmedCurve.Create(start.Curve);
                var endTrimmedCurve = TrimmedCurve.Create(end.Curve);

                // The allowed ranges start unbounded; for lines they are narrowed to the crossings
                // nearest the pick on each side, so a candidate cannot cross the other curve.
                Interval startAllowedInterval = new Interval(double.NegativeInfinity, double.PositiveInfinity);
                Interval endAllowedInterval = new Interval(double.NegativeInfinity, double.PositiveInfinity);

                foreach (var int2d in TrimHelper.IntersectCurves(startTrimmedCurve, endTrimmedCurve))
                {
                    if (start.Curve is ILine)
                    {
                        if (Accuracy.LengthIsPositive(int2d.First.Param - start.Param)
                            && Accuracy.LengthIsNegative(int2d.First.Param - startAllowedInterval.End))
                        {
                            startAllowedInterval = new Interval(startAllowedInterval.Start, int2d.First.Param);
                        }
                        else if (Accuracy.LengthIsNegative(int2d.First.Param - start.Param)
                            && Accuracy.LengthIsPositive(int2d.First.Param - startAllowedInterval.Start))
                        {
                            startAllowedInterval = new Interval(int2d.First.Param, startAllowedInterval.End);
                        }
                    }

                    if (end.Curve is ILine)
                    {
                        if (Accuracy.LengthIsPositive(int2d.Second.Param - end.Param)
                            && Accuracy.LengthIsNegative(int2d.Second.Param - endAllowedInterval.End))
                        {
                            endAllowedInterval = new Interval(endAllowedInterval.Start, int2d.Second.Param);
                        }
                        else if (Accuracy.LengthIsNegative(int2d.Second.Param - end.Param)
                            && Accuracy.LengthIsPositive(int2d.Second.Param - endAllowedInterval.Start))
                        {
                            endAllowedInterval = new Interval(int2d.Second.Param, endAllowedInterval.End);
                        }
                    }
                }

                foreach (var curve in apolloniusCurves)
                {
                    // A degenerate point solution cannot act as a fillet.
                    if (curve is IPointCurve)
                        continue;

                    ITrimmedCurve candidateFillet = TrimmedCurve.Create(curve);

                    if (!TryGetBestIntersection(candidateFillet, startTrimmedCurve, start.Point, startAllowedInterval,
                        out double distanceToStartCurve, out Point3D newStartPoint))
                        continue;

                    if (!TryGetBestIntersection(candidateFillet, endTrimmedCurve, end.Point, endAllowedInterval,
                        out double distanceToEndCurve, out Point3D newEndPoint))
                        continue;

                    // The rank adds the two distances and weights unequal movement tenfold. For
                    // example, distances of 1 and 3 give 4 + 20 = 24, while 2 and 2 give 4.
                    double rank = distanceToStartCurve + distanceToEndCurve + 10 * Math.Abs(distanceToStartCurve - distanceToEndCurve);

                    if (curve is ICircle curveCircle)
                    {
                        if (oldFilletIntervalType == FilletIntervalType.FullCircle)
                        {
                            if (oldFilletCircle != null)
                                candidateFillet = TrimmedCurve.Create(new Circle(curveCircle.Origin, oldFilletCircle.DirX, oldFilletCircle.DirY, curveCircle.Radius));
                        }
                        else
                        {
                            candidateFillet = new Arc(curveCircle.Origin, newStartPoint, newEndPoint, plane.DirZ);
                            // The arc is rebuilt the other way round if the first winding misses
                            // thruPoint.
                            if (!candidateFillet.ContainsPoint(thruPoint))
                                candidateFillet = new Arc(curveCircle.Origin, newStartPoint, newEndPoint, -plane.DirZ);

                            var candidateIntervalType = GetFilletIntervalType(candidateFillet);

                            //we now have to scrutinize the type of fillet we are creating to ensure well defined behaviour
                            if (candidateIntervalType != oldFilletIntervalType
                                && candidateIntervalType != FilletIntervalType.EqualTo180
                                && oldFilletIntervalType != FilletIntervalType.EqualTo180)
                                continue;
                        }
                    }

                    candidateTuple.Add(new Pair<ITrimmedCurve, double>(candidateFillet, rank));
                }

                if (candidateTuple.Count == 0)
                    return TryGetHelper.Failed(out fillet);

                candidateTuple.Sort((a, b) => a.Second.CompareTo(b.Second));

                // Among candidates sorted by rank, the best one keeping the old circle's normal is
                // taken first, which keeps the winding.
                if (oldFilletCircle != null)
                {
                    foreach (var pair in candidateTuple)
                    {
                        var circle = pair.First.GetCurve<ICircle>();

                        if (circle != null && circle.DirZ == oldFilletCircle.DirZ)
                        {
                            fillet = pair.First;
                            return true;
                        }
                    }
                }

                fillet = candidateTuple[0].First;
                return true;
            }
        }

        public static double GetBestDistance(ITrimmedCurve curve1, ITrimmedCurve curve2, Point3D startPoint)
        {
            while (true)
            {
                var intersections = TrimHelper.IntersectCurves(curve1, curve2);

                // The result is infinity when the curves do not intersect.
                double distance = double.PositiveInfinity;
                foreach (var int2d in intersections)
                {
                    var sideDistance = (int2d.Point - startPoint).Magnitude;

                    if (Accuracy.LengthIsNegative(sideDistance - distance))
                        distance = sideDistance;
                }

                return distance;
            }
        }

        private static bool NumericDragFillet(IPlane plane, ITrimmedCurve oldFilletCurve, ITrimmedCurve curve1, ITrimmedCurve curve2,
            Point3D thruPoint, out ITrimmedCurve fillet)
        {
            while (true)
            {
                ICircle oldFilletCircle = oldFilletCurve.GetCurve<ICircle>();

                // A non-circular fillet is replaced by the arc through its start, end and mid
                // points; if that gives no circle, a circle centred at the midpoint is used so the
                // solve still has a seed.
                if (oldFilletCircle == null)
                {
                    ITrimmedCurve curve = ArcFactory.CreateThreePointArc(oldFilletCurve.StartPoint, oldFilletCurve.EndPoint, oldFilletCurve.MidPoint);
                    if (curve == null)
                        return TryGetHelper.Failed(out fillet);

                    oldFilletCircle = curve.GetCurve<ICircle>();
                    if (oldFilletCircle == null)
                    {
                        Point3D center = oldFilletCurve.MidPoint;
                        Direction dirX = (oldFilletCurve.StartPoint - center).Direction;
                        oldFilletCircle = new Circle(center, dirX, Vector.Cross(plane.DirZ, dirX).Direction, (oldFilletCurve.StartPoint - center).Magnitude);
                    }
                }

                fillet = null;

                Point3D point1;
                Point3D point2;

                Vector offset;

                // An open fillet is moved by the same displacement that carries its midpoint to
                // thruPoint.
                if (!TrimmedCurve.IsPeriodic(oldFilletCurve))
                {
                    point1 = oldFilletCurve.StartPoint;
                    point2 = oldFilletCurve.EndPoint;

                    offset = thruPoint - oldFilletCurve.MidPoint;
                }
                else
                {
                    ICollection<ICurveCurveIntPoint> intersections = TrimHelper.IntersectCurves(curve1, oldFilletCurve);

                    Direction dir1;
                    Direction dir2;

                    if (intersections.Count > 0)
                    {
                        point1 = intersections.GetFirstMember().Point;
                        dir1 = intersections.GetFirstMember().First.Tangent;
                    }
                    else
                        return false;

                    intersections = TrimHelper.IntersectCurves(curve2, oldFilletCurve);

                    if (intersections.Count > 0)
                    {
                        point2 = intersections.GetFirstMember().Point;
                        dir2 = intersections.GetFirstMember().First.Tangent;
                    }
                    else
                        return false;

                    // The two tangents are aligned so that their sum is a usable bisector.
                    if (Accuracy.LengthIsNegative(Vector.Dot(dir1, dir2)))
                        dir2 = -dir2;

                    var offsetVector = point2 - point1;

                    // The bisector is taken at unit length from the chord midpoint to find a
                    // reference point on the old circle, and the shift is measured from there.
                    Point3D thruPointTemp = point1 + (offsetVector / 2) + (dir1 + dir2).Direction.UnitVector;

                    offset = thruPoint - oldFilletCurve.ProjectPoint(thruPointTemp).Point;
                }

                //To ensure well behaved derivatives and sign, define start and end points correctly
                ICurveEvaluation evalStart = curve1.ProjectPointToCurve(point1 + offset);
                ICurveEvaluation evalEnd = curve2.ProjectPointToCurve(point2 + offset);

                // Each sign places the centre on the side of its curve that faces the other fillet
                // end.
                int sign1 = Vector.Dot(Vector.Cross(plane.DirZ, evalStart.Tangent),
                    point2 - point1) > 0 ? 1 : -1;

                int sign2 = Vector.Dot(Vector.Cross(plane.DirZ, evalEnd.Tangent),
                    point1 - point2) > 0 ? 1 : -1;

                // thruPoint can sometimes lie on the wrong side of a curve; project it back onto that curve.
                if (sign1 * Vector.Dot(Vector.Cross(plane.DirZ, evalStart.Tangent),
                    thruPoint - point1) < 0)
                {
                    thruPoint = curve1.ProjectPointToCurve(thruPoint).Point;
                }
                else if (sign2 * Vector.Dot(Vector.Cross(plane.DirZ, evalEnd.Tangent),
                    thruPoint - point2) < 0)
                {
                    thruPoint = curve2.ProjectPointToCurve(thruPoint).Point;
                }

                Point3D originGuess = oldFilletCircle.Origin + offset;

                double[] guess = new double[5];
                guess[0] = evalStart.Param;
                guess[1] = evalEnd.Param;

                ParamUV paramUV = plane.ProjectPoint(originGuess).Param;
                guess[2] = paramUV.U;
                guess[3] = paramUV.V;
                guess[4] = oldFilletCircle.Radius;

                Fillet2DMoveHelper helper = new Fillet2DMoveHelper(
                    curve1.Curve, sign1, curve2.Curve, sign2, thruPoint, plane);

                NewtonResult solveResult = Newton.Solve(helper, guess);

                //Solve so that the circle is tangent to the curve at the second Param
                if (solveResult != NewtonResult.NewtonConverged)
                    return false;

                var radius = guess[4];

                ICurveEvaluation curveEvaluation1 = curve1.Evaluate(guess[0]);
                Point3D point1Solved = curveEvaluation1.Point;
                Point3D point2Solved = curve2.Evaluate(guess[1]).Point;

                // The centre is rebuilt from the solved tangency on curve1 rather than the solved
                // UV values.
                originGuess = point1Solved + (sign1 * radius * Vector.Cross(plane.DirZ, curveEvaluation1.Tangent));

                // A zero or NaN radius leaves no valid circle.
                if (point1Solved == originGuess || Double.IsNaN(radius))
                    return false;

                if (!TrimmedCurve.IsPeriodic(oldFilletCurve))
                {
                    Direction circleNormal;
                    // The old normal is kept if it is parallel to the plane normal, so the arc
                    // keeps its winding direction.
                    if (oldFilletCircle.DirZ.IsParallelTo(plane.DirZ))
                        circleNormal = oldFilletCircle.DirZ;
                    else
                        circleNormal = plane.DirZ;

                    fillet = new Arc(originGuess, point1Solved, point2Solved, circleNormal);
                }
                else
                {
                    // The solved radius may come out negative, so the full circle uses its
                    // absolute value.
                    radius = Math.Abs(radius);

                    if (Accuracy.LengthIsZero(radius))
                        return false;

                    fillet = TrimmedCurve.Create(new Circle(originGuess, oldFilletCircle.DirX, oldFilletCircle.DirY, radius));
                }

                return true;
            }
        }
    }
}
