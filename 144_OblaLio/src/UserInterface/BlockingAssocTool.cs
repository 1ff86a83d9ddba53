/*
 * Works with blocking and geometry through one pick box whose filter is swapped between a blocking
 * set and a geometry set by the two Switch methods, which must be called to keep the filter
 * matching the handler's mode. Click widens the selection to the composite edge group of the
 * preselected nominal edge, and RenderAfterSelection highlights the group's other edges. Cursor
 * picks one of three shared cursors from the handler's mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class BlockingAssocTool : BaseTool<BlockingAssocToolHandler>, ICustomRender, ICustomRenderAfterSelection, ICustomCursor
	{
		protected PickboxPlugin pickboxPlugin;
		protected PickBoxFilter pickBoxFilterBlocking;
		protected PickBoxFilter pickBoxFilterGeom;

		public BlockingAssocTool(IInteractionWindow window)
			: base(window)
		{
			this.Handler = new BlockingAssocToolHandler(window);
			// The handler starts in blocking mode, so the pickbox starts with the blocking filter.
			pickBoxFilterBlocking = PickBoxFilter.BlockPoints | PickBoxFilter.BlockEdges | PickBoxFilter.BlockFaces;
			pickBoxFilterGeom = PickBoxFilter.Points | PickBoxFilter.Edges | PickBoxFilter.Faces;
			pickboxPlugin = new PickboxPlugin(this, pickBoxFilterBlocking, null, true);
			this.RegisterPlugin(pickboxPlugin);
			InitializeCursors();
		}

		public void SwitchPickboxPluginFilterToBlocking()
		{
			pickboxPlugin.Filter = pickBoxFilterBlocking;
		}

		public void SwitchPickboxPluginFilterToGeom()
		{
			pickboxPlugin.Filter = pickBoxFilterGeom;
		}

		public void Click()
		{
			INominalEdge edge = this.CurrentContext.Preselection as INominalEdge;
			if (edge != null)
			{
				ICollection<IEvaluation> group = BlockingHelper.GetEdgesInCompositeGroup(Window.Document as OblaLio.Document, edge, true);
				if (group != null)
				{
					bool changed;
					// The group is merged into the current selection points with
					// Window.ControlSelection passed along; the result replaces them even when
					// changed is false.
					ICollection<SelectionPoint> selection = SelectionHelper.IncrementSelection(
						this.CurrentContext.SelectionPoints,
						Window.ControlSelection,
						group,
						out changed);
					this.CurrentContext.SelectionPoints = selection;
				}
			}
		}
		protected override string CompleteCommandNameInternal
		{
			get { return "ToolGuideBlockingAssociate"; }
		}

		bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics render, double pixelSize, bool highLight)
		{
			bool ret = base.Render(render, pixelSize, highLight);

			INominalEdge edge = this.CurrentContext.Preselection as INominalEdge;
			if (edge != null)
			{
				ICollection<IEvaluation> group = BlockingHelper.GetEdgesInCompositeGroup(Window.Document as OblaLio.Document, edge, false);
				if (group != null)
				{
					SelectionStyle highlight = new SelectionStyle(SelectionType.PreHighlightSup);
					foreach (var evaluation in group)
					{
						// The preselected edge is left out; only the rest of its group gets the
						// PreHighlightSup style.
						if (evaluation != edge)
							render.DrawObject(evaluation, highlight);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Static, so the three cursors are loaded once and shared by every instance.
		/// </summary>
		private static ColorCursor blockingCursor;
		private static ColorCursor geometryCursor;
		private static ColorCursor edgeCursor;

		private static void InitializeCursors()
		{
			// edgeCursor is assigned last, so once it is non-null all three cursors exist.
			if (edgeCursor != null)
				return;

			var currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			blockingCursor = new ColorCursor(currentAssembly, @"OblaLio.Resources.SphereTool.cur");
			geometryCursor = new ColorCursor(currentAssembly, @"OblaLio.Resources.AmiFaceTarget.cur");
			edgeCursor = new ColorCursor(currentAssembly, @"OblaLio.Resources.SplitEdgeTarget.cur");
		}

		public Cursor Cursor
		{
			get
			{
				// Dynamic plane mode overrides the handler's mode.
				if (DynamicPlaneMode)
					return DynamicPlanePlugin.Cursor;

				switch (this.Handler.Mode)
				{
					case SelectionMode.Blocking:
						return blockingCursor.Cursor;
					case SelectionMode.Geometry:
						// In geometry mode DecomposeEdges picks edgeCursor over geometryCursor.
						return Handler.DecomposeEdges
							? edgeCursor.Cursor
							: geometryCursor.Cursor;
					default:
						return Cursors.Default;
				}
			}
		}
	}
}
