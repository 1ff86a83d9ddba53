using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Api.V16.ScriptGeneration;
using static OblaLio.Modeler.FixCurveGapsHelper;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V16.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Encapsulates a problem area related to unattached beam endpoints.
    /// </summary>
    public class BeamConnectionProblemArea : ProblemArea
    {
        /// <summary>
        /// The gap is kept so the fix can be scripted from the same data that produced this problem
        /// area.
        /// </summary>
        internal Gap Gap { get; set; }

        /// <summary>
        /// The beams involved in this connection problem area.
        /// </summary>
        public List<IBeam> Beams { get; private set; }

        /// <summary>
        /// Create a new instance of a BeamConnectionProblemArea.
        /// </summary>
        internal BeamConnectionProblemArea(Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve, ISketchCurveContainer container)
            : base(new List<IDocObject>())
        {
            Gap = gap;
            TrimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
            Container = container;
            Beams = new List<IBeam>();
            // Each selection point found for the gap becomes one wrapped doc object, which is what
            // Alive checks for deletion.
            var selectionPoints = FixBeamConnectionsScriptGenerator.GetSelectionPoints(gap, trimmedCurveToSketchCurve);
            foreach (var point in selectionPoints)
            {
                var docObject = DocObjectGeneral.Wrap(point.Target);
                DocObjects.Add(docObject);
            }
        }

        /// <summary>
        /// Gets the TrimmedCurveToSketchCurve mapping required
        /// for the FixCurveGaps API.
        /// </summary>
        internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve { get; private set; }

        /// <summary>
        /// Gets the container which holds this problem area.
        /// </summary>
        internal ISketchCurveContainer Container { get; private set; }
    }
}
