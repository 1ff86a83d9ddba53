/*
 * Problem area for a gap between beam curves, holding the gap together with the
 * trimmed-curve-to-sketch-curve map and the container it came from. The constructor passes an
 * empty list to the base and then fills DocObjects with the wrapped targets of the selection
 * points that FixBeamConnectionsScriptGenerator derives from the gap. Alive therefore tracks
 * whether any of those targets has been deleted.
 */
using System.Collections.Generic;
using OblaLio.Api.V17.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Api.V17.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Problem area for connections between Beams
    /// </summary>
    public class BeamConnectionProblemArea : ProblemArea
    {
        internal FixCurveGapsHelper.Gap Gap { get; set; }
        
        /// <summary>
        /// Beams that would have been moved, had the problem been fixed
        /// </summary>
        public List<IBeam> Beams { get; private set; }

        internal BeamConnectionProblemArea(FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve, ISketchCurveContainer container)
            : base(new List<IDocObject>())
        {
            Gap = gap;
            TrimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
            Container = container;
            Beams = new List<IBeam>();


            // If no points come back, DocObjects stays empty and Alive reports true, since All
            // over an empty list is true.
            var points = FixBeamConnectionsScriptGenerator.GetSelectionPoints(gap, trimmedCurveToSketchCurve);
            foreach (var point in points)
            {
                var docObject = DocObjectGeneral.Wrap(point.Target);
                DocObjects.Add(docObject);
            }
        }

        internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve { get; private set; }
        internal ISketchCurveContainer Container { get; private set; }
    }
}
