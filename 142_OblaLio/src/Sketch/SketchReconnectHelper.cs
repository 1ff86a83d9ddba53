/*
 * Re-trims sketch curves after a drag so that connected curves meet again. RetrimModifiedCurves
 * collects unordered pairs of curves linked to the curves in the modified table and passes them to
 * RetrimCurves. RetrimCurves builds a table of trim parameters for each curve through
 * GetParameterTable and AddToParameterTable. It then retrims each curve with TrimHelper and
 * replaces that curve's entry in the modified table. The modified table is both read for current
 * geometry and updated in place, so later lookups see the new trims.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;


#endregion
namespace OblaLio.Sketch
{
    public static class SketchReconnectHelper
    {
        /// <summary>
        /// Section curves are never retrimmed. If RetrimCurve returns null, the curve's entry in
        /// the table stays as it was.
        /// </summary>
        private static void RetrimCurves(ModifiedCurveTable modifiedCurveTable, ICollection<ISketchCurve> draggedCurves, IEnumerable<UnorderedPair<ISketchCurve>> pairs, CurveRelationshipTableWithAddedRelationships relationshipTable)
        {
            ICollection<ISketchCurve> coincident;

            var parameterTable = GetParameterTable(modifiedCurveTable, pairs, relationshipTable.GetRelationships, out coincident);

            foreach (var pair in parameterTable)
            {
                if (pair.Key is ISectionCurve)
                    continue;
                // The old span is passed only for a dragged curve that was not found coincident
                // with a partner. Every other curve gets null.
                double? oldSpan = draggedCurves.Contains(pair.Key) && !coincident.Contains(pair.Key)
                    ? (double?)pair.Key.TrimmedCurve.Interval.Span
                    : default;

                var trimmedCurve = TrimHelper.RetrimCurve(modifiedCurveTable.GetModifiedTrimmedCurve(pair.Key), pair.Value, oldSpan, out var newStartCurve, out var newEndCurve);
                if (trimmedCurve != null)
                {
                    // The entry is removed before the new trimmed curve is added, which replaces
                    // it under the same key.
                    modifiedCurveTable.RemoveKey(pair.Key);
                    modifiedCurveTable.Add(pair.Key, trimmedCurve);
                    if (newStartCurve != null)
                        modifiedCurveTable.StartCurves.Add(pair.Key, newStartCurve);
                    if (newEndCurve != null)
                        modifiedCurveTable.EndCurves.Add(pair.Key, newEndCurve);
                }
            }
        }

        /// <summary>
        /// Always returns true once retrimming has run.
        /// </summary>
        public static bool RetrimModifiedCurves(ICollection<ISketchCurve> draggedCurves, ModifiedCurveTable table, SketchDragContext context)
        {

            HashSet<UnorderedPair<ISketchCurve>> pairs;
            pairs = new HashSet<UnorderedPair<ISketchCurve>>();
            foreach (var curve in table.Keys)
            {
                foreach (var connection in context.GetCurvePointConnections(curve))
                {
                    // Only point connections whose segment point lies on the curve are paired.
                    // Each connection is cast to ISegmentPoint, and the cast throws if it is
                    // anything else.
                    if (((ISegmentPoint)connection).Evaluation.IsOnCurve)
                        pairs.Add(new UnorderedPair<ISketchCurve>(curve, connection.Parent));
                }
                // Curves connected at either end point are paired as well.
                foreach (var endPoint in curve.GetEndPoints())
                {
                    foreach (var connection in context.GetSketchCurveConnections(endPoint))
                        pairs.Add(new UnorderedPair<ISketchCurve>(curve, connection));
                }
            }
            // Pairs for relationships added during the drag are included too, even when no
            // connection above found them.
            pairs.AddRange(context.RelationshipTable.AddedKeys);

            RetrimCurves(table, draggedCurves, pairs, context.RelationshipTable);
            return true;
        }
        private static Dictionary<ISketchCurve, TrimHelper.CurveParameters<ISketchCurve>> GetParameterTable(ModifiedCurveTable table, IEnumerable<UnorderedPair<ISketchCurve>> pairs, Func<ISketchCurve, ISketchCurve, IEnumerable<ICurveRelationship>> relationshipGetter, out ICollection<ISketchCurve> coincident)
        {
            var parameterTable = new Dictionary<ISketchCurve, TrimHelper.CurveParameters<ISketchCurve>>();
            coincident = new HashSet<ISketchCurve>();
            foreach (var pair in pairs)
                AddToParameterTable(parameterTable, table, pair, relationshipGetter, coincident);
            return parameterTable;
        }

        /// <summary>
        /// Both curves of the pair must have modified trimmed curves, otherwise the pair is
        /// ignored. Coincident forms are only recorded and get no parameters. For other pairs, the
        /// underlying curves are intersected, and each relationship involving an end point adds the
        /// best intersection's parameter to that curve, tagged with the partner curve and a start
        /// or end flag.
        /// </summary>
        public static void AddToParameterTable
            (Dictionary<ISketchCurve, TrimHelper.CurveParameters<ISketchCurve>> parameterTable,
            ModifiedCurveTable table,
            UnorderedPair<ISketchCurve> pair,
            Func<ISketchCurve, ISketchCurve, IEnumerable<ICurveRelationship>> relationshipGetter,
            ICollection<ISketchCurve> coincident)
        {
            var first = table.GetModifiedTrimmedCurve(pair.First);
            var second = table.GetModifiedTrimmedCurve(pair.Second);
            if (first == null || second == null)
                return;
            if (GeometryComparisonHelper.CoincidentForms(first, second))
            {
                coincident.Add(pair.First);
                coincident.Add(pair.Second);
                return;
            }
            var intersections = TrimHelper.IntersectCurves(
                TrimmedCurve.Create(first.Curve),
                TrimmedCurve.Create(second.Curve));
            TrimHelper.CurveParameters<ISketchCurve> firstPair, secondPair;
            // Existing entries are reused, so parameters from several pairs build up on the same
            // curve.
            if (!parameterTable.TryGetValue(pair.First, out firstPair))
                firstPair = new TrimHelper.CurveParameters<ISketchCurve>();
            if (!parameterTable.TryGetValue(pair.Second, out secondPair))
                secondPair = new TrimHelper.CurveParameters<ISketchCurve>();
            foreach (var relationship in relationshipGetter(pair.First, pair.Second))
            {
                var firstEval = relationship.FirstCurveEvaluation;
                var secondEval = relationship.SecondCurveEvaluation;
                var firstEndPoint = firstEval as EndPoint;
                var secondEndPoint = secondEval as EndPoint;
                // Relationships with no end point on either side cannot move a trim end and are
                // skipped.
                if (firstEndPoint == null && secondEndPoint == null)
                    continue;

                var intersection = TrimHelper.GetBestIntersection(firstEval, secondEval, first, second, intersections);
                if (intersection == null)
                    continue;

                if (firstEndPoint != null)
                    firstPair.AddParameter(intersection.First.Param, pair.Second, firstEndPoint.IsStart);
                if (secondEndPoint != null)
                    secondPair.AddParameter(intersection.Second.Param, pair.First, secondEndPoint.IsStart);
            }
            if (secondPair.HasValues)
                parameterTable[pair.Second] = secondPair;
            if (firstPair.HasValues)
                parameterTable[pair.First] = firstPair; // this must happen last to avoid caching an uninitialized CurveParameters<T>
        }
    }
}
