/*
 * Passes block-point picks to a handler built for the window. The nested pick box plugin starts
 * filtered to block points; its Select runs the base selection first and then hands the targets of
 * the picked points to OnPickBoxSelect, which forwards them unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	internal class BlockingAlignTool : BaseTool<BlockingAlignToolHandler>
	{
		private readonly BlockingAlignPickboxPlugin _pickboxPlugin;

		public BlockingAlignTool(IInteractionWindow window)
			: base(window)
		{
			this.Handler = new BlockingAlignToolHandler(window);
			_pickboxPlugin = new BlockingAlignPickboxPlugin(this, PickBoxFilter.BlockPoints, null);
			this.RegisterPlugin(_pickboxPlugin);
		}

		public void OnPickBoxSelect(ICollection<IEvaluation> selection)
		{
			this.Handler.HandlePickboxOrKeyboardSelection(selection);
		}

		private class BlockingAlignPickboxPlugin : PickboxPlugin
		{
			private readonly BlockingAlignTool tool;

			public BlockingAlignPickboxPlugin(BlockingAlignTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				// The base selection handling runs first, then the handler gets the targets.
				base.Select(pickBox, originalSelection, pickboxSelection);
				tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
			}

			public void UpdatePickBoxFilter(PickBoxFilter newFilter)
			{
				Filter = newFilter;
			}
		}
	}
}
