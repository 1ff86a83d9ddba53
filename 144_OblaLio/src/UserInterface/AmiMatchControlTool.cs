/*
 * Hands match-control work to a handler built with the window and this tool; that handler also
 * decides whether selection hits get a custom sort. The reset and enhanced-properties members hold
 * no state, so the tool never reports pending property updates.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
	internal class AmiMatchControlTool : BaseTool<AmiMatchControlToolHandler>, IAmiBaseMeshTool, ICustomSortSelectionPostFilter, ISelectionPostFilter
	{
		public AmiMatchControlTool(IInteractionWindow window)
			: base(window)
		{
			this.Handler = new AmiMatchControlToolHandler(window, this);
		}

		protected override string CompleteCommandNameInternal
		{
			get { return "ToolGuideMatchToolComplete"; }
		}

		public void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
		{
			SelectAllHelper.SelectAll(window, context, selection);
		}

		public void ResetCurrentSettings(IInteractionWindow window)
		{
		    // no reset required
		}

		public bool GetEnhancedPropertiesNeedsUpdateStatus()
		{
			return false;
		}

		public void ResetEnhancedPropertiesNeedsUpdateStatus(bool value)
		{
		}

		bool ICustomSortSelectionPostFilter.TryGetComparer(out IComparer<SelectionHit> comparer)
		{
			return this.Handler.TryGetComparer(out comparer);
		}
    }
}
