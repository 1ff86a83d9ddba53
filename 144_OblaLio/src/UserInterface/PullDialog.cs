/*
 * Base for a dialog that starts hidden and follows the pull tool and the active graphics scene. It
 * hides while the tool drags and moves itself through the subclass's CalcLocation whenever the
 * view's projection, location or size, the selection, the preselection or the active view changes.
 * The constructor attaches it to the view and the tool. ActiveToolChanged moves the tool handlers
 * to the new tool, leaving pullTool null when that tool is not a PullTool. Dispose detaches from
 * the view and the tool and disposes both watchers.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface.DxUI;

namespace OblaLio.UserInterface
{
	internal abstract class PullDialog : ToolWatchDialog
	{
		private PullTool pullTool;
		private GraphicsScene view;

		private readonly WatchSelection watchSelection;
		private readonly WatchPreselection watchPreselection;

		protected PullDialog(GraphicsScene view, PullTool pullTool)
			: base(view)
		{
			Name = "AxisDialog";
			SetView(view);
			// This runs the subclass's CalcLocation from within this constructor, before pullTool
			// is set and before the subclass constructor body runs, so CalcLocation must cope with
			// both still being unset.
			ViewLocationOrSizeChanged(this, System.EventArgs.Empty);
			this.watchSelection = new WatchSelection(SelectionChanged);
			this.watchPreselection = new WatchPreselection(PreSelectionChanged);
			// Starts hidden at 1×1; tool events decide later when it shows.
			this.Visible = false;
			this.Location = new System.Drawing.Point(0, 0);
			this.Size = new System.Drawing.Size(1, 1);
			this.pullTool = pullTool;
			SetToolHandlers(pullTool, true);
		}

		protected override void Dispose(bool disposing)
		{
			// The finally block makes base.Dispose run even if removing the handlers throws.
			try
			{
				if (disposing)
				{
					RemoveViewHandlers(this.view);
					SetToolHandlers(this.pullTool, false);
					this.watchSelection.Dispose();
					this.watchPreselection.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		protected PullTool PullTool
		{
			get { return pullTool; }
		}

		protected GraphicsScene View
		{
			get
			{
				return this.view;
			}
		}

		/// <summary>
		/// Hidden when there is no pull tool, no active window or tool context, or while the tool
		/// is dragging.
		/// </summary>
		protected virtual bool IsVisible
		{
			get
			{
				if(this.pullTool == null)
				{
					return false;
				} 
				if(InteractionWindow.ActiveWindow == null || this.pullTool.CurrentContext == null || this.pullTool.IsDragging)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// A null view is ignored. Removing the handler from the new view before adding it prevents
		/// a second subscription when the same view is set again; the dialog is then registered
		/// again under its new parent.
		/// </summary>
		private void SetView(GraphicsScene view)
		{
			if (view == null)
				return;
			this.RemoveViewHandlers(this.view);
			this.view = view;
			this.Parent = view;
			this.RemoveViewHandlers(this.view);
			view.ProjectionChanged += view_ProjectionChanged;
			DialogResourceManager.Instance.RemoveDialog(this);
			DialogResourceManager.Instance.AddDialog(this.Parent, this);
		}

		private void RemoveViewHandlers(GraphicsScene view)
		{
			if (view == null)
				return;
			view.ProjectionChanged -= view_ProjectionChanged;
		}

		/// <summary>
		/// Selection changes move the dialog only while it is visible and not dragging.
		/// Preselection changes below move it even while it is hidden.
		/// </summary>
		private void SelectionChanged(object sender, System.EventArgs e)
		{
			if (!this.Visible)
				return;
			if (this.pullTool != null && this.pullTool.IsDragging)
				return;
			this.CalcLocation();
		}

		private void PreSelectionChanged(object sender, System.EventArgs e)
		{
			if (this.pullTool != null && this.pullTool.IsDragging)
				return;
			this.CalcLocation();
		}

		protected abstract void CalcLocation();

		protected virtual void SetToolHandlers(PullTool pullTool, bool add)
		{
			if (pullTool == null)
				return;
			if (add)
			{
				pullTool.DragStarted += OnToolDragStarted;
				pullTool.MouseOperationCompleted += OnToolDragCompleted;
				pullTool.MouseOperationAborted += OnToolDragCompleted;
				pullTool.PullActionChanged += pullTool_PullActionChanged;
			}
			else
			{
				pullTool.DragStarted -= OnToolDragStarted;
				pullTool.MouseOperationCompleted -= OnToolDragCompleted;
				pullTool.MouseOperationAborted -= OnToolDragCompleted;
				pullTool.PullActionChanged -= pullTool_PullActionChanged;
			}
		}

		private void pullTool_PullActionChanged(object sender, System.EventArgs e)
		{
			this.Visible = this.IsVisible;
		}

		private void OnToolDragStarted(object sender, System.EventArgs eventArgs)
		{
			this.Visible = false;
		}

		/// <summary>
		/// Handles both completion and abort, and shows the dialog without checking IsVisible.
		/// </summary>
		private void OnToolDragCompleted(object sender, System.EventArgs eventArgs)
		{
			this.Visible = true;
			this.CalcLocation();
		}

		protected override void ActiveToolChanged(object sender, ToolChangedEventArgs e)
		{
			// The old tool is unhooked first so its events no longer drive this dialog after the
			// switch.
			this.SetToolHandlers(this.pullTool, false);
			this.pullTool = e.NewValue as PullTool;
			this.SetToolHandlers(this.pullTool, true);
			base.ActiveToolChanged(sender, e);
		}

		protected override void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
		{
			// A null new view leaves the current view and handlers in place. Otherwise the old
			// view is refreshed before the dialog moves to the new one.
			if(e.NewValue == null)
			{
				return;
			}
			if(e.OldValue != null)
			{
				e.OldValue.UpdateScene(UpdateSceneType.Refresh, false, false);
			}
			this.SetView(e.NewValue);
			this.CalcLocation();
		}

		protected override void ViewLocationOrSizeChanged(object sender, System.EventArgs e)
		{
			CalcLocation();
		}

		private void view_ProjectionChanged(object sender, ValueChangedEventArgs<OblaLio.Geometry.Matrix> e)
		{
			this.CalcLocation();
		}
	}
}
