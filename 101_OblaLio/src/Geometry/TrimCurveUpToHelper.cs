/*
 * Extends or retrims one end of a trimmed curve so it reaches a target surface, plane, point or
 * curve, and trims two curve parts back to a shared intersection. ExtendCurvePointUpTo reduces a
 * surface or plane target to the nearest intersection point, then treats point and curve targets
 * alike by passing them to ReconnectBothOrUpToClosest. That method tries ReconnectBoth first and
 * falls back to the modeler's closest-span query. When the parts do not meet, ReconnectBoth grows
 * spline ends with ExtendSplinesToMeet, which casts outward rays with GetIntersectLineForExtend
 * and lengthens splines with ExtendAsNurbsCurve. All geometry work goes through the static
 * DefaultModeler.Modeler, which must already be started.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Geometry
{
    public class TrimCurveUpToHelper
    {
        /// <summary>
        /// Returns a new trimmed curve whose start (isStart true) or end reaches target, or null
        /// when no reach is found. A surface or plane target is first turned into a point target at
        /// the nearest intersection, and the curve branch below then does the actual trimming.
        /// </summary>
        public static ITrimmedCurve ExtendCurvePointUpTo(ITrimmedCurve trimmedCurve, bool isStart, IHasGeometry target)
        {
            while (trimmedCurve != null)
            {
                // The end being moved: the interval's low bound for the start, its high bound for
                // the end.
                var paramPoint = new ParamPoint(trimmedCurve, isStart
                    ? trimmedCurve.Interval[0]
                    : trimmedCurve.Interval[1]);
                if (target is IHasSurface)
                {
                    ICollection<ISurfaceCurveIntPoint> intersections = null;
                    // Stays identity unless the target is a TransformedFace; then the curve is
                    // moved into the master face's space for intersecting, and the hits are
                    // evaluated back on the original curve.
                    var surfaceTransform = Matrix.Identity;
                    if (target is ITrimmedSurface trimmedSurface)
                    {
                        var s = trimmedSurface;
                        var curve = trimmedCurve;
                        if (s is TransformedFace transfromedFace)
                        {
                            surfaceTransform = transfromedFace.Transform;
                            s = transfromedFace.Master;
                        }

                        // Applying the inverse transform puts the curve in the same space as the
                        // untransformed master surface.
                        if (!surfaceTransform.IsIdentity)
                            curve = TrimmedCurve.Create(trimmedCurve, surfaceTransform.Inverse);

                        // The underlying untrimmed curve is intersected, so hits beyond the
                        // current trim range are found; that is what lets the end be extended
                        // rather than only shortened.
                        intersections = s.IntersectCurve(TrimmedCurve.Create(curve.Curve));

                        var plane = s.GetSurface<IPlane>();
                        // Fallback when the face gives no hit: for a line or circle on a planar
                        // face, the face's plane is intersected instead, which ignores the face
                        // boundary.
                        if ((intersections == null || intersections.Count == 0) && plane != null &&
                            (curve.IsGeometry<ILine>() || curve.IsGeometry<ICircle>()))
                            intersections = plane.IntersectLineOrCircle(curve.Curve);
                    }
                    else if (target is IPlane p)
                    {
                        // A spline is intersected through a temporary sheet body on the plane,
                        // sized by the curve's bounding box; the body is disposed right after use.
                        if (trimmedCurve.IsGeometry<ISpline>())
                        {
                            var box = trimmedCurve.GetBoundingBox(Matrix.Identity);

                            var body = DefaultModeler.Modeler.CreateModel().CreateSheet(p, box);

                            if (body != null)
                            {
                                intersections =
                                    body.Faces.GetFirstMember().IntersectCurve(trimmedCurve);
                                body.Dispose();
                            }

                            // No hit on the spline itself: a straight line is cast from the end
                            // along the outward tangent (negated at the start), and its hit with
                            // the plane sets how far to extend.
                            if (intersections == null || intersections.Count == 0)
                            {
                                var extendLine =
                                    new Line(paramPoint.Point, isStart ? -paramPoint.Tangent : paramPoint.Tangent);
                                var extendAtParam =
                                    Plane.IntersectPlaneAndLine(p, extendLine);

                                // A null result means the line misses the plane; nothing is
                                // returned here, so intersections stays empty and the code below
                                // returns null.
                                if (extendAtParam?.Param is double paramA)
                                {
                                    // The straight extension runs from the end point (line
                                    // parameter 0) to the plane hit.
                                    var extendLong = new TrimmedCurve(extendLine, new Interval(0, paramA));
                                    var extendLongSpline = trimmedCurve.GetGeometry<ISpline>();
                                    // If the spline's full parameter span is longer than the
                                    // trimmed span, it is cut to the trim first, so the combined
                                    // result continues from the visible end.
                                    if (Accuracy.LengthIsPositive(
                                        extendLongSpline.GetInterval().Span - trimmedCurve.Interval.Span))
                                        extendLongSpline = extendLongSpline.Subset(trimmedCurve.Interval);

                                    var extensionSpline = DefaultModeler.Modeler.ConvertToSpline(
                                        extendLong, false,
                                        Accuracy.LengthAccuracy);
                                    return TrimmedCurve.Create(DefaultModeler.Modeler.CombineSplines(
                                        extendLongSpline, extensionSpline, true));
                                }
                            }
                        }
                        else
                        {
                            // A line or circle is intersected with the plane along its whole
                            // untrimmed curve.
                            intersections = p.IntersectLineOrCircle(trimmedCurve.Curve);
                        }
                    }

                    if (intersections == null) return null;
                    Point3D? closestPoint = null;
                    double closestDistance = 0;
                    foreach (var intersection in intersections)
                    {
                        // This is an absolute parameter difference, so the hit nearest the end in
                        // parameter wins. For example, with the end at param 2 and hits at 1 and
                        // 5, the distances are 1 and 3 and the hit at 1 is kept.
                        var distance = Math.Abs(intersection.Second.Param - paramPoint.Param);

                        // CompareDoubles returning -1 means smaller beyond tolerance, so among
                        // hits at nearly equal distance the first one found is kept.
                        if (closestPoint == null || Accuracy.CompareDoubles(distance, closestDistance) == -1)
                        {
                            // With a transform, the hit point lies in the master's space, so the
                            // point is taken from the untransformed curve at the hit's parameter
                            // instead.
                            closestPoint = surfaceTransform.IsIdentity
                                ? intersection.Point
                                : new ParamPoint(trimmedCurve, intersection.Second.Param).Point;
                            closestDistance = distance;
                        }
                    }

                    if (closestPoint == null)
                        return null;

                    // From here on the surface case is handled like a point target by the curve
                    // branch below.
                    target = new PointGeometryCurve(closestPoint.Value);
                }

                if (target is IHasCurve hasCurve)
                {
                    var pointGeometry = target.GetGeometry<IPointCurve>();
                    if (pointGeometry != null)
                    {
                        // If the point resolves to an end of the curve there is nothing to extend:
                        // the requested end gives null, the opposite end of a periodic curve gives
                        // the whole untrimmed curve, and any other case gives null.
                        var endPoint = EndPoint.GetCurvePoint(trimmedCurve, pointGeometry.Origin);
                        if (endPoint != null)
                        {
                            if (endPoint.IsStart == isStart)
                                return null;
                            if (trimmedCurve.Parameterization.IsPeriodic)
                                return TrimmedCurve.Create(trimmedCurve.Curve);
                            return null;
                        }
                    }

                    var targetTrimmedCurve = target as ITrimmedCurve;
                    // A curve target with no trim is wrapped over its full curve; the parameter
                    // halfway through its interval gives the target ParamPoint.
                    var targetCurve = targetTrimmedCurve ?? TrimmedCurve.Create(((IHasCurve)target).Curve);
                    var targetPoint = new ParamPoint(targetCurve, targetCurve.Interval[0.5]);

                    if (paramPoint.Curve is ILine line1 && targetPoint.Curve is ILine line2)
                    {
                        // Parallel lines have no single crossing, so the curve is retrimmed
                        // instead to run from its fixed end to the projection of the nearer end of
                        // the target segment.
                        if (line1.Direction.IsParallelTo(line2.Direction) && targetTrimmedCurve != null)
                        {
                            // measure the distances to each end to determine which end is closer
                            // always take the closer end
                            var distanceSquared1 =
                                Point3D.GetDistanceSquaredOfTwoPoints(paramPoint.Point, targetTrimmedCurve.StartPoint);
                            var distanceSquared2 =
                                Point3D.GetDistanceSquaredOfTwoPoints(paramPoint.Point, targetTrimmedCurve.EndPoint);

                            var priorityToExtend = distanceSquared1 < distanceSquared2
                                ? targetTrimmedCurve.StartPoint
                                : targetTrimmedCurve.EndPoint;

                            var projectParam2 = trimmedCurve.ProjectPointToCurve(priorityToExtend).Param;
                            // The fixed end is the opposite one. For example, with interval
                            // [0,10], isStart true and the nearer target end projecting to -3,
                            // CreateInterval gets 10 and -3.
                            var extendingTo = isStart ? trimmedCurve.Interval.End : trimmedCurve.Interval.Start;
                            return new TrimmedCurve(trimmedCurve.Curve,
                                trimmedCurve.Curve.Parameterization.CreateInterval(extendingTo, projectParam2));
                        }
                    }

                    // Only the curve's own end is fixed here; the target side is passed as null so
                    // its end is left free.
                    if (ReconnectBothOrUpToClosest(ref paramPoint, ref targetPoint, isStart, null))
                        return paramPoint.TrimmedCurveOwner;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Trims both parts to their mutual intersection through ReconnectBoth; if that fails and
        /// they are not parallel lines, each part is retrimmed at the points where the two full
        /// curves come closest, as reported by TryGetClosestSpan. Returns false when neither works,
        /// and on success replaces both ParamPoints by reference.
        /// </summary>
        public static bool ReconnectBothOrUpToClosest(ref ParamPoint part1, ref ParamPoint part2, bool? isStart1,
            bool? isStart2)
        {
            while (true)
            {
                if (ReconnectBoth(ref part1, ref part2, isStart1, isStart2))
                    return true;

                var line1 = part1.Curve as ILine;
                var line2 = part2.Curve as ILine;
                // Parallel lines have no single closest pair of points, so the closest-span
                // fallback is skipped.
                if (line1 != null && line2 != null)
                    if (line1.Direction.IsParallelTo(line2.Direction))
                        return false;

                var c1 = TrimmedCurve.Create(part1.Curve);
                var c2 = TrimmedCurve.Create(part2.Curve);

                Point3D result1, result2;
                double resultSpan;
                if (!DefaultModeler.Modeler.TryGetClosestSpan(c1, c2, out result1, out result2, out resultSpan))
                    return false;

                // Each closest point is projected onto its own full curve, and that parameter
                // becomes the new end on the side given by its isStart flag.
                var trimmedCurve1 =
                    TrimmedCurve.Retrim(part1.TrimmedCurveOwner, part1.Curve.ProjectPoint(result1).Param, isStart1.Value);
                var trimmedCurve2 =
                    TrimmedCurve.Retrim(part2.TrimmedCurveOwner, part2.Curve.ProjectPoint(result2).Param, isStart2.Value);

                // The caller's ParamPoints are replaced with clones bound to the retrimmed curves.
                part1 = (ParamPoint)part1.Clone(trimmedCurve1);
                part2 = (ParamPoint)part2.Clone(trimmedCurve2);
                return true;
            }
        }

        /// <summary>
        /// Returns the source with the smallest score, where scoreComparer returning -1 means
        /// strictly better. Ties keep the earliest source, and an empty sequence yields
        /// default(TValue), which is null for reference types and is checked as "no result" by the
        /// caller.
        /// </summary>
        private static TValue GetBestValueWithTolerance<TValue, TScore>(IEnumerable<TValue> sources,
            Converter<TValue, TScore> scorer, Comparison<TScore> scoreComparer)
        {
            while (true)
            {
                var found = default(TValue);
                var foundScore = default(TScore);
                var foundAny = false;
                foreach (var source in sources)
                {
                    var sourceScore = scorer(source);
                    if (!foundAny || scoreComparer(sourceScore, foundScore) == -1)
                    {
                        found = source;
                        foundScore = sourceScore;
                        foundAny = true;
                    }
                }

                return found;
            }
        }

        /// <summary>
        /// Lengthens a trimmed curve by extendDistance in arc length at one end, converting a
        /// non-spline curve to a spline within FitTolerance first. The spline is extended in
        /// parameter by a generous margin, then the exact parameter at the wanted length is found
        /// on it. The original spline is then extended to that exact range and trimmed. Returns
        /// null if any step fails.
        /// </summary>
        private static ITrimmedCurve ExtendAsNurbsCurve(ITrimmedCurve initialCurve, double extendDistance,
            bool extendAtStart)
        {
            while (true)
            {
                // A zero distance returns the input curve as is.
                if (Accuracy.LengthIsZero(extendDistance))
                    return initialCurve;
                var spline = ((IHasCurve)initialCurve).GetCurve<ISpline>() ??
                             DefaultModeler.Modeler.ConvertToSpline(initialCurve, true, Accuracy.FitTolerance);
                if (spline == null) return null;

                // Target length is measured from the spline's range start: the negated distance
                // for the start, the curve length plus the distance for the end. For example,
                // length 20 and distance 3 give -3 at the start and 23 at the end.
                var splineWithExtension = extendAtStart ? -extendDistance : extendDistance;
                var interval = initialCurve.Interval;
                var length = initialCurve.Length;
                if (!extendAtStart)
                    splineWithExtension += length;
                // k is length per unit of parameter, so the margin is five times the estimated
                // parameter distance. For example, length 20 over span 10 gives k 2, and distance
                // 3 gives a margin of 7.5.
                var k = length / interval.Span;

                var extend_mm_fraction = 5 * extendDistance / k;

                // Extend by at least a tenth of the end knot span - just in case if curve head
                // will have some geometric weirdness
                var knots = spline.GetBSplineData().KnotsArray;
                // The first knot span when extending the start, the last one when extending the
                // end.
                var last_knotspan = extendAtStart ? knots[1] - knots[0] : knots[knots.Length - 1] - knots[knots.Length - 2];
                if (extend_mm_fraction < last_knotspan / 10)
                    extend_mm_fraction = last_knotspan / 10;

                var extendingRange = spline.Parameterization.Range;
                var newRange = extendAtStart
                    ? new Interval(extendingRange.Start - extend_mm_fraction, extendingRange.End)
                    : new Interval(extendingRange.Start, extendingRange.End + extend_mm_fraction);

                // This over-extended spline only serves to find the parameter at the target
                // length; the returned curve is rebuilt from the original spline.
                var spline5mm = spline.Extend(newRange, false);

                if (spline5mm != null)
                {
                    if (!spline5mm.TryGetLengthParam(extendingRange.Start, splineWithExtension, out var newEndParam))
                        return null;

                    // extensionRange is the spline's range grown to the found parameter on the
                    // extended side, while newInterval keeps the input trim on the untouched side.
                    var extensionRange = new Interval(extendAtStart ? newEndParam : extendingRange.Start,
                        extendAtStart ? extendingRange.End : newEndParam);
                    var newInterval = new Interval(extendAtStart ? newEndParam : interval.Start,
                        extendAtStart ? interval.End : newEndParam);
                    var lastResortToExtend = spline.Extend(extensionRange, false);
                    if (lastResortToExtend != null)
                        return TrimmedCurve.Create(lastResortToExtend, newInterval);
                }

                return null;
            }
        }

        /// <summary>
        /// Picks which end of the part to extend and returns the curve to intersect from there.
        /// When isStart is null, the end nearer the ParamPoint's parameter is chosen, and the
        /// midpoint counts as the start. A spline gets an outward tangent ray from that end, and
        /// any other curve is returned as its full untrimmed curve. extendPoint receives that end's
        /// point.
        /// </summary>
        private static ITrimmedCurve GetIntersectLineForExtend(ParamPoint paramPoint, ref bool? isStart,
            out Point3D extendPoint)
        {
            while (true)
            {
                isStart = isStart ?? paramPoint.TrimmedCurveOwner.Parameterization.CompareParameters(paramPoint.Param,
                              paramPoint.TrimmedCurveOwner.Interval[0.5]) != 1;
                extendPoint = isStart.Value
                    ? paramPoint.TrimmedCurveOwner.StartPoint
                    : paramPoint.TrimmedCurveOwner.EndPoint;
                if (paramPoint.TrimmedCurveOwner.IsGeometry<ISpline>())
                {
                    var direction = paramPoint.TrimmedCurveOwner.Evaluate(isStart.Value
                        ? paramPoint.TrimmedCurveOwner.Interval.Start
                        : paramPoint.TrimmedCurveOwner.Interval.End).Tangent;
                    if (isStart.Value)
                        direction = -direction;

                    var l = Line.Create(extendPoint, direction);
                    // The ray starts at the end point (parameter 0) and runs to the line's upper
                    // parameter limit, so it only reaches away from the curve.
                    return TrimmedCurve.Create(l, new Interval(0, l.Parameterization.Range.High));
                }

                return TrimmedCurve.Create(paramPoint.TrimmedCurveOwner.Curve);
            }
        }

        /// <summary>
        /// Intersects the two parts' extension curves and picks the crossing with the smallest
        /// summed distance to both ends. Each spline part is then replaced by one extended by five
        /// times the straight distance from its end to that crossing. Returns true only if at least
        /// one spline part was extended, and false when no crossing exists or an extension fails.
        /// </summary>
        private static bool ExtendSplinesToMeet(ref ParamPoint part1, ref ParamPoint part2, bool? isStartN1,
            bool? isStartN2)
        {
            while (true)
            {
                var lineForFirst = GetIntersectLineForExtend(part1, ref isStartN1, out var firstExtendPoint);
                var lineForSecon = GetIntersectLineForExtend(part2, ref isStartN2, out var secondExtendPoint);

                var intersections1 = TrimHelper.IntersectCurves(lineForFirst, lineForSecon);
                // For example, a crossing 2 and 3 away from the ends scores 5 and beats one 1 and
                // 6 away, which scores 7.
                var closest = GetBestValueWithTolerance(intersections1,
                    i => (firstExtendPoint - i.Point).Magnitude + (secondExtendPoint - i.Point).Magnitude,
                    Accuracy.CompareLength);

                if (closest == null)
                    return false;
                var dist = (closest.Point - firstExtendPoint).Magnitude;
                var dist1 = (closest.Point - secondExtendPoint).Magnitude;

                var extendSuccess = false;
                if (part1.TrimmedCurveOwner.IsGeometry<ISpline>())
                {
                    var extended1 = ExtendAsNurbsCurve(part1.TrimmedCurveOwner, 5 * dist, isStartN1.Value);
                    if (extended1 == null)
                        return false;

                    part1 = (ParamPoint)part1.Clone(extended1);
                    extendSuccess = true;
                }

                if (part2.TrimmedCurveOwner.IsGeometry<ISpline>())
                {
                    var extended2 = ExtendAsNurbsCurve(part2.TrimmedCurveOwner, 5 * dist1, isStartN2.Value);
                    if (extended2 == null)
                        return false;
                    part2 = (ParamPoint)part2.Clone(extended2);
                    extendSuccess = true;
                }

                return extendSuccess;
            }
        }

        /// <summary>
        /// Trims both parts to a common intersection and replaces them by reference, returning
        /// false if none can be found or a trim fails. When the parts do not intersect, or
        /// forceExtend is set, spline ends are extended first. With ignoreIntersections, the plain
        /// intersection is also checked for landing on an end of a part. In that case spline ends
        /// may be extended to reach a different crossing, and the end flags may be changed.
        /// </summary>
        public static bool ReconnectBoth(ref ParamPoint part1, ref ParamPoint part2, bool? isStart1, bool? isStart2,
            bool ignoreIntersections = false, bool forceExtend = false)
        {
            while (true)
            {
                // The caller's end flags are saved so the retry near the end starts from them,
                // since the ignoreIntersections branch can overwrite isStart1 and isStart2.
                var oldStart1 = isStart1;
                var oldStart2 = isStart2;

                var intersections = TrimHelper.Intersect(part1, part2, ignoreIntersections);
                // With no intersection, or when forced, the splines are extended toward each other
                // and intersected again; if no spline can be extended, or they still do not meet,
                // this fails.
                if (intersections == null || forceExtend)
                {
                    if (ExtendSplinesToMeet(ref part1, ref part2, isStart1, isStart2))
                    {
                        intersections = TrimHelper.Intersect(part1, part2, ignoreIntersections);
                        if (intersections == null)
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }

                if (ignoreIntersections)
                {
                    var ints2 = TrimHelper.Intersect(part1, part2, false);
                    // Whether the plain intersection differs from the one found with
                    // ignoreIntersections set.
                    var isectionChanged = ints2.Point != intersections.Point;
                    var be1 =
                        TrimmedCurveEvaluationHelper.GetBestEvaluation(part1.TrimmedCurveOwner, ints2.Point) as EndPoint;
                    var be2 =
                        TrimmedCurveEvaluationHelper.GetBestEvaluation(part2.TrimmedCurveOwner, ints2.Point) as EndPoint;

                    // A part needs extending when the plain intersection lands on one of its ends
                    // other than the end being moved, or on any end when no end is requested.
                    var needEx1 = (!isStart1.HasValue && be1 != null) ||
                                  (isStart1.HasValue && be1 != null && isStart1.Value != be1.IsStart);
                    var needEx2 = (!isStart2.HasValue && be2 != null) ||
                                  (isStart2.HasValue && be2 != null && isStart2.Value != be2.IsStart);

                    var needExtend1 = needEx1 && part1.TrimmedCurveOwner.IsGeometry<ISpline>();
                    var needExtend2 = needEx2 && part2.TrimmedCurveOwner.IsGeometry<ISpline>();

                    var advice1 = isStart1;
                    var advice2 = isStart2;

                    // A new crossing is sought only when the two intersections coincide: spline
                    // ends are extended away from the end they touch, and the first crossing of
                    // the extended curves that differs from the plain one is taken.
                    if ((!isectionChanged && (needExtend1 || needExtend2)))
                    {
                        var e1 = part1;
                        var e2 = part2;
                        if (needExtend1)
                            advice1 = !be1.IsStart;
                        if (needExtend2)
                            advice2 = !be2.IsStart;
                        // Extending is tried only if each advised end agrees with any end the
                        // caller fixed.
                        if ((!isStart1.HasValue || isStart1 == advice1) &&
                            (!isStart2.HasValue || isStart2 == advice2) &&
                            ExtendSplinesToMeet(ref e1, ref e2, advice1, advice2))
                        {
                            var intersections1 = TrimHelper.IntersectCurves(e1.TrimmedCurveOwner.Curve,
                                e2.TrimmedCurveOwner.Curve);
                            foreach (var ci in intersections1)
                            {
                                if (ci.Point != ints2.Point)
                                {
                                    intersections = ci;
                                    isectionChanged = true;
                                    // The extended parts are adopted only for the sides that
                                    // needed extending.
                                    if (needExtend1)
                                        part1 = e1;
                                    if (!needExtend2)
                                        break;
                                    part2 = e2;
                                    break;
                                }
                            }
                        }
                    }

                    // Once a different crossing is in use, each part that touched an end is moved
                    // at its opposite end, and the advice is applied only when it agrees with any
                    // caller-fixed ends.
                    if (needEx1 && isectionChanged)
                        advice1 = !be1.IsStart;
                    if (needEx2 && isectionChanged)
                        advice2 = !be2.IsStart;

                    if ((!isStart1.HasValue || isStart1 == advice1) &&
                        (!isStart2.HasValue || isStart2 == advice2))
                    {
                        isStart1 = advice1;
                        isStart2 = advice2;
                    }
                }

                // Each part is cut at its own side of the intersection: First belongs to part1 and
                // Second to part2.
                var newCurve1 = ReconnectBothTrimCurve(part1, intersections.First, isStart1);
                var newCurve2 = ReconnectBothTrimCurve(part2, intersections.Second, isStart2);

                if (newCurve1 == null || newCurve2 == null)
                    return false;

                // If neither trim changed anything, the intersection sat on existing ends, so the
                // step is retried with ignoreIntersections and the original flags; that call
                // cannot recurse again.
                if (!ignoreIntersections &&
                    (newCurve1.Interval == part1.TrimmedCurveOwner.Interval &&
                     newCurve2.Interval == part2.TrimmedCurveOwner.Interval))
                    return ReconnectBoth(ref part1, ref part2, oldStart1, oldStart2, true);

                // A line or arc result is accepted only if it overlaps its old curve by a nonzero
                // amount; splines and point curves skip this check.
                if (newCurve1.IsGeometry<ISpline>() ||
                    newCurve1.IsGeometry<IPointCurve>() ||
                    TrimHelper.CurvesNonZeroOverlap(part1.TrimmedCurveOwner, newCurve1, out _, out _))
                {
                    if (newCurve2.IsGeometry<ISpline>() ||
                        newCurve2.IsGeometry<IPointCurve>() ||
                        TrimHelper.CurvesNonZeroOverlap(part2.TrimmedCurveOwner, newCurve2, out _, out _))
                    {
                        // A zero-span result is not stored, so that part keeps its old curve;
                        // otherwise the ParamPoint is moved to the intersection's parameter on the
                        // new curve.
                        if (!Accuracy.EqualDoubles(newCurve1.Interval.Span, 0))
                        {
                            part1.TrimmedCurveOwner = newCurve1;
                            part1 = part1.Clone(newCurve1.ProjectPoint(intersections.Point).Param);
                        }

                        if (!Accuracy.EqualDoubles(newCurve2.Interval.Span, 0))
                        {
                            part2.TrimmedCurveOwner = newCurve2;
                            part2 = part2.Clone(newCurve2.ProjectPoint(intersections.Point).Param);
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Cuts a part at the intersection and returns the piece to keep. A periodic curve is
        /// opened at the point, and a part whose end is already at the point is returned unchanged.
        /// Otherwise the side comes from isStart, or from Interval.IsParamCloserToStart when
        /// isStart is null.
        /// </summary>
        private static ITrimmedCurve ReconnectBothTrimCurve(ParamPoint paramPoint, ICurveEvaluation intersection,
            bool? isStart)
        {
            while (true)
            {
                if (TrimmedCurve.IsPeriodic(paramPoint.TrimmedCurveOwner))
                    return OpenPeriodicCurve(paramPoint, intersection.Point);

                if (intersection.Point != paramPoint.TrimmedCurveOwner.StartPoint &&
                    intersection.Point != paramPoint.TrimmedCurveOwner.EndPoint)
                {
                    if (!isStart.HasValue)
                        isStart = Interval.IsParamCloserToStart(paramPoint.Curve.Parameterization,
                            paramPoint.TrimmedCurveOwner.Interval, intersection.Param, paramPoint.Param);

                    // A spline is cut with Subset over its whole parameter range rather than the
                    // current trim: true keeps from the intersection to the spline's end, false
                    // from its start to the intersection.
                    if (paramPoint.Curve is ISpline spl)
                    {
                        Interval newInterval;
                        if (isStart.Value)
                            newInterval = new Interval(intersection.Param, spl.GetInterval().End);
                        else
                            newInterval = new Interval(spl.GetInterval().Start, intersection.Param);
                        spl = spl.Subset(newInterval);
                        if (spl == null)
                            return null;
                        return TrimmedCurve.Create(spl);
                    }

                    return TrimmedCurve.Retrim(paramPoint.TrimmedCurveOwner, intersection.Point, isStart.Value);
                }

                return paramPoint.TrimmedCurveOwner;
            }
        }

        /// <summary>
        /// Turns a closed circle or ellipse into an open arc with one end at point; any other curve
        /// comes back as the part's trimmed curve.
        /// </summary>
        private static ITrimmedCurve OpenPeriodicCurve(ParamPoint part, Point3D point)
        {
            while (true)
            {
                if (part.Curve is ICircle crc)
                {
                    // The rebuilt circle has its x-axis through point and its y-axis toward the
                    // side of the ParamPoint, so the arc starts at point and runs first toward the
                    // part.
                    var vectorFromCenter = ((point - crc.Origin).Direction);
                    var vectorFromCenterToPattCent = part.Point - crc.Origin;
                    var c1 = Vector.Cross(vectorFromCenter, vectorFromCenterToPattCent).Direction;
                    // When point and the ParamPoint are in line with the centre, the cross product
                    // is zero and the circle's own normal is used instead.
                    if (c1.IsZero) c1 = crc.DirZ;
                    var c2 = Vector.Cross(c1, vectorFromCenter).Direction;

                    return new TrimmedCurve(new Circle(crc.Origin, vectorFromCenter, c2, crc.Radius),
                        new Interval(0, 6.108));
                }

                if (part.Curve is IEllipse elp)
                {
                    var pparam = elp.ProjectPoint(point).Param;
                    Interval ip;
                    // For an ellipse, the arc ends at point's projected parameter or starts there,
                    // depending on how AngleHelper.ClampAround places the part's parameter
                    // relative to it.
                    if (AngleHelper.ClampAround(part.Param, pparam) < pparam)
                        ip = new Interval(pparam - 6.108, pparam);
                    else
                        ip = new Interval(pparam, pparam + 6.108);

                    return new TrimmedCurve(part.Curve, ip);
                }

                return part.TrimmedCurveOwner;
            }
        }
    }
}
