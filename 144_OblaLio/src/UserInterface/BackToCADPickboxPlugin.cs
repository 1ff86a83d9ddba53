/*
 * Routes a pickbox result into the window's root context. The shared BackToCADToolHandler's
 * NextSelectionBucket decides whether the primary or the secondary selection list receives it, and
 * MergeSelection combines the new points with that list using the ctrl and shift modifier state.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal class BackToCADPickboxPlugin : PickboxPlugin
    {
        /// <summary>
        /// Read on every pick to choose which root-context list receives the picked points.
        /// </summary>
        private readonly BackToCADToolHandler backToCADToolHandler;
        public BackToCADPickboxPlugin(WindowTool tool, PickBoxFilter filter, BackToCADToolHandler backToCADToolHandler) : base(tool, filter, null, true)
        {
            this.backToCADToolHandler = backToCADToolHandler;
        }

        protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
        {
            // With no pickbox or an empty pick, nothing is merged and both existing selections
            // stay unchanged.
            if (PickBox == null || pickboxSelection == null || pickboxSelection.Count == 0)
                return;
            bool added = true;
            if (backToCADToolHandler.NextSelectionBucket == SelectionBucket.Primary)
            {
                ICollection<SelectionPoint> selectionPoints = new List<SelectionPoint>();
                foreach (var item in pickboxSelection)
                {
                    // Only the primary bucket replaces a mesh-point hit with a selection point of
                    // its parent, so the primary list stores the owning object; the secondary
                    // bucket merges the raw hits.
                    if (item.Target is IMeshPoint)
                        selectionPoints.Add(new SelectionPoint(item.Target.Parent));
                    else
                        selectionPoints.Add(item);
                }

              
                ((IHasRootContext)Window).RootContext.SelectionPoints = MergeSelection(((IHasRootContext)Window).RootContext.SelectionPoints, selectionPoints, ctrlSelection, shiftSelection, out added);
            }
            else
                ((IHasRootContext)Window).RootContext.SecondarySelectionPoints = MergeSelection(((IHasRootContext)Window).RootContext.SecondarySelectionPoints, pickboxSelection, ctrlSelection, shiftSelection, out added);
        }
    }
}
