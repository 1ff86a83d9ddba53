/*
 * Selection handling for the wrap tool's pick box. Outside target selection it behaves like the
 * base plugin. While the tool is selecting a target, picked nominal faces are replaced by their
 * parent object, and the final selection goes to the window's secondary selection points rather
 * than the primary selection. One branch, used when the legacy behaviour check passes, merges with
 * Ctrl and Shift; the other handles Ctrl alone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    class WrapToolPickboxPlugin : PickboxPlugin
    {
        readonly WrapTool tool;
        public WrapToolPickboxPlugin(WrapTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) 
            : base (tool, pickBoxFilter, showDelegate, applyPostFilter: true)
        {
            this.tool = tool;
        }

        protected override ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
        {
            return selection.Select(s =>
            {
                // During target selection a picked nominal face becomes its parent, keeping the
                // original selection info; every other pick is kept as is.
                if (tool.SelectingTarget && s.Target is INominalFace)
                    return new SelectionPoint(s.Target.Parent, s.SelectionInfo);

                return s;
            }
            ).ToList();
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            if (! tool.SelectingTarget)
            {
                base.Select(pickBox, originalSelection, pickboxSelection);
                return;
            }

            bool wasCtrlSelecting = true;
            ICollection<SelectionPoint> pickBoxNewSelection;

            // Under the legacy behaviour the pick is upselected, adjusted and merged with the
            // existing selection using the Ctrl and Shift rules, and the merge sets the Ctrl flag.
            if (LegacyBehavior.IsCurrent(1.197))
            {
                pickboxSelection = Upselect(pickboxSelection);
                pickboxSelection = AdjustResults(pickboxSelection);
                pickBoxNewSelection =
                    MergeSelection(originalSelection, pickboxSelection, ctrlSelection, shiftSelection,
                                   out wasCtrlSelecting);
            }
            else
            {
                var newSelection = new List<SelectionPoint>();

                // Otherwise holding Control keeps the original selection and adds the new picks,
                // and the flag passed on is cleared; without Control only the new picks are kept.
                if (ModifierKeyHelper.IsPressed(Keys.Control) )
                {
                    wasCtrlSelecting = false;
                    newSelection.AddRange(originalSelection);
                }
                newSelection.AddRange(pickboxSelection);

                pickBoxNewSelection = newSelection;
            }

            // The secondary selection is set only when the selection-changing notification returns
            // false.
            if (! RaiseSelectionChanging(Window, originalSelection, pickBoxNewSelection, wasCtrlSelecting))
                Window.RootContext.SecondarySelectionPoints = pickBoxNewSelection;
        }
    }
}
