using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Static helpers that forward API curve calls to the geometry engine and wrap each engine
    /// result back into API types.
    /// </summary>
    internal static class TrimmedCurveHelper
    {
        #region Common code

        public static ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(OblaLio.Geometry.ITrimmedCurve segmentA, OblaLio.Geometry.ITrimmedCurve segmentB)
        {
            // Keeps the kernel's pairing: First becomes EvaluationA and Second becomes EvaluationB,
            // along with the shared point.
            return CollectionHelper.ConvertAll(TrimHelper.IntersectCurves(segmentA, segmentB),
                intersection => new IntPoint<CurveEvaluation, CurveEvaluation>(
                    new CurveEvaluation(intersection.First),
                    new CurveEvaluation(intersection.Second),
                    Point.Wrap(intersection.Point)));
        }

        #endregion

        public static ICollection<ITrimmedCurve> Offset(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.IPlane plane, double distance)
        {
            return TrimmedCurve.Wrap(OffsetHelper.Offset(segment, distance, plane));
        }

        public static ICollection<ITrimmedCurve> Offset(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.ICurve tangentCurve, double param)
        {
            return OffsetChain(segment, plane, tangentCurve, param, EmptyCollection<OblaLio.Geometry.ITrimmedCurve>.Default, OffsetCornerType.Round);
        }

        public static ICollection<ITrimmedCurve> OffsetChain(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.IPlane plane, double distance, ICollection<OblaLio.Geometry.ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            // With no other curves, or when the only other curve is this same segment instance,
            // the call reduces to a plain single-curve offset.
            if ((others == null) || (others.Count == 0) || ((others.Count == 1) && (others.First() == segment)))
                return Offset(segment, plane, distance);

            // The segment is always at index 0, ahead of the other curves.
            var curves = new List<OblaLio.Geometry.ITrimmedCurve>(1 + others.Count) {segment};
            foreach (var other in others)
                curves.AddUnique(other);

            // The start point is the segment's midpoint by proportion, moved by distance along
            // tangent × plane normal. This picks the offset side, so a negative distance picks the
            // opposite side.
            var eval = segment.EvalProportion(0.5);
            var dir = OblaLio.Geometry.Direction.Cross(eval.Tangent, plane.DirZ);
            var startPoint = eval.Point + distance * dir;
            var offsetCornerType = GetOffsetGapMode(cornerType);
            return TrimmedCurve.Wrap(OffsetHelper.OffsetCurves(distance, startPoint, false, offsetCornerType, curves, plane));
        }

        /// <summary>
        /// Unlike the distance overload, others is dereferenced straight away, so it must not be
        /// null here.
        /// </summary>
        public static ICollection<ITrimmedCurve> OffsetChain(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.IPlane plane, OblaLio.Geometry.ICurve tangentCurve, double param, ICollection<OblaLio.Geometry.ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            var curves = new List<OblaLio.Geometry.ITrimmedCurve>(1 + others.Count) { segment };
            foreach (var other in others)
                curves.AddUnique(other);

            // param is evaluated on tangentCurve, not on segment, to give the point the offset
            // must be tangent to.
            var tangentPoint = new OblaLio.Geometry.ParamPoint(OblaLio.Geometry.TrimmedCurve.Create(tangentCurve), param);
            var offsetCornerType = GetOffsetGapMode(cornerType);
            return TrimmedCurve.Wrap(OffsetHelper.OffsetCurves(curves, segment, tangentPoint, plane, offsetCornerType));
        }

        /// <summary>
        /// Maps the API corner type to the engine gap type. Any other value, including Round,
        /// becomes Circle.
        /// </summary>
        private static OffsetCurveGapType GetOffsetGapMode(OffsetCornerType cornerType)
        {
            switch (cornerType)
            {
                case OffsetCornerType.LinearExtension:
                    return OffsetCurveGapType.LinearExtension;
                case OffsetCornerType.NaturalExtension:
                    return OffsetCurveGapType.Tangent;
                default:
                    return OffsetCurveGapType.Circle;
            }
        }

        /// <summary>
        /// Returns null when others is null or empty, when the engine cannot remove the fragment,
        /// or when no splitting curves result. A param outside the segment's interval throws.
        /// </summary>
        public static SelectFragmentResult SelectFragment(OblaLio.Geometry.ITrimmedCurve segment, double param, ICollection<OblaLio.Geometry.ITrimmedCurve> others)
        {
            if ((others == null) || (others.Count == 0))
                return null;
            if (!segment.Interval.Contains(param))
                throw new ArgumentException("Parameter is outside the bounds of the trimmed curve.", "param");
            var point = segment.Evaluate(param).Point;
            var curves = others.ToList();
            OblaLio.Geometry.ITrimmedCurve cutter;
            IList<OblaLio.Geometry.ITrimmedCurve> splitter;
            ICollection<int> startCurves;
            ICollection<int> endCurves;
            if (TrimHelper.RemoveCurveSegment(segment, point, curves, out splitter, out cutter, out startCurves, out endCurves) == false)
                return null;

            if (splitter.Count == 0)
                return null;
            int index;
            var startCurve = startCurves.TryGetFirstMember(out index) ? curves[index] : null;
            var endCurve = endCurves.TryGetFirstMember(out index) ? curves[index] : null;
            // Orders the bounding curves so that startCurve is the one containing the cutter's
            // start point and endCurve the one at its end.
            if (startCurve != null)
            {
                if (!startCurve.ContainsPoint(cutter.StartPoint))
                    Variables.Swap(ref startCurve, ref endCurve);
            }
            else if (!endCurve.ContainsPoint(cutter.EndPoint))
                Variables.Swap(ref startCurve, ref endCurve);
            return new SelectFragmentResult(cutter, splitter, startCurve, endCurve);
        }

        public static bool IsCoincident(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.ITrimmedCurve other)
        {
            return OblaLio.Geometry.TrimmedCurve.AreCoincident(segment, other);
        }

        public static ITrimmedCurve ProjectToPlane(OblaLio.Geometry.ITrimmedCurve segment, OblaLio.Geometry.IPlane plane)
        {
            OblaLio.Geometry.ITrimmedCurve result;
            var line = segment.GetGeometry<OblaLio.Geometry.ILine>();
            // A line parallel to the plane normal collapses to a single point, so it becomes a
            // point-geometry curve instead of going through the general projection.
            if ((line != null) && (line.Direction.IsParallelTo(plane.Frame.DirZ)))
                result = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(line.Origin).Point));
            else
                result = OblaLio.Modeler.ProjectionHelper.ProjectTrimmedCurve(segment, plane);
            return TrimmedCurve.Wrap(result);
        }

        /// <summary>
        /// The segment comes first and others follow, with repeats removed. Null others is treated
        /// as empty. The curves are grouped into chains, each chain is fitted separately, and all
        /// results are returned as one flat array.
        /// </summary>
        public static IList<ITrimmedCurve> ApproximateChain(OblaLio.Geometry.ITrimmedCurve segment, double tolerance, ICollection<OblaLio.Geometry.ITrimmedCurve> others, FitMethod method)
        {
            var combined = Enumerable.Repeat(segment, 1).Concat(others ?? Enumerable.Empty<OblaLio.Geometry.ITrimmedCurve>()).Distinct();
            MultiValueDictionary<OblaLio.Geometry.ITrimmedCurve, OblaLio.Geometry.ITrimmedCurve> shareableAncestorMap;
            return FitCurveHelper.GetChains(combined.ToArray(), out shareableAncestorMap).SelectMany(chain => FitCurveHelper.FitChain(chain, tolerance, FitMethodsHelper.ToInternal(method), null)).Select(TrimmedCurve.Wrap).ToArray();
        }
    }
}
