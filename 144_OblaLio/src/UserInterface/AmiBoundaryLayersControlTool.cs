/*
 * Routes selections from a pick box and from select-all into a handler built for this window and
 * tool, and asks that handler for the current selection mode and for any custom sort of selection
 * hits. The nested pick box plugin reduces each picked point to its target and hands the list to
 * OnPickBoxSelect, and UpdatePickBoxFilter replaces the plugin's filter in place. The reset and
 * enhanced-properties members keep no state and report no pending update.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	internal class AmiBoundaryLayersControlTool : BaseTool<AmiBoundaryLayersControlToolHandler>, IAmiBaseMeshTool, ICustomSortSelectionPostFilter, ISelectionPostFilter
	{
		/// <summary>
		/// The handler is made for the window and this tool; the pick box sends its picks to the
		/// handler, its filter set by the handler as the selection mode changes.
		/// </summary>
		public AmiBoundaryLayersControlTool(IInteractionWindow window)
			: base(window)
		{
			Handler = new AmiBoundaryLayersControlToolHandler(window, this);
			// The filter starts as bodies, faces and block faces combined; the reference is kept
			// so UpdatePickBoxFilter can change it later.
			_pickboxPlugin = new AddBoundaryLayersControlPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.BlockFaces, null);
			RegisterPlugin(_pickboxPlugin);
		}

		protected override string CompleteCommandNameInternal
		{
			get { return "ToolGuideInflationToolComplete"; }
		}

		public void OnPickBoxSelect(ICollection<IEvaluation> selection)
		{
			this.Handler.HandlePickboxOrKeyboardSelection(selection);
		}

		public void UpdatePickBoxFilter(PickBoxFilter filter)
		{
			_pickboxPlugin.UpdatePickBoxFilter(filter);
		}

		private readonly AddBoundaryLayersControlPickboxPlugin _pickboxPlugin;

		public void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
		{
			var newSelection = SelectAllHelper.SelectAll(window, context, selection);
			// The expanded selection takes the same handler path as a pick, so the handler sees
			// one kind of input.
			this.Handler.HandlePickboxOrKeyboardSelection(newSelection);
		}

		public void ResetCurrentSettings(IInteractionWindow window)
	    {
	    }

	    public bool GetEnhancedPropertiesNeedsUpdateStatus()
	    {
		    return false;
	    }

	    public void ResetEnhancedPropertiesNeedsUpdateStatus(bool value)
	    {
	    }


		public bool IsTargetSelectionModeActive()
		{
			// True only while the handler is in SelectTarget mode.
			return this.Handler.InflationToolSelectionMode == AmiBoundaryLayersControlToolHandler.InflationToolMode.SelectTarget;
		}

		bool ICustomSortSelectionPostFilter.TryGetComparer(out IComparer<SelectionHit> comparer)
		{
			return this.Handler.TryGetComparer(out comparer);
		}

		private class AddBoundaryLayersControlPickboxPlugin : PickboxPlugin
		{
			private readonly AmiBoundaryLayersControlTool tool;

			public AddBoundaryLayersControlPickboxPlugin(AmiBoundaryLayersControlTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				// base.Select is not called and originalSelection is ignored; only the targets of
				// the pick box points reach the handler.
				tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
			}

			public void UpdatePickBoxFilter(PickBoxFilter newFilter)
			{
				Filter = newFilter;
			}
		}

    }
}
