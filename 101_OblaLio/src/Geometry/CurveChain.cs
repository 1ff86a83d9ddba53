/*
 * Builds and queries a curve made of trimmed segments laid end to end, each with a flag saying
 * whether it is walked backwards. Create turns loose segments into one-segment chains, groups
 * those whose tolerance-inflated bounding boxes overlap, and Merge repeatedly calls Join, which
 * calls DoJoin, to fuse chains whose ends meet. The chain's parameter is arc length from its
 * start. TryGetSegmentAndSegmentParam and GetSegmentInterval convert between that length and a
 * segment's own parameter. WalkSegments uses both to cut an interval of the chain into per-segment
 * pieces, and the bounding box, polyline, curvature and trimming queries build on those pieces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Represents a composite curve where the components may be curves, or the reversal of curves.
    /// The first trimmed curve constrains the curve and defines the "parametric direction" of
    /// the trimmed curve, so support for reversed components allows this class to represent any
    /// OblaLio.Geometry curve chain.
    /// </summary>
    public class CurveChain : ICompositeCurve, ITryGetExtremePointCurve, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve {
        /// <summary>
        /// Segments in chain order; this array and isReversed are parallel and always have the same
        /// length, and every constructor requires at least one segment.
        /// </summary>
        private readonly ITrimmedCurve[] trimmedCurves;
        /// <summary>
        /// True at index i when segment i is walked from its curve's end point to its start point,
        /// so the chain's direction runs against that segment's own parameter.
        /// </summary>
        private readonly bool[] isReversed;
        /// <summary>
        /// Gap below which the chain counts as closed; DoJoin also refuses chains whose tolerance
        /// exceeds the one asked for.
        /// </summary>
        private readonly double tolerance;
        /// <summary>
        /// Cached by Initialize from the first and last segments, honouring their reversal flags;
        /// the arrays are never changed afterwards, so the cache stays valid.
        /// </summary>
        private Point3D startPoint;
        private Point3D endPoint;

        /// <summary>
        /// Wraps each curve in its own chain, then groups the chains that may touch and merges each
        /// group. Chains whose boxes overlap no other chain's box come back unchanged, one per
        /// input curve.
        /// </summary>
        public static ICollection<CurveChain> Create<TTrimmedCurve> (IEnumerable<TTrimmedCurve> curves, double tolerance) where TTrimmedCurve : class,
            ITrimmedCurve {
            var chains = new List<CurveChain> (Walk.Convert (curves, c => new CurveChain (c, tolerance)));
            var chainSet = new Collections.Set<CurveChain> (chains);
            var groups = new List<Collections.Set<CurveChain>> ();
            // Each result pair names two chains whose bounding boxes, inflated by the tolerance,
            // overlap; pair.First.First and pair.Second.First are indices into chains.
            foreach (var pair in Octree.IntersectObjectBoxes<CurveChain, Box> (chains, chains.Count, c => c.GetBoundingBox (Matrix.Identity).Inflate (tolerance), b => b, null)) {
                var first = chains[pair.First.First];
                var second = chains[pair.Second.First];
                // Finds every existing group that already holds either chain of this pair, so
                // grouping is transitive: if A touches B and B touches C, all three end up in one
                // group.
                var containingGroups =
                    new List<Collections.Set<CurveChain>> (groups.Filter (c => c.Contains (first) || c.Contains (second)));
                // The pair may bridge two or more groups; they are folded into the first and
                // dropped from groups until one remains.
                while (containingGroups.Count > 1) {
                    containingGroups[0].AddRange (containingGroups[1]);
                    groups.Remove (containingGroups[1]);
                    containingGroups.RemoveAt (1);
                }
                // Either the pair joins the single group that holds one of its chains, or it
                // starts a new two-member group.
                if (containingGroups.Count > 0) {
                    containingGroups[0].Add (first);
                    containingGroups[0].Add (second);
                } else {
                    groups.Add (
                        new Collections.Set<CurveChain> {
                            first,
                            second
                        });
                }
                // Grouped chains leave the result set here and come back only as merged output, so
                // no curve is returned twice; removing a chain that an earlier pair already
                // removed does nothing.
                chainSet.Remove (first);
                chainSet.Remove (second);
            }
            // Merging is done per group, so chains from groups that never overlapped are never
            // compared.
            foreach (var group in groups) {
                chainSet.AddRange (Merge (new List<CurveChain> (group), tolerance));
            }
            return chainSet;
        }

        /// <summary>
        /// Returns null when no chain results, or when more than one chain results and
        /// requireSingle is set. Otherwise a one-segment result is returned as that segment itself,
        /// and a longer chain is passed to TrimmedCurve.Create.
        /// </summary>
        public static ITrimmedCurve CreateSingleTrimmedCurve (ICollection<ITrimmedCurve> trimmedCurves,
            bool requireSingle) {
            // The joining tolerance here is Accuracy.LengthAccuracySquared.
            var chains = Create (trimmedCurves, Accuracy.LengthAccuracySquared);
            if (chains.Count < 1) {
                return null;
            }
            // With requireSingle false and several chains, only the member that GetFirstMember
            // yields is kept and the rest are discarded.
            if (chains.Count != 1 && requireSingle) {
                return null;
            }
            var final = chains.GetFirstMember ();
            // Avoids wrapping a one-segment chain; the caller gets back the original segment
            // object.
            if (final.trimmedCurves.Length == 1) {
                return final.trimmedCurves.GetFirstMember ();
            }
            return TrimmedCurve.Create (final);
        }

        /// <summary>
        /// Fuses chains in place: the list is modified and returned, so it must allow assignment
        /// and removal. An empty list gives the shared empty collection.
        /// </summary>
        public static ICollection<CurveChain> Merge (IList<CurveChain> curveChains, double newTolerance) {
            if (curveChains.Count == 0) {
                return EmptyCollection<CurveChain>.Default;
            }
            // Remembered before any joining so a closed result can be rotated to lead with this
            // segment.
            var start = curveChains[0].trimmedCurves[0];
            var totalChains = curveChains.Count;
            bool merge;
            // After each successful Join both loops stop and the whole scan restarts, because the
            // new chain may now meet chains checked earlier. The loop ends after a full pass with
            // no join, and each join lowers totalChains by one.
            do {
                merge = false;
                for (var i = 0; i < totalChains - 1 && !merge; i++) {
                    for (var j = i + 1; j < totalChains && !merge; j++) {
                        var joinedChain = Join (curveChains[i], curveChains[j], newTolerance);
                        if (joinedChain != null) {
                            curveChains[i] = joinedChain;
                            curveChains.RemoveAt (j);
                            totalChains--;
                            merge = true;
                        }
                    }
                }
            } while (merge);
            // Joining can leave a closed chain starting at any segment; the first closed chain
            // that holds the remembered segment is rotated to start with it, and the loop then
            // stops.
            for (var i = 0; i < totalChains; i++) {
                var chain = curveChains[i];
                if (chain.IsClosed) {
                    var startIndex = chain.trimmedCurves.IndexOf (start);
                    // Index 0 needs no rotation, and -1 means the remembered segment lies in some
                    // other chain.
                    if (startIndex != -1 && startIndex != 0) {
                        var totalCurves = chain.Count;
                        var newCurves = new ITrimmedCurve[totalCurves];
                        var newIsReversed = new bool[totalCurves];
                        // Rotates both parallel arrays by the same amount. For example, with 4
                        // segments and startIndex 2 the new order is segments 2, 3, 0, 1, and the
                        // flags move with them.
                        Array.Copy (curveChains[i].trimmedCurves, startIndex, newCurves, 0, totalCurves - startIndex);
                        Array.Copy (curveChains[i].trimmedCurves, 0, newCurves, totalCurves - startIndex, startIndex);
                        Array.Copy (curveChains[i].isReversed, startIndex, newIsReversed, 0, totalCurves - startIndex);
                        Array.Copy (curveChains[i].isReversed, 0, newIsReversed, totalCurves - startIndex, startIndex);
                        var chain2 = new CurveChain (curveChains[i].tolerance, newCurves, newIsReversed);
                        curveChains[i] = chain2;
                        break;
                    }
                }
            }
            return curveChains;
        }

        /// <summary>
        /// Concatenates first then second, optionally walking either one backwards. It does not
        /// check that the ends meet; Join decides that and picks the reversal flags.
        /// </summary>
        public static CurveChain DoJoin (CurveChain first, CurveChain second, double tolerance, bool reverseFirst,
            bool reverseSecond) {
            // A closed chain has no free end to extend, so it is never joined.
            if (first.IsClosed || second.IsClosed) {
                return null;
            }
            // Refuses when either chain was built with a looser tolerance than the new one
            // (CompareDoubles returning 1), so a joined chain never claims more precision than its
            // parts.
            if (Accuracy.CompareDoubles (first.tolerance, tolerance) == 1 ||
                Accuracy.CompareDoubles (second.tolerance, tolerance) == 1) {
                return null;
            }
            var firstCount = first.Count;
            var secondCount = second.Count;
            var trimmedCurves = new ITrimmedCurve[firstCount + secondCount];
            var isReversed = new bool[firstCount + secondCount];
            // Reversing a chain reverses the segment order and flips every flag. For example,
            // segments A, B with flags false, false become B, A with flags true, true.
            if (reverseFirst) {
                for (var i = 0; i < firstCount; i++) {
                    trimmedCurves[i] = first.trimmedCurves[firstCount - i - 1];
                    isReversed[i] = !first.isReversed[firstCount - i - 1];
                }
            } else {
                first.trimmedCurves.CopyTo (trimmedCurves, 0);
                first.isReversed.CopyTo (isReversed, 0);
            }
            if (reverseSecond) {
                // Fills slots firstCount onward from the end of second. For example, with
                // firstCount 2 and secondCount 3, slots 2, 3, 4 take second's segments 2, 1, 0.
                for (var i = firstCount; i < firstCount + secondCount; i++) {
                    trimmedCurves[i] = second.trimmedCurves[secondCount - i + firstCount - 1];
                    isReversed[i] = !second.isReversed[secondCount - i + firstCount - 1];
                }
            } else {
                second.trimmedCurves.CopyTo (trimmedCurves, firstCount);
                second.isReversed.CopyTo (isReversed, firstCount);
            }
            // The result takes the requested tolerance, and its constructor recomputes the start
            // and end points.
            return new CurveChain (tolerance, trimmedCurves, isReversed);
        }

        /// <summary>
        /// Tries the four ways the two chains' ends can meet and returns null when none meet. The
        /// first match wins, in this order: first's end to second's start, first's end to second's
        /// end, first's start to second's end, first's start to second's start.
        /// </summary>
        public static CurveChain Join (CurveChain first, CurveChain second, double tolerance) {
            var firstEndPoint = first.EndPoint;
            var firstStartPoint = first.StartPoint;
            var secondEndPoint = second.EndPoint;
            var secondStartPoint = second.StartPoint;
            // The vicinity radius is the tolerance less Accuracy.LengthAccuracy, slightly tighter
            // than the tolerance itself.
            if (firstEndPoint.IsInVicinity (secondStartPoint, tolerance - Accuracy.LengthAccuracy)) {
                return DoJoin (first, second, tolerance, false, false);
            }
            if (firstEndPoint.IsInVicinity (secondEndPoint, tolerance - Accuracy.LengthAccuracy)) {
                return DoJoin (first, second, tolerance, false, true);
            }
            if (firstStartPoint.IsInVicinity (secondEndPoint, tolerance - Accuracy.LengthAccuracy)) {
                return DoJoin (second, first, tolerance, false, false);
            }
            if (firstStartPoint.IsInVicinity (secondStartPoint, tolerance - Accuracy.LengthAccuracy)) {
                return DoJoin (second, first, tolerance, true, false);
            }
            return null;
        }

        /// <summary>
        /// Takes ownership of both arrays without copying, so callers build fresh arrays for each
        /// chain.
        /// </summary>
        private CurveChain (double tolerance, ITrimmedCurve[] trimmedCurves, bool[] isReversed) {
            this.tolerance = tolerance;
            this.trimmedCurves = trimmedCurves;
            this.isReversed = isReversed;
            Initialize ();
        }

        /// <summary>
        /// Wraps a single curve, not reversed, so its direction is the curve's own. Joining can
        /// reverse it later.
        /// </summary>
        /// <summary>
        /// The composite's segments in order, none reversed.
        /// </summary>
        public CurveChain (ICompositeCurve compositeCurve)
            : this (Accuracy.LengthAccuracy, compositeCurve.Segments.ToArray (), new bool[compositeCurve.Segments.Count]) {
        }

        /// <summary>
        /// Keeps the given tolerance; DoJoin later compares it against the joining tolerance.
        /// </summary>
        public CurveChain (ITrimmedCurve trimmedCurve, double tolerance) {
            // can be reversed internally
            this.trimmedCurves = new[] { trimmedCurve };
            this.isReversed = new[] { false };
            this.tolerance = tolerance;
            Initialize ();
        }

        /// <summary>
        /// Must run after the arrays are set; it reads index 0 and the last index, so an empty
        /// segment array would fail here.
        /// </summary>
        private void Initialize () {
            startPoint = GetStartPoint (0);
            endPoint = GetEndPoint (trimmedCurves.Length - 1);
        }

        /// <summary>
        /// Returns each segment paired with its reversal flag, without exposing the arrays.
        /// </summary>
        public Pair<ITrimmedCurve, bool> this[int index] => new Pair<ITrimmedCurve, bool> (trimmedCurves[index], isReversed[index]);

        /// <summary>
        /// For a reversed segment the chain enters at the curve's end point, so start and end are
        /// swapped. GetEndPoint mirrors this.
        /// </summary>
        private Point3D GetStartPoint (int index) {
            if (isReversed[index]) {
                return trimmedCurves[index].EndPoint;
            } else {
                return trimmedCurves[index].StartPoint;
            }
        }

        private Point3D GetEndPoint (int index) {
            if (isReversed[index]) {
                return trimmedCurves[index].StartPoint;
            } else {
                return trimmedCurves[index].EndPoint;
            }
        }

        public IEnumerable<Pair<ITrimmedCurve, bool>> WalkCurvesAndFlags () {
            for (var i = 0; i < trimmedCurves.Length; i++)
                yield return this[i];
        }

        public int Count => trimmedCurves.Length;

        /// <summary>
        /// Compares the cached endpoints with a strict less-than against this chain's own
        /// tolerance.
        /// </summary>
        public bool IsClosed => (StartPoint - EndPoint).Magnitude < tolerance;

        public Point3D StartPoint => startPoint;

        public Point3D EndPoint => endPoint;

        ICurveEvaluation IHasCurve.ProjectPoint (Point3D point) {
            return ProjectPoint (point);
        }

        /// <summary>
        /// The point on the curve closest to a given point in space.
        /// </summary>
        public CurveChainEvaluation ProjectPoint (Point3D point) {
            // Projects onto every segment and keeps the nearest hit. Because the test is strictly
            // less (CompareLength returning -1), an equally near later segment does not replace an
            // earlier one.
            ICurveEvaluation curveEvaluation = null;
            var index = 0;
            var currentDistance = 0.0;
            for (var i = 0; i < trimmedCurves.Length; i++) {
                var explicitCurveEvaluation = trimmedCurves[i].ProjectPoint (point);
                var distance = (explicitCurveEvaluation.Point - point).Magnitude;
                if (curveEvaluation == null || Accuracy.CompareLength (distance, currentDistance) == -1) {
                    curveEvaluation = explicitCurveEvaluation;
                    currentDistance = distance;
                    index = i;
                }
            }
            // Converts the winning segment evaluation into a chain evaluation that carries the
            // chain length parameter and the segment's flag.
            return Evaluate (index, curveEvaluation);
        }

        ICurve ICurve.CreateTransformedCopy (Matrix trans) {
            return CreateTransformedCopy (trans);
        }

        public CurveChain CreateTransformedCopy (Matrix trans) {
            return CreateModifiedVersion (c => c.CreateTransformedCopy (trans));
        }

        public ICurve Mirror (IPlane plane) {
            return CreateModifiedVersion (c => c.Mirror (plane));
        }

        public ICurve CreateScaledCopy (NonUniformScale scale) {
            return CreateModifiedVersion (c => c.CreateScaledCopy (scale));
        }

        public ICurve Clone () {
            return CreateModifiedVersion (c => c.Clone ());
        }

        /// <summary>
        /// Applies the change to each segment's underlying curve, re-trims it with the old
        /// parameter interval, and keeps the flags and tolerance.
        /// </summary>
        private CurveChain CreateModifiedVersion (Converter<ICurve, ICurve> modifier) {
            var length = trimmedCurves.Length;
            var newCurves = new ITrimmedCurve[length];
            var newIsReversed = new bool[length];
            for (var i = 0; i < length; i++) {
                newCurves[i] = TrimmedCurve.Create (modifier (trimmedCurves[i].Curve), trimmedCurves[i].Interval);
                newIsReversed[i] = isReversed[i];
            }
            return new CurveChain (tolerance, newCurves, newIsReversed);
        }

        /// <summary>
        /// Chain parameter of a point on one segment: the full lengths of all earlier segments plus
        /// the length from this segment's chain-start end to curveParam. For example, with segment
        /// lengths 3 and 5 and a point 2 units into segment 1, the result is 5.
        /// </summary>
        private double GetParam (int curveIndex, double curveParam) {
            double param = 0;
            for (var i = 0; i < curveIndex; i++) {
                param += trimmedCurves[i].Length;
            }
            // Passing true selects the piece before curveParam in chain direction: Start to
            // curveParam for a forward segment, curveParam to End for a reversed one.
            param += trimmedCurves[curveIndex].Curve.GetLength (GetSegmentInterval (curveIndex, curveParam, true));
            return param;
        }

        /// <summary>
        /// segmentParam is in the segment curve's own parameter, not chain length.
        /// </summary>
        private CurveChainEvaluation Evaluate (int curveIndex, double segmentParam) {
            return Evaluate (curveIndex, trimmedCurves[curveIndex].Evaluate (segmentParam));
        }

        /// <summary>
        /// The chain length parameter is computed from the evaluation's own parameter, so the same
        /// path serves both ProjectPoint and Evaluate(t).
        /// </summary>
        private CurveChainEvaluation Evaluate (int curveIndex, ICurveEvaluation curveEvaluation) {
            return new CurveChainEvaluation (curveEvaluation, GetParam (curveIndex, curveEvaluation.Param), curveIndex,
                isReversed[curveIndex]);
        }

        /// <summary>
        /// The point and the tangent at a particular "length" position along the composite curve.
        /// </summary>
        /// <param name="t"> The length parameter. </param>
        public CurveChainEvaluation Evaluate (double t) {
            // Returns null when t lies beyond the chain's total length.
            int segmentIndex;
            double segmentParam;
            if (TryGetSegmentAndSegmentParam (t, out segmentIndex, out segmentParam)) {
                return Evaluate (segmentIndex, segmentParam);
            }
            return null;
        }

        /// <summary>
        /// Subtracts whole segment lengths until the remaining length falls inside a segment, then
        /// asks that curve for the parameter at that length from the segment's chain-start end. For
        /// example, with lengths 3 and 5, a value of 4 becomes 1 unit into segment 1. Fails past
        /// the total length.
        /// </summary>
        private bool TryGetSegmentAndSegmentParam (double overallParam, out int segmentIndex, out double segmentParam) {
            for (segmentIndex = 0; segmentIndex < trimmedCurves.Length; segmentIndex++) {
                var length = trimmedCurves[segmentIndex].Length;
                // Compared with the length tolerance, so a value within accuracy of a segment's
                // length counts as equal and stops on that segment.
                var lengthDifference = Accuracy.CompareLength (overallParam, length);
                if (lengthDifference == 1) {
                    overallParam -= length;
                    continue;
                }
                var interval = trimmedCurves[segmentIndex].Interval;
                // An exact hit on the segment's length maps to its chain-end parameter:
                // interval.End when forward, interval.Start when reversed. For example, with
                // lengths 3 and 5, a value of 3 gives segment 0's end parameter.
                if (lengthDifference == 0) {
                    segmentParam = isReversed[segmentIndex] ? interval.Start : interval.End;
                    return true;
                }
                // A reversed segment is measured backwards from interval.End, hence the negated
                // length.
                if (isReversed[segmentIndex]) {
                    return trimmedCurves[segmentIndex].Curve.TryGetLengthParam (interval.End, -overallParam, out segmentParam);
                }
                return trimmedCurves[segmentIndex].Curve.TryGetLengthParam (interval.Start, overallParam, out segmentParam);
            }
            // Reached only when the value exceeds the sum of all segment lengths.
            return TryGetHelper.Failed (out segmentIndex, out segmentParam);
        }

        ICurveEvaluation IHasCurve.Evaluate (double t) {
            return Evaluate (t);
        }

        Point3D ISpatial.ProjectPoint (Point3D point) {
            return ProjectPoint (point).Point;
        }

        /// <summary>
        /// True when any segment reports the point.
        /// </summary>
        public bool ContainsPoint (Point3D point) {
            foreach (var curve in Segments) {
                if (curve.ContainsPoint (point)) {
                    return true;
                }
            }
            return false;
        }

        public IGeometry Geometry {
            get { return this; }
        }

        public TGeometry GetGeometry<TGeometry> () where TGeometry : class, IGeometry {
            return this as TGeometry;
        }

        public bool IsGeometry<TGeometry> () where TGeometry : class, IGeometry {
            return this is TGeometry;
        }

        object ICloneable.Clone () {
            return Clone ();
        }

        IGeometry IGeometry.Clone () {
            return Clone ();
        }

        /// <summary>
        /// When two geometries do not reference the same underlying shape they are currently
        /// considered different - if the shape could ever be modified, any change would have to
        /// take place on both.
        /// </summary>
        public GeometryComparison CompareTo (IGeometry otherGeom) {
            // Only reference identity counts as the same geometry; an equal but separate chain is
            // Different.
            if (otherGeom != this) {
                return GeometryComparison.Different;
            }
            return GeometryComparison.Same;
        }

        public GeometryComparison CompareGeometry (IHasGeometry otherGeom) {
            if (otherGeom != this) {
                return GeometryComparison.Different;
            }
            return GeometryComparison.Same;
        }

        IGeometry IGeometry.CreateTransformedCopy (Matrix trans) {
            return CreateTransformedCopy (trans);
        }

        IGeometry IGeometry.Mirror (IPlane plane) {
            return Mirror (plane);
        }

        /// <summary>
        /// Union of the segments' boxes under the same transform; reversal does not affect a box.
        /// </summary>
        public Box GetBoundingBox (Matrix transf) {
            var box = Box.Empty;
            foreach (var curve in trimmedCurves) {
                box += curve.GetBoundingBox (transf);
            }
            return box;
        }

        ICurve IHasCurve.Curve {
            get { return this; }
        }

        TCurve IHasCurve.GetCurve<TCurve> () {
            return this as TCurve;
        }

        /// <summary>
        /// The chain's parameter is arc length, so the length of a parameter interval is just its
        /// width.
        /// </summary>
        public double GetLength (Interval interval) {
            return interval.End - interval.Start;
        }

        /// <summary>
        /// Always succeeds and does not clamp the result to the chain's bounds.
        /// </summary>
        public bool TryGetLengthParam (double startParam, double length, out double endParam) {
            endParam = startParam + length;
            return true;
        }

        private delegate TOut CurveConverter<out TOut> (ICurve trimmedCurve, Interval interval, int index,
            bool isReversed);

        private delegate TOut FullIntervalConverter<out TOut> (ITrimmedCurve trimmedCurve, int index, bool isReversed);

        /// <summary>
        /// Splits a chain-length interval into per-segment pieces in chain order. converter
        /// receives an underlying curve with a parameter interval for partial pieces;
        /// fullIntervalConverter receives a whole trimmed segment. Each also gets the segment index
        /// and its reversal flag. Yields nothing when either end cannot be located.
        /// </summary>
        private IEnumerable<TOut> WalkSegments<TOut> (Interval interval,
            CurveConverter<TOut> converter, FullIntervalConverter<TOut> fullIntervalConverter) {
            int startIndex;
            double startParam;
            int endIndex;
            double endParam;
            // Both ends must lie within the chain's length.
            if (!TryGetSegmentAndSegmentParam (interval.Start, out startIndex, out startParam) ||
                !TryGetSegmentAndSegmentParam (interval.End, out endIndex, out endParam)) {
                yield break;
            }
            var intervalToEvaluate = GetSegmentInterval (startIndex, startParam, false);
            var intervalToEvaluate2 = GetSegmentInterval (endIndex, endParam, true);
            // When both ends fall in one segment, the piece is the overlap of the part after the
            // start and the part before the end. It is yielded only when that overlap is a single
            // interval, so a start past the end yields nothing.
            if (startIndex == endIndex) {
                var curve = trimmedCurves[startIndex].Curve;
                var parameterization = curve.Parameterization;
                var intervalSet = new IntervalSet (parameterization, intervalToEvaluate) &
                                  new IntervalSet (parameterization, intervalToEvaluate2);
                if (intervalSet.Intervals.Count == 1) {
                    yield return converter (curve, intervalSet.Intervals[0], startIndex, isReversed[startIndex]);
                }
                yield break;
            }
            // An empty piece arises when the start sits exactly at its segment's chain-end, and it
            // is skipped.
            if (!intervalToEvaluate.IsEmpty) {
                yield return converter (trimmedCurves[startIndex].Curve, intervalToEvaluate, startIndex,
                    isReversed[startIndex]);
            }
            // Segments strictly between the two end segments lie wholly inside the interval.
            for (var index = startIndex + 1; index < endIndex; index++) {
                yield return fullIntervalConverter (trimmedCurves[index], index, isReversed[index]);
            }
            if (!intervalToEvaluate2.IsEmpty) {
                yield return converter (trimmedCurves[endIndex].Curve, intervalToEvaluate2, endIndex,
                    isReversed[endIndex]);
            }
        }

        /// <summary>
        /// Gives the piece of a segment before segmentParam in chain direction when start is true,
        /// and the piece after it when start is false. The reversal flag flips which side of the
        /// parameter is taken.
        /// </summary>
        private Interval GetSegmentInterval (int segmentIndex, double segmentParam, bool start) {
            // The XOR covers all four cases. For example, a forward segment with start false
            // yields segmentParam to End, while a reversed one yields Start to segmentParam.
            if (isReversed[segmentIndex] ^ !start) {
                return new Interval (segmentParam, trimmedCurves[segmentIndex].Interval.End);
            }
            return new Interval (trimmedCurves[segmentIndex].Interval.Start, segmentParam);
        }

        /// <summary>
        /// Partial pieces are boxed over their parameter interval, and whole segments under the
        /// identity transform.
        /// </summary>
        public Box GetBoundingBox (Interval interval) {
            var box = Box.Empty;
            foreach (var subBox in WalkSegments (interval, (c, i, n, r) => c.GetBoundingBox (i),
                (t, n, r) => t.GetBoundingBox (Matrix.Identity))) {
                box += subBox;
            }
            return box;
        }

        public Box GetBoundingBox (Interval interval, Matrix transform) {
            var box = Box.Empty;
            foreach (var subBox in WalkSegments (interval, (c, i, n, r) => c.GetBoundingBox (i, transform),
                (t, n, r) => t.GetBoundingBox (transform))) {
                box += subBox;
            }
            return box;
        }

        public Point3D[] GetPolyline (Interval interval, PolylineAccuracy accuracy) {
            var points = new List<Point3D> (WalkPolyline (interval, accuracy));
            return points.ToArray ();
        }

        /// <summary>
        /// Of the chain's polyline points, keeps those farthest along dir1, then dir2, then dir3;
        /// fails unless one point is left.
        /// </summary>
        public bool TryGetExtremePoint (Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) {
            // Walks the polyline of only the requested part of the chain.
            IList<Point3D> points = GetPolyline (interval, new PolylineAccuracy (0));
            foreach (var dir in new[] { dir1, dir2, dir3 }) {
                double max = points.Max (p => Vector.Dot (p - Point3D.Origin, dir));
                // Keeps each point whose projection on dir is not positively below the maximum,
                // that is, within length accuracy of it; later directions break ties left by
                // earlier ones.
                points = points.Where (p => !Accuracy.LengthIsPositive (max - Vector.Dot (p - Point3D.Origin, dir))).ToList ();
            }
            extremePoint = points[0];
            // The first survivor is always returned, but success needs every survivor within
            // Accuracy.LengthAccuracy of it.
            return points.All (p => (p - points[0]).Magnitude <= Accuracy.LengthAccuracy);
        }

        /// <summary>
        /// modelerBehavior is ignored; the result is the same as the other overload.
        /// </summary>
        public bool TryGetExtremePoint (Interval interval, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) {
            return TryGetExtremePoint (interval, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Intersects a line with the polyline approximation of the chain.
        /// </summary>
        public bool TryIntersectLine (Interval interval, ILine line, double hitDistance, out Point3D hitPoint) {
            // The polyline is streamed lazily into SelectPolyline, which makes the pick.
            return CurveHelper.SelectPolyline (WalkPolyline (interval, new PolylineAccuracy (0)), line, hitDistance, out hitPoint);
        }

        /// <summary>
        /// A chain is not projected as one trimmed curve: always fails.
        /// </summary>
        public bool TryProjectTrimmedCurve (Interval interval, IPlane plane, out ITrimmedCurve curve) {
            curve = null;
            return false;
        }

        public IEnumerable<Point3D> WalkPolyline (Interval interval, PolylineAccuracy accuracy) {
            // A reversed segment's points are reversed so the whole stream runs in chain
            // direction.
            foreach (var polyline in WalkSegments (interval,
                (c, i, n, r) => !r ? c.GetPolyline (i, accuracy) : ListHelper.ReverseList (c.GetPolyline (i, accuracy)),
                (t, n, r) => !r ? t.GetPolyline (accuracy) : ListHelper.ReverseList (t.GetPolyline (accuracy)))) {
                foreach (var point in polyline) {
                    yield return point;
                }
            }
        }

        /// <summary>
        /// Bounds run from 0 to the total segment length; a closed chain is reported as periodic.
        /// </summary>
        public IParameterization Parameterization {
            get {
                var length = trimmedCurves.Sum (t => t.Length);
                return new Parameterization (IsClosed ? ParamForm.Periodic : ParamForm.Open, ParamType.Linear,
                    new Bounds<double?> (0.0, length));
            }
        }

        /// <summary>
        /// Takes each segment's own maximum-curvature point and keeps the one with the largest
        /// curvature. Ties keep the earlier segment, because the test is strictly greater. Fails
        /// when no segment reports a maximum.
        /// </summary>
        public bool TryFindMaximumCurvature (out double param) {
            var currentCurvature = 0.0;
            var currentIndex = -1;
            var currentCurvatureParam = 0.0;
            for (var i = 0; i < trimmedCurves.Length; i++) {
                var trimmedCurve = trimmedCurves[i];
                if (!trimmedCurve.TryFindMaximumCurvature (out var testCurvatureParam)) {
                    continue;
                }
                var testCurvature = trimmedCurve.Evaluate (testCurvatureParam).Curvature;
                if (currentIndex == -1 || Accuracy.CompareDoubles (testCurvature, currentCurvature) == 1) {
                    currentCurvature = testCurvature;
                    currentIndex = i;
                    currentCurvatureParam = testCurvatureParam;
                }
            }
            if (currentIndex == -1) {
                return TryGetHelper.Failed (out param);
            }
            // Converts the segment parameter into chain length, so the result is in this chain's
            // own parameter.
            param = GetParam (currentIndex, currentCurvatureParam);
            return true;
        }

        ICurve ICurve.Reverse => Reverse;

        /// <summary>
        /// Builds a new chain with the order reversed and every flag flipped. For example, segments
        /// A, B with flags false, true become B, A with flags false, true.
        /// </summary>
        public CurveChain Reverse {
            get {
                var length = trimmedCurves.Length;
                var newCurves = new ITrimmedCurve[length];
                var newIsReversed = new bool[length];
                for (var i = 0; i < length; i++) {
                    newCurves[i] = trimmedCurves[length - i - 1];
                    newIsReversed[i] = !isReversed[length - i - 1];
                }
                return new CurveChain (tolerance, newCurves, newIsReversed);
            }
        }

        /// <summary>
        /// Same search as the parameterless overload, but only over the pieces of the interval.
        /// </summary>
        public bool TryFindMaximumCurvature (Interval interval, out double param) {
            var currentCurvature = 0.0;
            var currentIndex = -1;
            var currentCurvatureParam = 0.0;
            // Tuple fields hold, in order, the parameter found, the segment index or -1 when that
            // piece reported no maximum, and the curvature there.
            CurveConverter<Tuple<double, int, double>> converter =
                (curve, curveInterval, index, reversed) =>
                    curve.TryFindMaximumCurvature (curveInterval, out var fullCurveInterval)
                        ? new Tuple<double, int, double> (fullCurveInterval, index,
                            curve.Evaluate (fullCurveInterval).Curvature)
                        : new Tuple<double, int, double> (0.0, -1, 0.0);
            FullIntervalConverter<Tuple<double, int, double>> fullIntervalConverter = (trimmedCurve, index, reversed) =>
                trimmedCurve.TryFindMaximumCurvature (out var fullCurveInterval)
                    ? new Tuple<double, int, double> (fullCurveInterval, index,
                        trimmedCurve.Evaluate (fullCurveInterval).Curvature)
                    : new Tuple<double, int, double> (0.0, -1, 0.0);
            foreach (var value in WalkSegments (interval, converter, fullIntervalConverter)) {
                // Pieces that reported no maximum are skipped.
                if (value.Item2 == -1) {
                    continue;
                }
                // Greater curvature wins, and on a tie the earlier piece is kept.
                if (currentIndex == -1 || Accuracy.CompareDoubles (value.Item3, currentCurvature) == 1) {
                    currentCurvature = value.Item3;
                    currentIndex = value.Item2;
                    currentCurvatureParam = value.Item1;
                }
            }
            if (currentIndex == -1) {
                return TryGetHelper.Failed (out param);
            }
            param = currentCurvatureParam;
            return true;
        }

        /// <summary>
        /// Chain evaluation that wraps a segment's evaluation, adding the chain length parameter
        /// and the segment index, and adjusting orientation for reversed segments.
        /// </summary>
        public class CurveChainEvaluation : ICurveEvaluation {
            private readonly ICurveEvaluation singleEvaluation;
            private readonly double lengthParam;
            private readonly int index;
            private readonly bool isReversed;

            public CurveChainEvaluation (ICurveEvaluation singleEvaluation, double lengthParam, int index,
                bool isReversed) {
                this.singleEvaluation = singleEvaluation;
                this.lengthParam = lengthParam;
                this.index = index;
                this.isReversed = isReversed;
            }

            public ICurveEvaluation SingleEvaluation => singleEvaluation;

            public int Index => index;

            public double Param => lengthParam;

            public Point3D Point => singleEvaluation.Point;

            /// <summary>
            /// A reversed segment is walked against its parameter, so its first-order quantities
            /// change sign.
            /// </summary>
            public Direction Tangent => !isReversed ? singleEvaluation.Tangent : -singleEvaluation.Tangent;

            public Vector Derivative => !isReversed ? singleEvaluation.Derivative : -singleEvaluation.Derivative;

            /// <summary>
            /// The second derivative keeps its sign, because reversing the parameter does not change it.
            /// </summary>
            public Vector Derivative2 => singleEvaluation.Derivative2;

            /// <summary>
            /// Curvature does not depend on direction, so it is passed through unchanged.
            /// </summary>
            public double Curvature => singleEvaluation.Curvature;
        }

        public double Tolerance => tolerance;

        /// <summary>
        /// Read-only views over the parallel arrays; these and IsReversed line up index for index.
        /// </summary>
        public IList<ITrimmedCurve> Segments => trimmedCurves.AsReadOnly ();

        public IList<bool> IsReversed => isReversed.AsReadOnly ();

        /// <summary>
        /// Partial pieces become new trimmed curves, and whole segments are returned as they are.
        /// </summary>
        public IList<ITrimmedCurve> GetTrimmedSegments (Interval interval) {
            return new List<ITrimmedCurve> (WalkSegments (interval,
                (c, i, n, r) => TrimmedCurve.Create (c, i), (t, n, r) => t));
        }

        /// <summary>
        /// The part of segment untrimmedSegmentIndex inside the interval: a chain's segment lies in an interval once,
        /// so only fragment 0 exists; null when the segment has no part inside.
        /// </summary>
        public ITrimmedCurve GetTrimmedSegment (Interval interval, int untrimmedSegmentIndex, int fragmentIndex) {
            return WalkSegments<ITrimmedCurve> (interval,
                (c, i, n, r) => n == untrimmedSegmentIndex ? TrimmedCurve.Create (c, i) : null,
                (t, n, r) => n == untrimmedSegmentIndex ? t : null).Where (t => t != null).Skip (fragmentIndex).FirstOrDefault ();
        }

        /// <summary>
        /// Regroups loose segments into chains at this chain's tolerance and wraps each resulting
        /// chain as one trimmed curve.
        /// </summary>
        public ICollection<ITrimmedCurve> ReconstructFromSegments (ICollection<ITrimmedCurve> segments) {
            return Create (segments, tolerance).ConvertAll (TrimmedCurve.Create);
        }
    }
}
