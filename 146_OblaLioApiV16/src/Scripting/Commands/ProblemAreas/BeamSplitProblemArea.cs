using System.Collections.Generic;
using OblaLio.Api.V16;
using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Problem Area for the Optimize Beams tool.
    /// </summary>
    public class BeamSplitProblemArea : ProblemArea, IHasBeamIntersection
    {
        /// <summary>
        /// Get or set the beam intersection object.
        /// </summary>
        public BeamIntersection Intersection { get; set; }

        /// <summary>
        /// Create a new instance of BeamSplitProblemArea.
        /// </summary>
        internal BeamSplitProblemArea(BeamIntersection intersection) : base(new List<IDocObject>())
        {
            // Target beam is added before tool beam, so DocObjects index 0 is the target and index
            // 1 is the tool.
            Intersection = intersection;
            DocObjects.Add(BeamGeneral.Wrap(intersection.TargetBeam));
            DocObjects.Add(BeamGeneral.Wrap(intersection.ToolBeam));
        }
    }
}
