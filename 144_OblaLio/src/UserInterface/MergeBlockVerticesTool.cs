/*
 * Drives a handler whose mode decides both whether the pick box shows and which cursor appears.
 * The pick box starts filtered to block volumes and block faces and is shown only in BlockBox,
 * BlockFace and BlockBody modes; its Select runs the base selection and then forwards the picked
 * targets to the handler. UpdatePickBoxFilter replaces that filter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
	internal class MergeBlockVerticesTool : BaseTool<MergeBlockVerticesToolHandler>, ICustomCursor
	{
		private readonly MergeBlockVerticesPickboxPlugin _pickboxPlugin;

		/// <summary>
		/// Static, so both cursors are loaded once and shared by every instance; InitializeCursors
		/// tests only targetVertexCursor.
		/// </summary>
		private static ColorCursor targetVertexCursor;
		private static ColorCursor sourceVertexCursor;

		public MergeBlockVerticesTool(IInteractionWindow window)
			: base(window)
		{
			this.Handler = new MergeBlockVerticesToolHandler(window);
			_pickboxPlugin = new MergeBlockVerticesPickboxPlugin(this, PickBoxFilter.BlockVolumes | PickBoxFilter.BlockFaces, ShowPickbox);
			this.RegisterPlugin(_pickboxPlugin);
			InitializeCursors();
		}

	    private static void InitializeCursors()
	    {
	        if (targetVertexCursor != null)
	            return;

	        var currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
	        targetVertexCursor = new ColorCursor(currentAssembly, @"OblaLio.Resources.TrimTarget.cur");
	        sourceVertexCursor = new ColorCursor(currentAssembly, @"OblaLio.Resources.SphereTool.cur");
	    }

	    public Cursor Cursor
		{
			get
			{
				// Dynamic plane mode wins; Vertex gives targetVertexCursor, VertexSource gives
				// sourceVertexCursor, and any other mode the default cursor.
				return DynamicPlaneMode
					? DynamicPlanePlugin.Cursor
				: this.Handler.Mode == MergeBlockVerticesToolHandler.ToolMode.Vertex
					? targetVertexCursor.Cursor
				: this.Handler.Mode == MergeBlockVerticesToolHandler.ToolMode.VertexSource
					? sourceVertexCursor.Cursor
					: Cursors.Default;
			}
		}

		public void OnPickBoxSelect(ICollection<IEvaluation> selection)
		{
			this.Handler.HandlePickboxOrKeyboardSelection(selection);
		}

	    public void UpdatePickBoxFilter(PickBoxFilter filter)
	    {
	        _pickboxPlugin.UpdatePickBoxFilter(filter);
	    }

	    /// <summary>
	    /// The show argument is ignored; visibility depends only on the handler's current mode,
	    /// read at each call.
	    /// </summary>
	    private bool ShowPickbox(bool show)
	    {
			if (this.Handler.Mode == MergeBlockVerticesToolHandler.ToolMode.BlockBox ||
			    this.Handler.Mode == MergeBlockVerticesToolHandler.ToolMode.BlockFace ||
			    this.Handler.Mode == MergeBlockVerticesToolHandler.ToolMode.BlockBody
			)
			{
				return true;
			}
			return false;
		}

		private class MergeBlockVerticesPickboxPlugin : PickboxPlugin
		{
			private readonly MergeBlockVerticesTool tool;

			public MergeBlockVerticesPickboxPlugin(MergeBlockVerticesTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				base.Select(pickBox, originalSelection, pickboxSelection);
				// Base selection handling runs first, then the targets reach the handler.
				tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
			}

			public void UpdatePickBoxFilter(PickBoxFilter newFilter)
			{
				Filter = newFilter;
			}
		}
	}
}
