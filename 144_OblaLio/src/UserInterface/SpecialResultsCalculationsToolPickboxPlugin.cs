/*
 * Adjusts pick box selections for the calculations tool by lifting mesh points, and in Face mode
 * also nominal faces, to their parent targets while keeping each selection info.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class SpecialResultsCalculationsToolPickboxPlugin : PickboxPlugin
    {
        private readonly SpecialResultsCalculationsBaseTool tool;

        public SpecialResultsCalculationsToolPickboxPlugin( SpecialResultsCalculationsBaseTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate )
          : base( tool, pickBoxFilter, showDelegate )
        {
            this.tool = tool;
        }

        protected override ICollection<SelectionPoint> Upselect( ICollection<SelectionPoint> selection )
        {
            // A selection with no such target comes back as the same collection. Otherwise the
            // lifted points go through Distinct, so picks that become equal after lifting appear
            // once.
            if ( selection.Any( s => ( s.Target is IMeshPoint ) || ( ( tool.Mode == CalculationDomainType.Face ) && ( s.Target is INominalFace ) ) ) )
                return selection.Select( s => ( ( s.Target is IMeshPoint ) || ( ( tool.Mode == CalculationDomainType.Face ) && ( s.Target is INominalFace ) ) ) ? new SelectionPoint( s.Target.Parent, s.SelectionInfo ) : s ).Distinct().ToList();
            return selection;
        }
    }
}
