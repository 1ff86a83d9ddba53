/*
 * Maps each pick box selection for the new-solution tool one to one, with no mode check, lifting
 * certain targets to their parents.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Pick box plug-in that replaces picked mesh points and faces by their parents.
    /// </summary>
    internal class SpecialResultsNewSolutionToolPickboxPlugin : PickboxPlugin
    {
        private readonly SpecialResultsNewSolutionTool tool;

        public SpecialResultsNewSolutionToolPickboxPlugin( SpecialResultsNewSolutionTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate )
          : base( tool, pickBoxFilter, showDelegate )
        {
            this.tool = tool;
        }

        protected override ICollection<SelectionPoint> Upselect( ICollection<SelectionPoint> selection )
        {
            // Every entry goes into a new list with its selection info kept, and duplicates are
            // not removed, so two faces of one parent give two entries.
            return selection.Select( s => ( s.Target is IMeshPoint ) || ( s.Target is INominalFace ) ? new SelectionPoint( s.Target.Parent, s.SelectionInfo ) : s ).ToList();
        }
    }
}
