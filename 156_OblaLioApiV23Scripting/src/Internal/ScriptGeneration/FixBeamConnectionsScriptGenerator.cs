/*
 * Records a beam-connection fix as one call on a stored selection. GeneratePreScript builds that
 * selection from the gap's end points, edges and vertices and keeps it in _selectionString.
 * GenerateScript only formats the call around it, so the pre-script must run first. Each gap item
 * is mapped back to a sketch curve through the curve map before it becomes a selection point.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    public class FixBeamConnectionsScriptGenerator : ScriptGenerator<FixConnectBeamsCommandInitializer>
    {
        /// <summary>
        /// Set only by GeneratePreScript and only when CurveTable is non-null. GenerateScript reads
        /// it as is.
        /// </summary>
        private string _selectionString;

        /// <summary>
        /// Returns null, so nothing is recorded, when the session has no scripting context or
        /// recording is turned off.
        /// </summary>
        public override string GenerateScript(FixConnectBeamsCommandInitializer initializer)
        {
            // don't attempt to record if scripting context is null or record if disabled
            if (Session.Current.ScriptingContext == null || Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled == false)
                return null;

            return string.Format("result = Beam.FixBeamConnections.FixSpecific({0})", this._selectionString);

        }

        public override void GeneratePreScript(FixConnectBeamsCommandInitializer initializer)
        {
            if (initializer.CurveTable != null)
            {
                var selectionPoints = GetSelectionPoints(initializer.Gap, initializer.CurveMap);

                // The points are turned into an additive selection expression that becomes the
                // argument of FixSpecific.
                this._selectionString = ScriptingHelper.GenerateSelection(selectionPoints, additive: true);
            }
        }

        /// <summary>
        /// Builds the selection in three passes: gap end points as sketch points, gap edges as
        /// whole sketch curves, then vertices as sketch points on each vertex's first edge. Each
        /// trimmed curve is looked up exactly in curveMap first. If that fails, the first key with
        /// a coincident form is used. A curve with neither match is skipped. selectableEvals keeps
        /// any evaluation from being added twice, so a point reached through both an end point and
        /// a vertex appears once, in first-seen order.
        /// </summary>
        public static List<ISelectionPoint> GetSelectionPoints(
            FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> curveMap)
        {
            var selectionPoints = new List<ISelectionPoint>();
            var selectableEvals = new HashSet<IEvaluation>();
            foreach (var endPoint in gap.EndPoints)
            {
                var trimmedCurve = endPoint.TrimmedCurveOwner;
                ISketchCurve sketchCurve;
                if (!curveMap.TryGetValue(trimmedCurve, out sketchCurve))
                {
                    var key = curveMap.Keys.FirstOrDefault(
                        k => GeometryComparisonHelper.CoincidentForms(trimmedCurve, k));
                    if (key == null)
                    {
                        continue;
                    }
                    sketchCurve = curveMap[key]; // keep trying to find anything
                }

                // A sketch end point whose position equals the gap point is preferred. If there is
                // none, GetCurvePoint is asked for a point on the curve at that position.
                var sketchEndPoint =
                    sketchCurve.GetEndPoints().FirstOrDefault(p => p.Point == endPoint.Point)
                    ?? sketchCurve.GetCurvePoint(endPoint.Point); // still nothing? Give up, we'll make one

                // HashSet.Add returns false for an evaluation already taken, so a repeat adds no
                // second selection point.
                if (sketchEndPoint != null && selectableEvals.Add(sketchEndPoint))
                {
                    selectionPoints.Add(new SelectionPoint(sketchEndPoint));
                }
            }

            // include all edges (to support finding points between 2 beams)
            foreach (var edge in gap.Edges)
            {
                var trimmedCurve = edge.Shape;
                ISketchCurve sketchCurve;
                if (!curveMap.TryGetValue(trimmedCurve, out sketchCurve))
                {
                    var key = curveMap.Keys.FirstOrDefault(
                        k => GeometryComparisonHelper.CoincidentForms(trimmedCurve, k));
                    if (key == null)
                    {
                        continue;
                    }
                    sketchCurve = curveMap[key]; // keep trying to find anything
                }

                // at this point just use the sketch curve
                if (selectableEvals != null && selectableEvals.Add(sketchCurve))
                {
                    selectionPoints.Add(new SelectionPoint(sketchCurve));
                }
            }

            // Only a vertex's first edge is used to find a sketch curve. A vertex with no edges
            // adds nothing.
            foreach (var vertex in gap.Vertices)
            {
                var edge = vertex.Edges.FirstOrDefault();
                if (edge != null)
                {
                    var trimmedCurve = edge.Shape;
                    ISketchCurve sketchCurve;
                    if (!curveMap.TryGetValue(trimmedCurve, out sketchCurve))
                    {
                        var key = curveMap.Keys.FirstOrDefault(
                            k => GeometryComparisonHelper.CoincidentForms(trimmedCurve, k));
                        if (key == null)
                        {
                            continue;
                        }
                        sketchCurve = curveMap[key]; // keep trying to find anything
                    }

                    var sketchEndPoint =
                        sketchCurve.GetEndPoints().FirstOrDefault(p => p.Point == vertex.Position)
                        ?? sketchCurve.GetCurvePoint(vertex.Position); // still nothing? Give up, we'll make one

                    if (sketchEndPoint != null && selectableEvals.Add(sketchEndPoint))
                    {
                        selectionPoints.Add(new SelectionPoint(sketchEndPoint));
                    }
                }
            }
            return selectionPoints;
        }
    }
}
