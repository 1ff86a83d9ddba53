/*
 * Finds chains of sketch curves joined end to end, and the routes along such a chain between two
 * given curves. The public GetSimplePath builds a SketchRelationshipCache over the candidate
 * curves and treats overlapping coincident curves as one group. It walks from the start curve's
 * start point and then, unless that walk closes into a loop, from its end point, stopping at a
 * branch, a dead end or a periodic curve. GetAllRoutes cuts that chain at both curves with
 * GetRoute in each direction and orders the results by the approximate length from GetLength.
 * GetShortestRoute keeps the first of them.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Collections;
    using Geometry;
    using Modeler;

    public static class SketchConnectivityHelper
    {
        /// <summary>
        /// Returns the shorter route from GetAllRoutes, or an empty list when the curves are the
        /// same, do not lie on one chain, or no route is found.
        /// </summary>
        public static ICollection<ISketchCurve> GetShortestRoute(ISketchCurve sketchCurveA, ISketchCurve sketchCurveB, IList<ISketchCurve> allCurves)
        {
            ICollection<ICollection<ISketchCurve>> routes = GetAllRoutes(sketchCurveA, sketchCurveB, allCurves);
            return routes.Any() ? routes.First() : EmptyList<ISketchCurve>.Default;
        }

        /// <summary>
        /// Each route starts with one given curve, ends with the other and holds the curves between
        /// them in chain order; there are at most two routes, shortest first.
        /// </summary>
        public static ICollection<ICollection<ISketchCurve>> GetAllRoutes(ISketchCurve sketchCurveA, ISketchCurve sketchCurveB, IList<ISketchCurve> allCurves)
        {
            if (sketchCurveA == sketchCurveB) return EmptyList<ICollection<ISketchCurve>>.Default;

            // When a curve is missing from the candidate list, its siblings from its parent are
            // added, so a walk can still start from it.
            if (!allCurves.Contains(sketchCurveA)) allCurves = CompoundList<ISketchCurve>.Create(allCurves, sketchCurveA.Parent.GetChildren<ISketchCurve>());
            if (!allCurves.Contains(sketchCurveB)) allCurves = CompoundList<ISketchCurve>.Create(allCurves, sketchCurveB.Parent.GetChildren<ISketchCurve>());
            // Distinct removes the duplicates that the widening adds when both curves share a
            // parent.
            allCurves = allCurves.Distinct().ToList();

            bool periodic;
            // The chain is built from A only; B must lie on it, or the two curves are not
            // connected.
            ICollection<ISketchCurve> route = GetSimplePath(sketchCurveA, allCurves, out periodic);
            if (!route.Contains(sketchCurveB)) return EmptyList<ICollection<ISketchCurve>>.Default;

            double lengthA;
            // Both directions are tried because on an open chain the list holds A and B in only
            // one order, while on a closed loop both ways round are valid.
            ICollection<ISketchCurve> routeA = GetRoute(route, sketchCurveA, sketchCurveB, periodic, out lengthA);
            double lengthB;
            ICollection<ISketchCurve> routeB = GetRoute(route, sketchCurveB, sketchCurveA, periodic, out lengthB);

            // CompareLength applies the Accuracy tolerance; when it does not report lengthA as
            // shorter, routeB comes first.
            if (routeA.Count > 0 && routeB.Count > 0)
                return (Accuracy.CompareLength(lengthA, lengthB) < 0) ? new[] { routeA, routeB } : new[] { routeB, routeA };
            else if (routeA.Count == 0 && routeB.Count == 0)
                return EmptyList<ICollection<ISketchCurve>>.Default;
            else if (routeA.Count == 0)
                return new[] { routeB };
            else
                return new[] { routeA };
        }

        /// <summary>
        /// Walks the list from A, collecting every curve up to B, and sums GetLength over the
        /// curves strictly between them; A and B add no length. Returns an empty result with zero
        /// length when A equals B or B never follows A.
        /// </summary>
        static ICollection<ISketchCurve> GetRoute(ICollection<ISketchCurve> loop, ISketchCurve sketchCurveA, ISketchCurve sketchCurveB, bool isPeriodic, out double length)
        {
            if (sketchCurveA == sketchCurveB)
            {
                length = 0;
                return EmptyCollection<ISketchCurve>.Default;
            }

            bool started = false;
            length = 0;
            ICollection<ISketchCurve> subLoop = new List<ISketchCurve>();
            // A closed loop is scanned twice so the route can wrap past the end of the list: for
            // loop [c0, c1, c2, c3], A = c2 and B = c0 give [c2, c3, c0] with the length of c3
            // only.
            for (int i = 0; i < (isPeriodic ? 2 : 1); ++i)
            {
                foreach (ISketchCurve member in loop)
                {
                    if (member == sketchCurveA)
                    {
                        subLoop.Add(member);
                        started = true;
                        continue;
                    }
                    if (started && member == sketchCurveB)
                    {
                        subLoop.Add(member);
                        return subLoop;
                    }
                    if (started)
                    {
                        subLoop.Add(member);
                        length += GetLength(member.TrimmedCurve);
                    }
                }
            }
            // Reached when B never followed A, so the partial length is discarded.
            length = 0;
            return EmptyCollection<ISketchCurve>.Default;
        }

        /// <summary>
        /// Returns the curves of the chain through sketchCurve. isPeriodic tells whether the chain
        /// closes; if it does, the order runs from the start curves onward, otherwise from one free
        /// end to the other.
        /// </summary>
        public static IList<ISketchCurve> GetSimplePath(ISketchCurve sketchCurve, IList<ISketchCurve> allCurves, out bool isPeriodic)
        {
            isPeriodic = false;
            if (!allCurves.Contains(sketchCurve)) allCurves = CompoundList<ISketchCurve>.Create(allCurves, sketchCurve.Parent.GetChildren<ISketchCurve>()).ToList();
            // A curve that is periodic on its own, such as a full circle, has no ends to follow
            // and yields an empty path.
            if (sketchCurve.IsPeriodic) return EmptyList<ISketchCurve>.Default;

            // the plan, use two steps - first figure out what the primary loop is (not dependent on the original curve)
            // second walk to figure out what the path is between the first and second
            SketchRelationshipCache relationships = new SketchRelationshipCache(allCurves);

            IList<ISketchCurve> startCurves;
            ICollection<ICurveRelationship> nextRelationships;
            ITrimmedCurve trimmedCurve;
            // startCurves holds sketchCurve together with any curves coincident with it, and
            // nextRelationships holds their relationships to other curves.
            relationships.GetCoincidentCurvesAndRelationships(sketchCurve, out startCurves, out nextRelationships, out trimmedCurve);

            List<ISketchCurve> loop = new List<ISketchCurve>(startCurves);
            bool periodic;
            loop.AddRange(GetSimplePath(startCurves, true, nextRelationships, relationships, out periodic));
            // A walk from the start point that closes already covers the whole loop, so the
            // end-point walk is skipped.
            if (periodic)
            {
                isPeriodic = true;
                return loop;
            }

            List<ISketchCurve> route = new List<ISketchCurve>();
            // Reversing puts the far end of the start-point walk first, so the end-point walk can
            // be appended and the result reads as one continuous chain.
            route.AddRange(loop.InReverse());
            route.AddRange(GetSimplePath(startCurves, false, nextRelationships, relationships, out periodic));
            return route;
        }

        /// <summary>
        /// Walks away from the current group through its start point when startOrEnd is true,
        /// otherwise through its end point, collecting each group of curves it reaches. periodic is
        /// set true only when the walk stops at a group that shares a curve with those already
        /// collected.
        /// </summary>
        static IEnumerable<ISketchCurve> GetSimplePath(IList<ISketchCurve> startCurves, bool startOrEnd, ICollection<ICurveRelationship> nextRelationships, SketchRelationshipCache relationships, out bool periodic)
        {
            periodic = false;
            ITrimmedCurve trimmedCurve = null;
            // Overlapping coincident curves are represented by their common curve, so the junction
            // is taken at an end of the shared part; when no composite forms, the first curve
            // stands for the group.
            if (startCurves.Count > 1)
            {
                OverlappingCompositeCurve compCurve = OverlappingCompositeCurve.Create(startCurves.ConvertAll(s => s.TrimmedCurve));

                if (compCurve != null)
                    trimmedCurve = compCurve.CommonCurve;
            }

            if (trimmedCurve == null)
                trimmedCurve = startCurves.GetFirstMember().TrimmedCurve;

            List<ISketchCurve> route = new List<ISketchCurve>();
            while (true)
            {
                if (TrimmedCurve.IsPeriodic(trimmedCurve))
                {
                    periodic = false;
                    return route;
                }

                Point3D junction = startOrEnd ? trimmedCurve.StartPoint : trimmedCurve.EndPoint;
                trimmedCurve = null;
                ICurveRelationship junctionRelationship;
                // Exactly one live curve must touch the junction with one of its end points; none
                // means a dead end, more than one means a branch, and either ends the walk.
                if (nextRelationships.Filter(r => r.FirstCurveEvaluation.Point == junction && !r.SecondCurve.IsDeleted && r.SecondCurvePoint != null &&
                    r.SecondCurvePoint.Evaluation is Geometry.EndPoint).TryGetSingleMember(out junctionRelationship) == false)
                    return route;

                IList<ISketchCurve> curves;
                ITrimmedCurve commonCurve;
                relationships.GetCoincidentCurvesAndRelationships(junctionRelationship.SecondCurve, out curves, out nextRelationships, out commonCurve);
                if (curves.Count > 1)
                {
                    var compCurve = OverlappingCompositeCurve.Create(curves.ConvertAll(s => s.TrimmedCurve));

                    if (compCurve != null)
                        trimmedCurve = compCurve.CommonCurve;
                }

                if (trimmedCurve == null)
                    trimmedCurve = curves.GetFirstMember().TrimmedCurve;

                // The next junction is at the end opposite the one that was met: arriving at the
                // start point sends the walk out through the end point.
                if (junction == trimmedCurve.StartPoint)
                    startOrEnd = false;
                else if (junction == trimmedCurve.EndPoint)
                    startOrEnd = true;
                else
                {
                    // When the junction is not at an end of the group's common curve, the walk
                    // falls back to the single curve reached and keeps only that curve's
                    // relationships; if the junction is not at its ends either, the walk stops.
                    trimmedCurve = junctionRelationship.SecondCurve.TrimmedCurve;
                    nextRelationships = nextRelationships.Filter(r => r.FirstCurve == junctionRelationship.SecondCurve);

                    if (junction == trimmedCurve.StartPoint)
                        startOrEnd = false;
                    else if (junction == trimmedCurve.EndPoint)
                        startOrEnd = true;
                    else
                        return route;
                }

                // Meeting an already collected curve means the walk has come back round, which
                // marks the chain as periodic.
                if (curves.ContainsAny(route))
                    break;

                route.AddRange(curves);
            }
            periodic = true;
            return route;
        }

        /// <summary>
        /// Approximates arc length by two chords through the midpoint: a straight segment of length
        /// 10 gives 5 + 5 = 10, while a half circle of radius 1 gives about 2.83 rather than π.
        /// </summary>
        static double GetLength(ITrimmedCurve trimmedCurve)
        {
            return (trimmedCurve.StartPoint - trimmedCurve.MidPoint).Magnitude + (trimmedCurve.EndPoint - trimmedCurve.MidPoint).Magnitude;
        }
    }
}
