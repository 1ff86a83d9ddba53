using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Finds the gaps between curve ends that lie within a tolerance of each other but do not meet,
    /// and closes them by moving the ends to one meeting point.
    /// </summary>
    public static class FixCurveGapsHelper
    {
        /// <summary>
        /// Curve ends that lie close together without meeting.
        /// </summary>
        public class Gap
        {
            internal Gap(ICollection<EndPoint> endPoints)
            {
                EndPoints = endPoints;
            }

            /// <summary>
            /// The curve ends around the gap, at least two, each on another curve.
            /// </summary>
            public ICollection<EndPoint> EndPoints { get; }

            /// <summary>
            /// The edges of a curve edge table that bound the gap; a gap between curve ends has none.
            /// </summary>
            public ICollection<CurveEdgeTable.Edge> Edges { get; } = new CurveEdgeTable.Edge[0];

            /// <summary>
            /// The vertices of a curve edge table at the gap; a gap between curve ends has none.
            /// </summary>
            public ICollection<CurveEdgeTable.Vertex> Vertices { get; } = new CurveEdgeTable.Vertex[0];
        }

        /// <summary>
        /// Finds the gaps among the curves: ends of different curves closer than the tolerance (measured
        /// in the plane when one is given) that do not already meet. With freeEndsOnly, ends that already
        /// meet another end take no part.
        /// </summary>
        public static ICollection<Gap> FindGaps(ICollection<ITrimmedCurve> curves, double tolerance, IPlane plane, bool freeEndsOnly, ITaskTracker taskTracker)
        {
            var ends = new List<EndPoint>();
            foreach (ITrimmedCurve curve in curves)
            {
                if (EndPoint.IsValidOwner(curve))
                {
                    ends.Add(new EndPoint(curve, true));
                    ends.Add(new EndPoint(curve, false));
                }
            }

            Func<EndPoint, Point3D> position = end => plane == null ? end.Point : plane.ProjectPoint(end.Point).Point;
            List<EndPoint> candidates = ends;
            if (freeEndsOnly)
                candidates = ends.Where(end => !ends.Any(other => !ReferenceEquals(other, end) && Meet(other.Point, end.Point))).ToList();

            Func<EndPoint, IEnumerable<EndPoint>> getAdjacent = end => candidates.Where(other =>
                other.TrimmedCurveOwner != end.TrimmedCurveOwner &&
                !Meet(other.Point, end.Point) &&
                (position(other) - position(end)).Magnitude <= tolerance);

            var gaps = new List<Gap>();
            foreach (HashSet<EndPoint> group in candidates.GroupItemsIntoConnectedComponents(getAdjacent))
            {
                if (group.Count > 1)
                    gaps.Add(new Gap(group.ToList()));
            }
            return gaps;
        }

        /// <summary>
        /// Closes each gap by moving its ends to one meeting point: the end of the first curve that is no
        /// line (such a curve can only be retrimmed along itself), else the centre of the ends, put on the
        /// plane when one is given. Lines are rebuilt to the meeting point, other curves retrimmed to it.
        /// A gap whose ends cannot all reach the point is left as it is and given back in unfixableGaps.
        /// </summary>
        /// <returns>each changed curve with the curve that replaces it</returns>
        public static IDictionary<ITrimmedCurve, ITrimmedCurve> FixGaps(IEnumerable<Gap> gaps, IPlane plane, out ICollection<Gap> unfixableGaps)
        {
            var fixedCurves = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
            var unfixable = new List<Gap>();
            foreach (Gap gap in gaps)
            {
                EndPoint onCurve = gap.EndPoints.FirstOrDefault(end => !(end.TrimmedCurveOwner.Curve is ILine));
                Point3D meet = onCurve != null
                    ? onCurve.Point
                    : gap.EndPoints.Aggregate(Point3D.Origin, (sum, end) => sum + end.Point) * (1.0 / gap.EndPoints.Count);
                if (onCurve == null && plane != null)
                    meet = plane.ProjectPoint(meet).Point;

                var changes = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
                bool closed = true;
                foreach (EndPoint end in gap.EndPoints)
                {
                    ITrimmedCurve original = end.TrimmedCurveOwner;
                    ITrimmedCurve current;
                    if (!changes.TryGetValue(original, out current) && !fixedCurves.TryGetValue(original, out current))
                        current = original;
                    ITrimmedCurve moved = MoveEnd(current, end.IsStart, meet);
                    if (moved == null)
                    {
                        closed = false;
                        break;
                    }
                    changes[original] = moved;
                }

                if (!closed)
                {
                    unfixable.Add(gap);
                    continue;
                }
                foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> change in changes)
                    fixedCurves[change.Key] = change.Value;
            }

            unfixableGaps = unfixable;
            return fixedCurves;
        }

        /// <summary>
        /// Closes the gaps between the path curves of beams (a beam sketch's curves) as FixGaps closes
        /// them: the ends of each gap moved to one meeting point, the gaps that can't be closed given
        /// back in unfixableGaps.
        /// </summary>
        /// <returns>each changed curve with the curve that replaces it</returns>
        public static IDictionary<ITrimmedCurve, ITrimmedCurve> FixGapsForBeams(IEnumerable<Gap> gaps, IPlane plane, out ICollection<Gap> unfixableGaps)
        {
            return FixGaps(gaps, plane, out unfixableGaps);
        }

        /// <summary>
        /// For each curve to remove: the curve itself (Item1, the curves to delete) and the gap its
        /// removal leaves between the ends of the other curves that met its ends (Item2; null when fewer
        /// than two ends met it).
        /// </summary>
        public static IEnumerable<Tuple<ICollection<ITrimmedCurve>, Gap>> FixGapsAroundCurves(ICollection<ITrimmedCurve> curves, ICollection<ITrimmedCurve> curvesToRemove)
        {
            foreach (ITrimmedCurve removed in curvesToRemove)
            {
                var ends = new List<EndPoint>();
                foreach (ITrimmedCurve curve in curves)
                {
                    if (curvesToRemove.Contains(curve) || !EndPoint.IsValidOwner(curve))
                        continue;
                    foreach (var end in new[] { new EndPoint(curve, true), new EndPoint(curve, false) })
                    {
                        if (Meet(end.Point, removed.StartPoint) || Meet(end.Point, removed.EndPoint))
                            ends.Add(end);
                    }
                }
                yield return Tuple.Create<ICollection<ITrimmedCurve>, Gap>(new[] { removed }, ends.Count > 1 ? new Gap(ends) : null);
            }
        }

        static bool Meet(Point3D a, Point3D b)
        {
            return (a - b).Magnitude <= Accuracy.LinearResolution;
        }

        /// <summary>
        /// The curve with its start (or end) at the point, or null when it cannot get there.
        /// </summary>
        static ITrimmedCurve MoveEnd(ITrimmedCurve curve, bool atStart, Point3D point)
        {
            if (Meet(atStart ? curve.StartPoint : curve.EndPoint, point))
                return curve;
            if (curve.Curve is ILine)
                return atStart ? LineSegment.Create(point, curve.EndPoint) : LineSegment.Create(curve.StartPoint, point);

            ITrimmedCurve retrimmed = TrimmedCurve.Retrim(curve, point, atStart);
            return Meet(atStart ? retrimmed.StartPoint : retrimmed.EndPoint, point) ? retrimmed : null;
        }
    }
}
