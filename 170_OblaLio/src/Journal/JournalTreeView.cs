/*
 * Extends a multi-select tree view so that user actions on it are written as journal steps and can
 * be performed again from recorded data. Live Windows Forms events (clicks, mouse moves, checks,
 * expand and collapse, label edits, drag and drop, scrolling and selection changes) are handled
 * only when no journal is running and no meshing is in progress, and each then calls a matching
 * OnJournalStep method tagged with JournalMethod. A step method finds its node from coordinates or
 * from a level-index path, writes a line through JournalManager under the name given to
 * Initialize, applies the action and raises a Journal event for listeners. Paths are built by
 * BuildHierarchicalName and resolved by FindNodeFromId, which expands branches while a journal is
 * running. One click-through overlay form, shared by all instances, marks drop positions during
 * drags.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Win32;

namespace OblaLio.Journal
{
	public class JournalTreeView : MultiSelectTreeView
	{
		/// <summary>
		/// Shared by every instance. The first constructor call creates it and Dispose does not
		/// release it, so all tree views move and hide the same overlay.
		/// </summary>
		private static Strip moveHereStrip;

		/// <summary>
		/// Low word of a WM_VSCROLL wParam sent when a scroll operation finishes. WndProc records
		/// the position only then, not for each intermediate scroll message.
		/// </summary>
		private const int SB_ENDSCROLL = 8;
		/// <summary>
		/// Combined with SWP_NOACTIVATE so the overlay appears without taking focus from the window
		/// running the drag.
		/// </summary>
		private const int SWP_SHOWWINDOW = 0x40;

		/// <summary>
		/// Control key set by Initialize. Every journal line carries it, so it stays null until
		/// Initialize has run.
		/// </summary>
		private string typeName;
		private Timer treeViewTimer;
		/// <summary>
		/// Re-entry guard for OnAfterCollapse, because the collapse step itself ends in
		/// TreeNode.Collapse on this control.
		/// </summary>
		private bool inAfterCollapse;
		internal bool VisibilityChangeOnly;
		/// <summary>
		/// Holds the action of the check being journaled only while OnAfterCheck runs the step, and
		/// is reset to Unknown afterwards. OnJournalStepAfterCheck reads it to tell keyboard
		/// toggles apart.
		/// </summary>
		private TreeViewAction lastTreeViewAction;
		/// <summary>
		/// Set by OnJournalMouseDown when a right-button press changed SelectedNode.
		/// OnJournalNodeRightClick reads it to report a selection change, because by then the node
		/// is already selected.
		/// </summary>
		protected bool bSetSelectionByRMBDown;
		/// <summary>
		/// True only inside the public NodeClick(TreeNode), where the coordinates are 0,0 and the
		/// hit-test check in OnJournalNodeClick has to be bypassed.
		/// </summary>
		private bool ignoreHitTest;
		
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Base processing runs first, so the scroll has already been applied when the position
			// is read.
			base.WndProc(ref m);
			if (m.Msg == UnsafeNativeMethods.WM_VSCROLL)
			{
				// Only the end-of-scroll notification is recorded, so dragging the thumb yields a
				// single step with the final position. Replay sends SB_THUMBPOSITION instead, so a
				// replayed scroll does not pass this check and is not recorded again.
				if (UnsafeNativeMethods.LoWord((uint)m.WParam.ToInt32()) == SB_ENDSCROLL)
				{
					OnJournalStepVerticalScroll(GetVerticalScrollBarPosition());
				}
			}
		}

		/// <summary>
		/// Reads the current vertical scroll position through GetScrollInfo, asking only for the
		/// position field.
		/// </summary>
		private int GetVerticalScrollBarPosition()
		{
			var info = new UnsafeNativeMethods.SCROLLINFO()
			{
				fMask = UnsafeNativeMethods.SIF_POS,
			};
			// Win32 requires cbSize to hold the structure size before the call.
			info.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(info);

			UnsafeNativeMethods.GetScrollInfo(this.Handle, UnsafeNativeMethods.SB_VERT, ref info);
			return info.nPos;
		}

		/// <summary>
		/// Moves the scroll bar, then sends WM_VSCROLL with SB_THUMBPOSITION so the tree view
		/// scrolls its rows to match. SetScrollInfo on its own updates only the bar.
		/// </summary>
		private void SetVerticalScrollBarPosition(int pos)
		{
			var info = new UnsafeNativeMethods.SCROLLINFO()
			{
				fMask = UnsafeNativeMethods.SIF_POS,
			};
			info.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(info);
			info.nPos = pos;

			UnsafeNativeMethods.SetScrollInfo(this.Handle, UnsafeNativeMethods.SB_VERT, ref info, true);
			// The low word carries the scroll code and the high word carries pos, packed as a
			// 16-bit value.
			var wpar = UnsafeNativeMethods.MakeUInt32((short)(UnsafeNativeMethods.SB_THUMBPOSITION), (short)(pos));
			UnsafeNativeMethods.SendMessage(this.Handle, UnsafeNativeMethods.WM_VSCROLL, (IntPtr)(long)wpar, IntPtr.Zero);
		}

		/// <summary>
		/// This code wires only the constructor's timer to timer1_Tick; a timer assigned through
		/// the setter is not hooked up. Dispose unhooks and disposes whichever timer is current.
		/// </summary>
		public Timer TreeViewTimer
		{
			get { return this.treeViewTimer; }
			set { this.treeViewTimer = value; }
		}

		/// <summary>
		/// OnAfterSelect checks both flags to skip journaling, and OnAfterAltSelect checks
		/// isOnAfterSelectDisabled. BeginLabelEdit and OnJournalNodeClick raise
		/// isOnAfterSelectDisabled through SetFlag while they change the selection in code.
		/// </summary>
		public Flag IsExiting = false;
		public Flag isOnAfterSelectDisabled = false;

		/// <summary>
		/// Raised around the JournalNodeClick and JournalNodeRightClick handlers and exposed as
		/// SettingSelectedNodeInNodeClick, so a handler can learn whether the click changed
		/// SelectedNode.
		/// </summary>
		private readonly Flag settingSelectedNodeInNodeClick = false;

		public JournalTreeView()
			:base()
		{
			// The timer is created here but not started. Each tick writes a timer step.
			treeViewTimer = new Timer();
			treeViewTimer.Tick += timer1_Tick;

			// The overlay is built once and then reused by all later instances.
			if (moveHereStrip is null)
			{
				// Zero size, no border and no taskbar entry keep it invisible until
				// ShowMoveHereStrip sizes it. Its colour matches the primary selection.
				moveHereStrip = new Strip
				{
					Size = new Size(0, 0),
					BackColor = PrimarySelectBackColor,
					MinimizeBox = false,
					MaximizeBox = false,
					FormBorderStyle = FormBorderStyle.None,
					Opacity = 0.5,
					ShowInTaskbar = false,
					Text = string.Empty
				};
				// Creates the handle now, so later SetWindowPos calls have a window to position.
				moveHereStrip.CreateControl();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Releases the hit-node reference held for the base class before the base
				// disposes.
				this.hitNode = null;

				if (this.treeViewTimer != null)
				{
					this.treeViewTimer.Tick -= timer1_Tick;
					this.treeViewTimer.Dispose();
					this.treeViewTimer = null;
				}
			}
			base.Dispose(disposing);
		}

		public override void Clear()
		{
			base.Clear();
			// Also resets hitNode once the base clear has run.
			hitNode = null;
		}

		/// <summary>
		/// Call this before any events are journaled. The name both registers this control with the
		/// journal action manager and labels every step it writes.
		/// </summary>
		public void Initialize(string name)
		{
			typeName = name;
			JournalManager.Instance.JournalActionManager.AddControl(typeName, this);
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			// Drags start only with the left button and only when meshing is not in progress. The
			// node is wrapped in DragNodeWrapper, the type that OnDragDrop and OnDragOver look
			// for.
			if (e.Button == MouseButtons.Left && IsModificationAllowed())
			{
				var node = e.Item as TreeNode;
				DoDragDrop(new DragNodeWrapper(node), DragDropEffects.Move | DragDropEffects.Copy);
				// DoDragDrop returns only when the drag ends, so the overlay is hidden after
				// either a drop or a cancel.
				HideMoveHereStrip();
				return;
			}
		}
		
		protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
		{
			base.OnGiveFeedback(gfbevent);
		}

		/// <summary>
		/// Works out where the overlay goes for a drag over targetNode, in screen coordinates;
		/// dragInfo.Y is a screen value and is compared with the node rectangle converted to
		/// screen. targetNode must be a non-null EvaluationNodeBase. draggedNode may be null, which
		/// leads to the full-row case. Opacity is set as a side effect: 0.7 for an insertion line
		/// and 0.2 for a row highlight.
		/// </summary>
		public void TryGetMoveHereStripPosition(TreeNode targetNode, TreeNode draggedNode, DragEventArgs dragInfo, out Rectangle stripPosition)
		{
			Point offset = PointToScreen(Point.Empty);
			var targetNodeEvaluation = (targetNode as EvaluationNodeBase).GetEvaluationForSelection();
			var draggedNodeEvaluation = draggedNode is null ? null : (draggedNode as EvaluationNodeBase).GetEvaluationForSelection();
			// Insertion lines are offered only when both evaluations are a design body, a mesh or
			// a component.
			if (targetNodeEvaluation is IDesignBody || targetNodeEvaluation is IMesh || targetNodeEvaluation is IComponent)
			{
				if (draggedNodeEvaluation is IDesignBody || draggedNodeEvaluation is IMesh || draggedNodeEvaluation is IComponent)
				{
					Rectangle nodeArea = RectangleToScreen(targetNode.Bounds);
					moveHereStrip.Opacity = 0.7;
					// Within 3 pixels of the top or bottom edge, a 3-pixel line is drawn across
					// the client width, starting one pixel above that edge. Example: a node spans
					// screen Y 200 to 216. Y 201 gives a line at 199, Y 214 (past 213) gives a
					// line at 215, and Y 208 falls through to the full row.
					if (dragInfo.Y < nodeArea.Top + 3)
					{
						stripPosition = new Rectangle(offset.X, nodeArea.Top - 1, ClientSize.Width, 3);
						return;
					}
					else 
						if (dragInfo.Y > nodeArea.Bottom - 3)
					{
						stripPosition = new Rectangle(offset.X, nodeArea.Bottom - 1, ClientSize.Width, 3);
						return;
					}
				}
			}
			// Full-row highlight: the node bounds shifted by the control's screen origin, made one
			// pixel taller than the row.
			stripPosition = new Rectangle(offset.X, offset.Y + targetNode.Bounds.Top, ClientSize.Width, targetNode.Bounds.Height + 1);
			moveHereStrip.Opacity = 0.2;
		}

		/// <summary>
		/// Shows the shared overlay at a screen rectangle without activating it, so focus stays
		/// with the dragging window.
		/// </summary>
		public static void ShowMoveHereStrip(Rectangle position)
		{
			UnsafeNativeMethods.SetWindowPos(moveHereStrip.Handle, IntPtr.Zero, position.X, position.Y, position.Width, position.Height, UnsafeNativeMethods.SWP_NOACTIVATE | SWP_SHOWWINDOW);
		}

		public static void HideMoveHereStrip()
		{
			// Hides the overlay and shrinks it to zero size at the origin.
			UnsafeNativeMethods.SetWindowPos(moveHereStrip.Handle, IntPtr.Zero, 0, 0, 0, 0, UnsafeNativeMethods.SWP_NOACTIVATE | UnsafeNativeMethods.SWP_HIDEWINDOW);
		}

		protected override void OnDragDrop(DragEventArgs dragEvent)
		{
			// Live drops look for DragNodeWrapper data. OnDragDropType lets a derived tree pass a
			// different data type.
			OnDragDropType(dragEvent, typeof(DragNodeWrapper));
		}

		protected void OnDragDropType(DragEventArgs dragEvent, Type type)
		{
			base.OnDragDrop(dragEvent);

			// Drop coordinates arrive in screen space and are converted to client space, which
			// GetNodeAt and the journal use.
			Point cursorPointer = PointToClient(new Point(dragEvent.X, dragEvent.Y));
			// Node data and file data are checked independently, so a payload that carries both is
			// handled twice.
			if (dragEvent.Data.GetDataPresent(type))
			{
				TreeNode draggedNode = GetTreeNodeFromType(dragEvent, type);
				if (draggedNode != null)
				{
					TreeNode targetNode = GetNodeAt(cursorPointer);
					DoDragDrop(draggedNode, targetNode, cursorPointer);
				}
			}
			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var fileNames = dragEvent.Data.GetData(DataFormats.FileDrop) as string[];
				// Only a single dropped file is handled. A payload with several files, or none, is
				// ignored.
				if (fileNames != null && fileNames.Length == 1)
				{
					TreeNode targetNode = GetNodeAt(cursorPointer);
					DoDragDrop(fileNames[0], targetNode, cursorPointer);
				}
			}
		}

		/// <summary>
		/// Used by both live drops and replay. Nothing happens when either node is missing or a
		/// node is dropped on itself; otherwise both nodes are recorded by text path and by
		/// level-index path, and then JournalDragDrop is raised.
		/// </summary>
		protected void DoDragDrop(TreeNode draggedNode, TreeNode targetNode, Point? targetPoint)
		{
			if (draggedNode is null || targetNode is null)
			{
				return;
			}

			if (draggedNode == targetNode)
			{
				return;
			}

			string draggedNodeTextBased = BuildHierarchicalName(string.Empty, draggedNode, true);
			string draggedNodeIdBased = BuildHierarchicalName(string.Empty, draggedNode, false);
			string targetNodeTextBased = BuildHierarchicalName(string.Empty, targetNode, true);
			string targetNodeIdBased = BuildHierarchicalName(string.Empty, targetNode, false);

			// With a point, the line carries client coordinates ahead of the four paths. A drop
			// requested without a point writes only the paths.
			if (targetPoint != null)
			{
				var localX = targetPoint.Value.X;
				var localY = targetPoint.Value.Y;
				
				JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDD, localX, localY, draggedNodeTextBased, draggedNodeIdBased, targetNodeTextBased, targetNodeIdBased);
			}
			else
			{
				JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDD, draggedNodeTextBased, draggedNodeIdBased, targetNodeTextBased, targetNodeIdBased);
			}

			OnJournalDragDrop(draggedNode, targetNode, targetPoint);
		}

		public event JournalDragEventHandler JournalDragDrop;

		protected virtual void OnJournalDragDrop(TreeNode draggedNode, TreeNode targetNode, Point? targetPoint)
		{
			if (JournalDragDrop != null)
			{
				JournalDragDrop(this, new JournalDragEventArgs(draggedNode, targetNode, targetPoint));
			}
		}

		protected void DoDragDrop(string sourceFilename, TreeNode targetNode, Point? targetPoint)
		{
			// A file drop records the file name and only the target's paths. An empty name or a
			// missing target does nothing.
			if (string.IsNullOrEmpty(sourceFilename) || targetNode is null)
			{
				return;
			}

			string targetNodeTextBased = BuildHierarchicalName(string.Empty, targetNode, true);
			string targetNodeIdBased = BuildHierarchicalName(string.Empty, targetNode, false);

			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDD, sourceFilename, targetNodeTextBased, targetNodeIdBased);

			OnJournalDragDrop(sourceFilename, targetNode, targetPoint);
		}

		protected virtual void OnJournalDragDrop(string sourceFilename, TreeNode targetNode, Point? targetPoint)
		{
			if (JournalDragDrop != null)
			{
				JournalDragDrop(this, new JournalDragEventArgs(sourceFilename, targetNode, targetPoint));
			}
		}

		protected override void OnDragEnter(DragEventArgs dragEvent)
		{
			base.OnDragEnter(dragEvent);

			// On entry, every effect the source allows is accepted. OnDragOverType changes it to
			// None over empty space.
			dragEvent.Effect = dragEvent.AllowedEffect;
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
		}

		protected override void OnDragOver(DragEventArgs dragEvent)
		{
			OnDragOverType(dragEvent, typeof(DragNodeWrapper));
		}

		protected void OnDragOverType(DragEventArgs dragEvent, Type type)
		{
			// On each drag-over, the position is converted to client space. With no node under the
			// cursor, the drop is refused and the overlay hidden; otherwise a drag-over step is
			// journaled and JournalDragOver is raised with the dragged node. File drags raise
			// JournalDragOver a second time with the file name, even while a journal runs.
			base.OnDragOver(dragEvent);

			Point cursorPosition = PointToClient(new Point(dragEvent.X, dragEvent.Y));
			TreeNode targetNode = GetNodeAt(cursorPosition);
			if (targetNode is null)
			{
				dragEvent.Effect = DragDropEffects.None;
				HideMoveHereStrip();
				return;
			}

			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				string targetNodeTextBased = BuildHierarchicalName(string.Empty, targetNode, true);
				string targetNodeIdBased = BuildHierarchicalName(string.Empty, targetNode, false);
				// The paths are written only when they resolve back to a node; otherwise empty
				// paths are written, so the step falls back to coordinates. A non-empty text path
				// makes this check go by the id path.
				if (FindNodeBasedOnNameIdXY(cursorPosition.X, cursorPosition.Y, targetNodeTextBased, targetNodeIdBased) != null)
				{
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDO, cursorPosition.X, cursorPosition.Y, targetNodeTextBased, targetNodeIdBased);
				}
				else
				{
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDO, cursorPosition.X, cursorPosition.Y, string.Empty, string.Empty);
				}
				// Null when the drag carries no DragNodeWrapper, as with a file drag. Listeners
				// then receive a null dragged node.
				TreeNode draggedNode = GetTreeNodeFromType(dragEvent, type);
				OnJournalDragOver(draggedNode, targetNode, dragEvent, cursorPosition);
			}

			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var fileNames = dragEvent.Data.GetData(DataFormats.FileDrop) as string[];
				if (fileNames != null && fileNames.Length == 1)
				{
					OnJournalDragOver(targetNode, fileNames[0], dragEvent, cursorPosition);
				}
			}
		}

		/// <summary>
		/// Returns null when the data lacks the type or is not a DragNodeWrapper.
		/// </summary>
		private static TreeNode GetTreeNodeFromType(DragEventArgs dragEvent, Type type)
		{
			TreeNode draggedNode = null;
			if (dragEvent.Data.GetDataPresent(type))
			{
				var dragWrapper = dragEvent.Data.GetData(type) as DragNodeWrapper;
				if (dragWrapper != null)
				{
					draggedNode = dragWrapper.DragNode;
				}
			}
			return draggedNode;
		}

		public event JournalDragEventHandler JournalDragOver;

		/// <summary>
		/// The DragEventArgs is attached so handlers can set the drop effect. It is null when this
		/// is raised from OnJournalStepDragOver.
		/// </summary>
		protected void OnJournalDragOver(TreeNode targetNode, string fileName, DragEventArgs dragEvent, Point targetPoint)
		{
			if (JournalDragOver != null)
			{
				var eventArgs = new JournalDragEventArgs(fileName, targetNode, targetPoint)
				{
					DragEventArgs = dragEvent
				};
				JournalDragOver(this, eventArgs);
			}
		}

		protected void OnJournalDragOver(TreeNode draggedNode, TreeNode targetNode, DragEventArgs dragEvent, Point targetPoint)
		{
			if (JournalDragOver != null)
			{
				var eventArgs = new JournalDragEventArgs(draggedNode, targetNode, targetPoint)
				{
					DragEventArgs = dragEvent
				};
				JournalDragOver(this, eventArgs);
			}
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			// Guards against recursion, because the collapse step ends in node.Collapse(), which
			// can raise AfterCollapse on this control again.
			if (inAfterCollapse)
			{
				return;
			}

			inAfterCollapse = true;
			try
			{
				base.OnAfterCollapse(e);

				// The cursor is read here because TreeViewEventArgs carries no position.
				Point cursorPosition = Cursor.Position;
				cursorPosition = PointToClient(cursorPosition);

				if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
				{
					// The collapsed node's own paths are passed, so the step resolves that node by id.
					OnJournalStepFolderCollapse(cursorPosition.X, cursorPosition.Y, BuildHierarchicalName(string.Empty, e.Node, true), BuildHierarchicalName(string.Empty, e.Node, false));
				}
			}
			finally
			{
				// Reset in finally, so an exception in a handler does not leave collapse
				// journaling switched off.
				inAfterCollapse = false;
			}
		}
				
		/// <summary>
		/// Records the collapse and then performs it. When a journal is running, this is what
		/// actually collapses the node.
		/// </summary>
		private void CollapseNode(int x, int y, TreeNode node)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TFC, x, y, textBased, idBased);

			OnJournalCollapseNode(x, y, node);
		}

		public event JournalEventHandler JournalNodeCollapsed;

		protected virtual void OnJournalCollapseNode(int x, int y, TreeNode node)
		{
			node.Collapse();
			if (JournalNodeCollapsed != null)
			{
				JournalNodeCollapsed(this, new JournalEventArgs(x, y, node));
			}
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			// Follows the same pattern as OnAfterCollapse, but without a re-entry guard.
			base.OnAfterExpand(e);

			Point cursorPosition = Cursor.Position;
			cursorPosition = PointToClient(cursorPosition);
			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				OnJournalStepFolderExpand(cursorPosition.X, cursorPosition.Y, BuildHierarchicalName(string.Empty, e.Node, true), BuildHierarchicalName(string.Empty, e.Node, false));
			}
		}

		/// <summary>
		/// Records the expand, then performs it through OnJournalNodeExpanded.
		/// </summary>
		private void ExpandNode(int x, int y, TreeNode node)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TFE, x, y, textBased, idBased);

			OnJournalNodeExpanded(x, y, node);
		}
		
		public event JournalEventHandler JournalNodeExpanded;
		
		protected virtual void OnJournalNodeExpanded(int x, int y, TreeNode node)
		{
			node.Expand();
			if (JournalNodeExpanded != null)
			{
				JournalNodeExpanded(this, new JournalEventArgs(x, y, node));
			}
		}

		/// <summary>
		/// Only hits on the node image, the label or the space right of the label count.
		/// Plus/minus, indent and state-image hits do not, so expanding a branch is not also
		/// journaled as a click.
		/// </summary>
		private bool IsSelectionClick(Point cursorPos)
		{
			TreeViewHitTestInfo ht = HitTest(cursorPos);
			switch (ht.Location)
			{
				case TreeViewHitTestLocations.Image:
				case TreeViewHitTestLocations.Label:
				case TreeViewHitTestLocations.RightOfLabel:
					return true;
				case TreeViewHitTestLocations.None:
				case TreeViewHitTestLocations.Indent:
				case TreeViewHitTestLocations.PlusMinus:
				case TreeViewHitTestLocations.StateImage:
				case TreeViewHitTestLocations.AboveClientArea:
				case TreeViewHitTestLocations.BelowClientArea:
				case TreeViewHitTestLocations.RightOfClientArea:
				case TreeViewHitTestLocations.LeftOfClientArea:
				default:
					return false;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			Point cursorPosition = Cursor.Position;
			cursorPosition = PointToClient(cursorPosition);
			if (!IsSelectionClick(cursorPosition))
			{
				return;
			}

			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				// The right button goes to the right-click step; every other button goes to the
				// click step.
				var mouse = e as MouseEventArgs;
				if (mouse.Button != MouseButtons.Right)
				{
					OnJournalStepClick(cursorPosition.X, cursorPosition.Y);
				}
				else
				{
					OnJournalStepRightClick(cursorPosition.X, cursorPosition.Y);
				}
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Selection events during shutdown, and selection changed in code under
			// isOnAfterSelectDisabled, are not journaled. Otherwise every primary-selected node is
			// written by level-index path in one group-selection step, and an empty selection
			// writes nothing.
			if (this.IsExiting)
				return;

			if (this.isOnAfterSelectDisabled)
				return;

			base.OnAfterSelect(e);
			if (SelectedNodes.Count == 0)
				return;

			// Example: two selected nodes give ids such as 0-0\1-2 and 0-1, written together in
			// one step.
			string[] idList = new string[SelectedNodes.Count];
			int i = 0;
			foreach (TreeNode node in SelectedNodes)
			{
				idList[i] = BuildHierarchicalName(string.Empty, node, false);
				++i;
			}

			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TGS, idList);
			OnJournalAfterSelect();
		}

		protected override void OnAfterAltSelect(TreeViewEventArgs e)
		{
			// Same pattern as OnAfterSelect, applied to the secondary (Alt) selection and replayed
			// by OnJournalStepAltSelection.
			if (this.isOnAfterSelectDisabled)
				return;

			base.OnAfterAltSelect(e);
			if (SecondaryNodes.Count == 0)
				return;

			string[] idList = new string[SecondaryNodes.Count];
			int i = 0;
			foreach (TreeNode node in SecondaryNodes)
			{
				idList[i] = BuildHierarchicalName(string.Empty, node, false);
				++i;
			}

			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TAS, idList);
			OnJournalAfterAltSelect();
		}

		public event EventHandler JournalAfterSelect;

		protected virtual void OnJournalAfterSelect()
		{
			if (JournalAfterSelect != null)
			{
				JournalAfterSelect(this, EventArgs.Empty);
			}
		}

		public event EventHandler JournalAfterAltSelect;

		protected virtual void OnJournalAfterAltSelect()
		{
			if (JournalAfterAltSelect != null)
			{
				JournalAfterAltSelect(this, EventArgs.Empty);
			}
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);

			// Unknown marks a change made in code, such as the toggle CheckNode performs while a
			// journal runs. Skipping it keeps such checks from being recorded a second time.
			if (e.Action == TreeViewAction.Unknown)
				return;
			Point cursorPosition = Cursor.Position;
			cursorPosition = PointToClient(cursorPosition);
			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				try
				{
					// The action is kept only while the step runs and is put back to Unknown in
					// finally.
					lastTreeViewAction = e.Action;
					OnJournalStepAfterCheck(cursorPosition.X, cursorPosition.Y);
				}
				finally
				{
					lastTreeViewAction = TreeViewAction.Unknown;
				}
			}
		}

		/// <summary>
		/// Public entry that journals and reports a check of node with coordinates 0,0.
		/// </summary>
		public void CheckNode(TreeNode node)
		{
			CheckNode(0, 0, node);
		}

		/// <summary>
		/// Always writes the check step. Checked is toggled here only while a journal is running,
		/// because during live use the user's click has already changed it. JournalNodeChecked
		/// fires in both cases.
		/// </summary>
		private void CheckNode(int x, int y, TreeNode node)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TA, x, y, textBased, idBased);

			if (JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				node.Checked = !node.Checked;
			}

			OnJournalNodeChecked(x, y, node);
		}

		public event JournalEventHandler JournalNodeChecked;

		private void OnJournalNodeChecked(int x, int y, TreeNode node)
		{
			if (JournalNodeChecked != null)
			{
				JournalNodeChecked(this, new JournalEventArgs(x, y, node));
			}
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnBeforeLabelEdit(e);
			// Once the base handler has accepted the edit, mouse capture is handed to the focused
			// window on a later message, by which time the edit box holds focus.
			if (e.CancelEdit)
				return;

			// CAD-4197 We need a few extra settings on the textbox which are being used for the editor.
			// However, because of the way we've been overriding BeginLabelEdit it can be reused by other components.
			BeginInvoke((MethodInvoker)delegate ()
			{
				SetCaptureToEditBox();
			});
		}

		/// <summary>
		/// Gives mouse capture to whichever window holds focus. Nothing happens when no window
		/// does.
		/// </summary>
		private static void SetCaptureToEditBox()
		{
			var focusHandle = UnsafeNativeMethods.GetFocus();
			if (focusHandle != IntPtr.Zero)
			{
				Control.FromHandle(focusHandle);
				UnsafeNativeMethods.SetCapture(focusHandle);
			}
		}
		
		public override void BeginLabelEdit(TreeNode node)
		{
			// Nodes already being edited are ignored. JournalBeginLabelEdit fires before the base
			// starts editing, under isOnAfterSelectDisabled, so selection changes made during
			// setup are not journaled.
			if (node.IsEditing) return;
			using (new SetFlag(isOnAfterSelectDisabled, true, true))
			{
				OnJournalBeginLabelEdit(node);
				base.BeginLabelEdit(node);
			}
		}

		public event JournalLabelEditEventHandler JournalBeginLabelEdit;

		protected virtual void OnJournalBeginLabelEdit(TreeNode node)
		{
			if (JournalBeginLabelEdit != null)
			{
				JournalBeginLabelEdit(this, new JournalLabelEditEventArgs(node, string.Empty));
			}
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			LabelEdit = false; // CAD-4197 Reset the label edit for future renames, path is alternative (BeginLabelEdit).

			// A null label means the edit was cancelled. The rename-new-component state on an
			// owning StructureTreeView is cleared, and nothing is journaled.
			if (e.Label == null)
			{
				var StructureTreeView = e.Node != null ? e.Node.TreeView as StructureTreeView : null;
				if (StructureTreeView != null)
					StructureTreeView.IsRenamingNewComponent = false;
				return;
			}

			// Blank or whitespace-only names are refused by cancelling the edit, except on drawing
			// sheet, feature, feature control frame, datum reference frame and dimension
			// representation nodes, which accept them.
			if (e.Label.Trim().Length == 0 &&
				!(e.Node is DrawingSheetNode) &&
				!(e.Node is FeatureNode) &&
				!(e.Node is FeatureControlFrameNode) &&
				!(e.Node is DatumReferenceFrameNode) &&
				!(e.Node is DimensionRepresentationNode))
			{
				e.CancelEdit = true;
				return;
			}

			RenameNodeCommonForRename(e.Node, e.Label);
		}

		public event JournalLabelEditEventHandler JournalAfterLabelEdit;

		protected virtual void OnJournalAfterLabelEdit(TreeNode node, string label)
		{
			if (JournalAfterLabelEdit != null)
			{
				JournalAfterLabelEdit(this, new JournalLabelEditEventArgs(node, label));
			}
		}

		/// <summary>
		/// x and y are not used; the rename goes through the shared method.
		/// </summary>
		private void RenameNode(int x, int y, TreeNode node, string newName)
		{
			RenameNodeCommonForRename(node, newName);
		}
		
		/// <summary>
		/// Live and replayed renames both end here. The step is written with the new label and the
		/// cursor's screen position, unlike the client coordinates other steps use, and then
		/// JournalAfterLabelEdit fires.
		/// </summary>
		public void RenameNodeCommonForRename(TreeNode node, string label)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TRN, Cursor.Position.X, Cursor.Position.Y, textBased, idBased, label);

			OnJournalAfterLabelEdit(node, label);
		}

		public event EventHandler JournalGroupSelectionChanged;

		protected virtual void OnJournalGroupSelection()
		{
			if (JournalGroupSelectionChanged != null)
			{
				JournalGroupSelectionChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler JournalAltSelectionChanged;

		protected virtual void OnJournalAltSelection()
		{
			if (JournalAltSelectionChanged != null)
			{
				JournalAltSelectionChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			try
			{
				if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
				{
					// Empty paths are passed, so the node is found from coordinates. Exceptions
					// are traced, so a journal failure does not break mouse handling.
					OnJournalStepMouseDown(e.Location.X, e.Location.Y, e.Button.ToString(), string.Empty, string.Empty);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
			}
		}

		public delegate void JournalMouseEventHandler(object sender, JournalMouseEventArgs e);

		public event JournalMouseEventHandler JournalMouseDown;

		/// <summary>
		/// After JournalMouseDown is raised, a right-button press without Alt selects the pressed
		/// node, and bSetSelectionByRMBDown is true only if that changed SelectedNode. Any other
		/// press clears the flag. node may be null when nothing is under the cursor.
		/// </summary>
		protected virtual void OnJournalMouseDown(int x, int y, string buttonName, TreeNode node)
		{
			if (JournalMouseDown != null)
			{
				JournalMouseDown(this, new JournalMouseEventArgs(x, y, buttonName, node));
			}

			bSetSelectionByRMBDown = false;
			if (buttonName.Equals(MouseButtons.Right.ToString()) && !UserInterface.ModifierKeyHelper.IsPressed(Keys.Alt))
			{
				bSetSelectionByRMBDown = !(SelectedNode == node);
				SelectedNode = node;
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// A tick is journaled only when no journal runs and meshing is not in progress.
			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				OnJournalStepTimerTick();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				OnJournalStepMouseLeave();
			}
		}

		public event EventHandler JournalTimerTick;

		protected virtual void OnJournalTimerTick()
		{
			if (JournalTimerTick != null)
			{
				JournalTimerTick(this, EventArgs.Empty);
			}
		}

		public event EventHandler JournalMouseLeave;

		protected virtual void OnJournalMouseLeave()
		{
			if (JournalMouseLeave != null)
			{
				JournalMouseLeave(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Every mouse move is passed on, but OnJournalStepMouseMove writes a step only for
			// moves over a node.
			if (!JournalManager.Instance.IsJournalRunning && IsModificationAllowed())
			{
				OnJournalStepMouseMove(e.X, e.Y, string.Empty, string.Empty);
			}
		}

		public event JournalMouseEventHandler JournalMouseMove;

		protected virtual void OnJournalMouseMove(int x, int y, TreeNode node)
		{
			if (JournalMouseMove != null)
			{
				JournalMouseMove(this, new JournalMouseEventArgs(x, y, string.Empty, node));
			}
		}

		public bool SettingSelectedNodeInNodeClick
		{
			get { return settingSelectedNodeInNodeClick.Value; }
		}

		/// <summary>
		/// Applies a click to the selection. It proceeds only when the hit location shares a bit
		/// with hitTestMask, or when ignoreHitTest is set, and it first clears SelectedNode without
		/// journaling. Expansion nodes only raise JournalNodeClick. Alt alone makes node the only
		/// secondary node and removes it from the primary set. No modifier makes node the only
		/// primary node and removes it from the secondary set. Shift or Ctrl leaves both sets
		/// unchanged here. In every case except Alt, SelectedNode becomes node.
		/// </summary>
		protected virtual void OnJournalNodeClick(int x, int y, TreeNode node)
		{
			TreeViewHitTestInfo ht = HitTest(x, y);
			if (ignoreHitTest || (((int)ht.Location & hitTestMask) != 0))
			{
				using (new SetFlag(isOnAfterSelectDisabled, true, true))
				{
					SelectedNode = null;
				}

				if (node is ExpansionNode)
				{
					if (JournalNodeClick != null)
					{
						JournalNodeClick(this, new JournalEventArgs(x, y, node));
					}
					return;
				}
				
				bool settingSelectedNode = false;

				if (UserInterface.ModifierKeyHelper.IsPressed(Keys.Alt))
				{
					if (!UserInterface.ModifierKeyHelper.IsPressed(Keys.Shift) &&
						!UserInterface.ModifierKeyHelper.IsPressed(Keys.Control))
					{
						ClearSecondarySelection();
						if (SelectedNodes.Contains(node))
						{
							SelectedNodes.Remove(node);
						}
						SecondaryNodes.Add(node);
					}
				}
				else
				{
					if (!UserInterface.ModifierKeyHelper.IsPressed(Keys.Shift) && 
						!UserInterface.ModifierKeyHelper.IsPressed(Keys.Control))
					{
						ClearSelection();
						if (SecondaryNodes.Contains(node))
						{
							SecondaryNodes.Remove(node);
						}
						SelectedNodes.Add(node);
					}
					
					settingSelectedNode = !(SelectedNode == node);
					SelectedNode = node;
				}

				if (JournalNodeClick != null)
				{
					// settingSelectedNode can be read through SettingSelectedNodeInNodeClick while
					// the handlers run.
					using (new SetFlag(settingSelectedNodeInNodeClick, settingSelectedNode, true))
					{
						JournalNodeClick(this, new JournalEventArgs(x, y, node));
					}
				}
			}
		}

		/// <summary>
		/// Right-clicking a node that is in neither selection replaces the primary selection with
		/// it and clears the secondary one. A node already in either set keeps the current
		/// selection as it is. The selection counts as changed if SelectedNode differed, or if the
		/// preceding right mouse-down changed it.
		/// </summary>
		protected virtual void OnJournalNodeRightClick(int x, int y, TreeNode node)
		{
			TreeViewHitTestInfo ht = HitTest(x, y);
			if (((int)ht.Location & hitTestMask) != 0)
			{
				if (!SecondaryNodes.Contains(node) && !SelectedNodes.Contains(node))
				{
					ClearSelection();
					ClearSecondarySelection();
					if (SecondaryNodes.Contains(node))
					{
						SecondaryNodes.Remove(node);
					}
					SelectedNodes.Add(node);
				}

				bool settingSelectedNode = !(SelectedNode == node) || bSetSelectionByRMBDown;
				SelectedNode = node;
				if (JournalNodeRightClick != null)
				{
					using (new SetFlag(settingSelectedNodeInNodeClick, settingSelectedNode, true))
					{
						JournalNodeRightClick(this, new JournalEventArgs(x, y, node));
					}
				}
			}
		}

		/// <summary>
		/// Used by both replay and live dragging. The paths are kept only if they resolve, and
		/// JournalDragOver is raised with an empty file name and a null DragEventArgs.
		/// </summary>
		[JournalMethod("DragOver")]
		protected void OnJournalStepDragOver(int x, int y, string nameBased, string idBased)
		{
			try
			{
				Point cursorPosition = new Point(x, y);
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode != null)
				{
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDO, x, y, nameBased, idBased);
				}
				else
				{
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TDO, x, y, string.Empty, string.Empty);
				}
				OnJournalDragOver(targetNode, string.Empty, null, cursorPosition);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		/// <summary>
		/// Public entry for drops requested in code. The point defaults to null, so the path-only
		/// step is written.
		/// </summary>
		[JournalMethod("DragDrop")]
		public void DoJournalDragDrop(TreeNode draggedNode, TreeNode targetNode, Point? targetPoint = null)
		{
			DoDragDrop(draggedNode, targetNode, targetPoint);
		}

		/// <summary>
		/// Both nodes are resolved from level-index paths only; the text paths are ignored. A path
		/// that no longer resolves turns the drop into a no-op.
		/// </summary>
		[JournalMethod("DragDrop")]
		protected void OnJournalStepDragDrop(string sourceName, string sourceId, string targetName, string targetId)
		{
			TreeNode draggedNode = FindNodeFromId(sourceId);
			TreeNode targetNode = FindNodeFromId(targetId);
			DoDragDrop(draggedNode, targetNode, null);
		}

		/// <summary>
		/// Coordinate form: the nodes still come from their paths, and the point is passed on to
		/// listeners.
		/// </summary>
		[JournalMethod("DragDrop")]
		protected void OnJournalStepDragDrop(int x, int y, string sourceName, string sourceId, string targetName, string targetId)
		{
			TreeNode draggedNode = FindNodeFromId(sourceId);
			TreeNode targetNode = FindNodeFromId(targetId);
			DoDragDrop(draggedNode, targetNode, new Point(x, y));
		}

		/// <summary>
		/// Resolves the target from its path; the file name is passed through unchanged.
		/// </summary>
		[JournalMethod("DragDrop")]
		protected void OnJournalStepDragDrop(string sourceFilename, string targetName, string targetId)
		{
			TreeNode targetNode = FindNodeFromId(targetId);
			DoDragDrop(sourceFilename, targetNode, null);
		}

		[JournalMethod("AfterCheck")]
		protected void OnJournalStepAfterCheck(int x, int y, string nameBased, string idBased)
		{
			try
			{
				if (lastTreeViewAction == TreeViewAction.ByKeyboard)
				{
					foreach (TreeNode node in SelectedNodes)
					{
						CheckNode(x, y, node);
						return;
					}
				}

				// Mouse checks resolve the node from coordinates or paths. When no node is found,
				// no step is written.
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return;
				}
				CheckNode(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("AfterCheck")] 
		protected void OnJournalStepAfterCheck(int x, int y)
		{
			OnJournalStepAfterCheck(x, y, string.Empty, string.Empty);
		}

		/// <summary>
		/// Writes a timer step with zero coordinates, then raises JournalTimerTick. Exceptions are
		/// traced.
		/// </summary>
		[JournalMethod("TimerTick")]
		protected void OnJournalStepTimerTick()
		{
			try
			{
				JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.STT, 0, 0);
				OnJournalTimerTick();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
			}
		}

		[JournalMethod("MouseLeave")]
		protected void OnJournalStepMouseLeave()
		{
			try
			{
				JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TL, 0, 0);
				OnJournalMouseLeave();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
			}
		}


		/// <summary>
		/// Writes an SHP step at 0,0 without changing the tree.
		/// </summary>
		public void WriteJournalStructureHandlePendingLine()
		{
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.SHP, 0, 0);
		}

		/// <summary>
		/// Records the button name, plus the node's paths when a node is found. Listeners and the
		/// right-button selection logic run even when node is null.
		/// </summary>
		[JournalMethod("MouseDown")]
		protected void OnJournalStepMouseDown (int x, int y, string buttonName, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode != null)
				{
					string textBased = BuildHierarchicalName(string.Empty, targetNode, true);
					string idBased2 = BuildHierarchicalName(string.Empty, targetNode, false);
					// The paths are rebuilt from the found node, so the recorded ids reflect where
					// it sits in the tree now.
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TD, x, y, buttonName, textBased, idBased2);
				}
				else
				{
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TD, x, y, buttonName);
				}

				OnJournalMouseDown(x, y, buttonName, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("MouseDown")]
		protected void OnJournalStepMouseDown(int x, int y, string buttonName)
		{
			OnJournalStepMouseDown(x, y, buttonName, string.Empty, string.Empty);
		}

		[JournalMethod("MouseMove")]
		protected void OnJournalStepMouseMove(int x, int y, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode != null)
				{	
					string textBased = BuildHierarchicalName(string.Empty, targetNode, true);
					string idBased2 = BuildHierarchicalName(string.Empty, targetNode, false);
					JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TM, x, y, textBased, idBased2);
				}
				OnJournalMouseMove(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("MouseMove")]
		protected void OnJournalStepMouseMove(int x, int y)
		{
			OnJournalStepMouseMove(x, y, string.Empty, string.Empty);
		}

		[JournalMethod("FolderCollapse")]
		protected void OnJournalStepFolderCollapse(int x, int y, string nameBased, string idBased)
		{
			try
			{
				// Like the other step methods, this writes nothing and does nothing when no node
				// is found.
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return;
				}
				CollapseNode(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("FolderCollapse")]
		protected void OnJournalStepFolderCollapse(int x, int y)
		{
			OnJournalStepFolderCollapse(x, y, string.Empty, string.Empty);
		}

		[JournalMethod("FolderExpand")]
		protected void OnJournalStepFolderExpand(int x, int y, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return;
				}
				ExpandNode(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("FolderExpand")]
		protected void OnJournalStepFolderExpand(int x, int y)
		{
			OnJournalStepFolderExpand(x, y, string.Empty, string.Empty);
		}

		[JournalMethod("Click")]
		protected bool OnJournalStepClick(int x, int y, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return false;
				}
				NodeClick(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
			return true;
		}

		[JournalMethod("Click")]
		protected bool OnJournalStepClick(int x, int y)
		{
			return OnJournalStepClick(x, y, string.Empty, string.Empty);
		}

		[JournalMethod("RightClick")]
		protected bool OnJournalStepRightClick(int x, int y, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return false;
				}
				NodeRightClick(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
			return true;
		}

		[JournalMethod("RightClick")]
		protected bool OnJournalStepRightClick(int x, int y)
		{
			return OnJournalStepRightClick(x, y, string.Empty, string.Empty);
		}
		
		/// <summary>
		/// Rebuilds the primary selection from recorded paths. Ids that do not resolve are dropped,
		/// an empty list leaves nothing selected, and JournalGroupSelectionChanged fires
		/// afterwards.
		/// </summary>
		[JournalMethod("GroupSelection")]
		protected void OnJournalStepGroupSelection(string[] idList)
		{
			try
			{
				SelectedNodes.Clear();
				foreach (string id in idList)
				{
					TreeNode targetNode = FindNodeFromId(id);
					if (targetNode != null)
					{
						SelectedNodes.Add(targetNode);
					}
				}
				OnJournalGroupSelection();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		/// <summary>
		/// Same as the group step, applied to the secondary set.
		/// </summary>
		[JournalMethod("AltSelection")]
		protected void OnJournalStepAltSelection(string[] idList)
		{
			try
			{
				SecondaryNodes.Clear();
				foreach (string id in idList)
				{
					TreeNode targetNode = FindNodeFromId(id);
					if (targetNode != null)
					{
						SecondaryNodes.Add(targetNode);
					}
				}
				OnJournalAltSelection();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("Selection")]
		protected void OnJournalStepSelection(int x, int y, string nameBased, string idBased)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return;
				}
				OnJournalNodeClick(x, y, targetNode);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("Selection")]
		protected void OnJournalStepSelection(int x, int y)
		{
			OnJournalStepSelection(x, y, string.Empty, string.Empty);
		}

		[JournalMethod("RenameTreeNode")]
		protected void OnJournalStepRenameTreeNode(int x, int y, string nameBased, string idBased, string newName)
		{
			try
			{
				TreeNode targetNode = FindNodeBasedOnNameIdXY(x, y, nameBased, idBased);
				if (targetNode == null)
				{
					return;
				}

				// A null name for a drawing sheet is applied as an empty name.
				if (newName == null && targetNode is DrawingSheetNode)
				{
					newName = string.Empty;
				}

				RenameNode(x, y, targetNode, newName);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.FormatExceptionDebugOutput());
			}
		}

		[JournalMethod("VerticalScroll")]
		protected void OnJournalStepVerticalScroll(int pos)
		{
			// keep track of event happened
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TVS, pos);
			if (JournalManager.Instance.IsJournalRunning)
			{
				SetVerticalScrollBarPosition(pos);
			}
		}

		public event JournalEventHandler JournalNodeClick;

		public event JournalEventHandler JournalNodeRightClick;

		/// <summary>
		/// Click requested in code. The coordinates 0,0 may not lie over the node, so the hit-test
		/// check is bypassed, and the flag is cleared in finally.
		/// </summary>
		public void NodeClick(TreeNode node)
		{
			try
			{
				ignoreHitTest = true;
				NodeClick(0, 0, node);
			}
			finally
			{
				ignoreHitTest = false;
			}
		}

		/// <summary>
		/// Live clicks, replayed clicks and clicks requested in code all write the click step here
		/// before the selection logic runs.
		/// </summary>
		private void NodeClick(int x, int y, TreeNode node)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TC, x, y, textBased, idBased);

			OnJournalNodeClick(x, y, node);
		}

		private void NodeRightClick(int x, int y, TreeNode node)
		{
			string textBased = BuildHierarchicalName(string.Empty, node, true);
			string idBased = BuildHierarchicalName(string.Empty, node, false);
			JournalManager.Instance.WriteJournalStepClick(JournalKeyNames.WC, typeName, JournalKeyValues.TRC, x, y, textBased, idBased);

			OnJournalNodeRightClick(x, y, node);
		}

		/// <summary>
		/// Builds a node path from leaf to root, putting each ancestor in front, separated by
		/// backslashes. With namesOnly set it uses node text, otherwise Level-Index pairs. Example:
		/// root index 3, child index 0, leaf index 1 gives 0-3\1-0\2-1, or Root\Child\Leaf by text.
		/// The walk stops at the first node that is not a CustomTreeNode, so such a node returns
		/// soFar unchanged, which is empty on the first call.
		/// </summary>
		protected static string BuildHierarchicalName(string soFar, TreeNode treeNode, bool namesOnly)
		{
			var customTreeNode = treeNode as CustomTreeNode;
			if (customTreeNode is null)
			{
				return soFar;
			}
			TreeNode parent = customTreeNode.Parent;
			if (namesOnly)
			{
				if (string.IsNullOrEmpty(soFar))
				{
					soFar = customTreeNode.Text;
				}
				else
				{
					soFar = customTreeNode.Text + "\\" + soFar;
				}
			}
			else
			{
				if (string.IsNullOrEmpty(soFar))
				{
					soFar = customTreeNode.Level + "-" + customTreeNode.Index;
				}
				else
				{
					soFar = customTreeNode.Level + "-" + customTreeNode.Index + "\\" + soFar;
				}
			}

			string full = soFar;

			if (parent != null)
			{
				full = BuildHierarchicalName(soFar, parent, namesOnly);
			}

			return full;
		}

		private TreeNode FindNodeFromId(string id)
		{
			// An empty id gives null. Redraw is suspended during the search because a running
			// journal expands branches along the way.
			if (string.IsNullOrEmpty(id))
			{
				return null;
			}

			BeginUpdate();
			TreeNode retVal = FindNodeFromId(Nodes, id, string.Empty, JournalManager.Instance.IsJournalRunning);
			EndUpdate();

			return retVal;
		}

		/// <summary>
		/// Descends one level per call, comparing id with each child's accumulated prefix. A
		/// backslash is appended while id is longer, so index 1 does not match 12: for id 0-12, cur
		/// becomes 0-1\, which is not a prefix. Example: id 0-3\1-0 matches root 0-3\, recurses,
		/// and returns the child whose cur equals 0-3\1-0. Collapsed branches along the way are
		/// expanded only when expand is true. The first matching prefix decides, and a miss below
		/// it returns null.
		/// </summary>
		private static TreeNode FindNodeFromId(TreeNodeCollection nodes, string id, string path, bool expand)
		{
			int length = id.Length;
			foreach (TreeNode node in nodes)
			{
				string cur = path + node.Level + "-" + node.Index;
				if (cur.Length < length)
				{
					cur += "\\";
				}
				if (id.StartsWith(cur))
				{
					if (length == cur.Length)
					{
						return node;
					}
					else
					{
						if (expand && !node.IsExpanded)
						{
							node.Expand();
						}
						return FindNodeFromId(node.Nodes, id, cur, expand);
					}
				}
			}
			return null;
		}

		/// <summary>
		/// With an empty text path, the node under x,y is used if there is one. A non-empty text
		/// path skips the coordinates, and the level-index path is tried next; text paths are never
		/// matched themselves. With no node under the point and an empty id path, the result is
		/// null.
		/// </summary>
		protected TreeNode FindNodeBasedOnNameIdXY(int x, int y, string nameBased, string idBased)
		{
			if (string.IsNullOrEmpty(nameBased))
			{
				TreeNode targetNode = GetNodeAt(x, y);
				if (targetNode != null)
				{ // was able to find based on x,y just go with it
					return targetNode;
				}
			}
			// find node by id, which is current
			if (string.IsNullOrEmpty(idBased))
			{
				return null;
			}
			return FindNodeFromId(idBased);
		}

		/// <summary>
		/// Hit-location bits that OnJournalNodeClick and OnJournalNodeRightClick accept.
		/// </summary>
		private static readonly int hitTestMask = 0x26;

		/// <summary>
		/// Every live journaling path checks this, so nothing is recorded while meshing is in
		/// progress.
		/// </summary>
		private bool IsModificationAllowed()
		{
			return !AmiMeshHelper.IsMeshingInProgress();
		}

		/// <summary>
		/// Borderless overlay form used as the drop marker. Its extended style keeps it from taking
		/// mouse input away from the tree beneath it.
		/// </summary>
		private class Strip : System.Windows.Forms.Form
		{
			protected override System.Windows.Forms.CreateParams CreateParams
			{
				get
				{
					var cp = base.CreateParams;
					cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
					return cp;
				}
			}
		}
	}
}
