/*
 * Problem area for a beam intersection that records the intersection and lists its target beam and
 * tool beam as DocObjects, so Alive turns false once either beam is deleted.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Problem area for intersections between Beams
    /// </summary>
    public class BeamSplitProblemArea : ProblemArea, IHasBeamIntersection
    {
        /// <summary>
        /// The degenerate beam intersection
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Write)]
        public BeamIntersection Intersection { get; set; }

        internal BeamSplitProblemArea(BeamIntersection intersection)
            : base(new List<IDocObject>())
        {
            Intersection = intersection;

            // Order matters to anyone indexing DocObjects: index 0 is the target beam and index 1
            // is the tool beam.
            DocObjects.Add(BeamGeneral.Wrap(intersection.TargetBeam));
            DocObjects.Add(BeamGeneral.Wrap(intersection.ToolBeam));
        }
    }
}
