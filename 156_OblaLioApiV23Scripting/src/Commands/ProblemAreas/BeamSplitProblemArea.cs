/*
 * Wraps a beam-beam intersection as a problem area whose doc objects are the two intersecting
 * beams.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using ScriptFounation = ScriptFoundation;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// The issue of fixing beam-beam intersections by splitting
    /// </summary>
    public class BeamSplitProblemArea: ProblemArea, IHasBeamIntersection
    {
        internal BeamSplitProblemArea(BeamIntersection intersection)
            : base(new List<IDocObject>())
        {
            // DocObjects holds the target beam first and the tool beam second. Assigning
            // Intersection later does not refresh that list.
            Intersection = intersection;
            this.DocObjects.Add(BeamGeneral.Wrap(intersection.TargetBeam));
            this.DocObjects.Add(BeamGeneral.Wrap(intersection.ToolBeam));
        }

        [ScriptFounation.Source.ScriptIntellisenseUsage(ScriptFounation.Source.UsageFilter.PreferredValue)]
        public BeamIntersection Intersection { get; set; }
    }
}
