/*
 * Box selection for the sheet metal conversion tool: the boxed selection points become their
 * target evaluations and go to the tool's Select, after AdjustResults has removed each edge the
 * notch command would accept by itself. Smart pickbox behaviour is switched off before every
 * preview and every apply.
 */
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SmtConvertPickboxPlugin : PickboxPlugin
    {
        private readonly SmtConvertTool tool;

        public SmtConvertPickboxPlugin(SmtConvertTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
            : base(tool, pickBoxFilter, showDelegate, true)
        {
            this.tool = tool;
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // Nothing happens without an active pick box or when the box caught no targets.
            if (PickBox == null)
                return;

            var evaluations = pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList();
            if (!evaluations.Any())
                return;

            tool.Select(evaluations);
        }

        protected override void UpdatePreview(IPickBox pickBox)
        {
            pickBox.OverrideIsSmart = false;
            base.UpdatePreview(pickBox);
        }

        protected override void ApplyPickbox(IPickBox pickBox)
        {
            pickBox.OverrideIsSmart = false;
            base.ApplyPickbox(pickBox);
        }

        //
        // Remove edges that are valid notch selections.
        //

        protected override ICollection<SelectionPoint> AdjustResults(ICollection<SelectionPoint> pickboxSelection)
        {
            var results = new List<SelectionPoint>();
            foreach (var pick in pickboxSelection)
            {
                // Non-edges are always kept; an edge is kept only when it is not a valid notch
                // selection on its own.
                if (!(pick.Target is INominalEdge) || !CreateSheetMetalNotchCommand.IsValidSelection(CollectionHelper.Collection(pick.Target)))
                    results.Add(pick);
            }
            return results;
        }
    }

}
