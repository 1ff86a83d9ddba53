/*
 * A single-instance diagnostic window that shows, in one ListView, whichever piece of interaction
 * state the combo box picks: the selection, secondary selection, highlight, preselection hits,
 * snap instances, pending undo actions, custom attributes of the single selection, open documents
 * with their undo marks, the tool stack or the interaction windows. Event handlers for selection,
 * preselection, mouse, tool, undo, command and document changes route into Handle and Update
 * methods. Most of those paths return while the form is hidden and refresh only the list for the
 * current mode. UpdateList rebuilds the column headers through SetColumnHeaders and then
 * dispatches to the fill method for the mode; each fill method adds rows, calls AutosizeColumns
 * and then UpdateTotal. Static fields keep the one open instance and the last window bounds, which
 * ShowForm restores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Color = System.Drawing.Color;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Session = OblaLio.UserInterface.Session;

namespace OblaLio
{
	public class WatcherForm : UIBaseForm
	{
		private OblaLio.UserInterface.WatchPreselection watchPreselection;
		private OblaLio.UserInterface.WatchSelection watchSelection;
		private OblaLio.UserInterface.WatchHighlight watchHighlight;
		private OblaLio.UserInterface.WatchMouseMove watchMouseMove;
		private OblaLio.UserInterface.WatchActiveTool watchActiveTool;
		/// <summary>
		/// Cached by UpdateActiveTool so that UpdateHandles, which runs on every mouse move, can
		/// read the tool without any event arguments.
		/// </summary>
		private OblaLio.UserInterface.IInteractionTool activeTool;
		/// <summary>
		/// Set once a fill with at least one row has sized the columns to their content;
		/// SetColumnHeaders clears it, so sizing happens once per header set.
		/// </summary>
		private bool columnsResized;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.ColumnHeader objectTypeHeader;
		private System.Windows.Forms.ColumnHeader monikerHeader;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label totalLabel;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private System.Windows.Forms.Label activeToolLabel;
		private System.Windows.Forms.Label activeToolCaption;
		private System.Windows.Forms.Label handleCaption;
		private System.Windows.Forms.Label handleLabel;
		private System.Windows.Forms.Label label4;
		private DevComponents.DotNetBar.Controls.TextBoxX contextTextBox;
		private System.Windows.Forms.Button refreshButton;
		private System.Windows.Forms.Label mousePositionLabel;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Changes to the selection and to the selection state take the same path, which also
		/// refreshes the design context box.
		/// </summary>
		private void Selection_Changed(object sender, SelectionEventArgs e)
		{
			HandleSelectionChanged();
		}

		private void SelectionState_Changed(object sender, System.EventArgs e)
		{
			HandleSelectionChanged();
		}

		private void Preselection_Changed(object sender, System.EventArgs e)
		{
			HandlePreselection();
		}

		/// <summary>
		/// The handle label is rebuilt on every move; unlike HandleMouseMoved, UpdateHandles does
		/// not check Visible.
		/// </summary>
		private void Window_MouseMoved(object sender, MouseEventArgs e)
		{
			this.HandleMouseMoved(e);
			this.UpdateHandles();
		}

		/// <summary>
		/// Static entry point for callers without a form reference; it does nothing when no form is
		/// open or the form is hidden, and refreshes only in DocumentsInSession mode.
		/// </summary>
		public static void UpdateDocumentList()
		{
		if (instance == null)
		{
			return;
		}
		if (!instance.Visible)
		{
			return;
		}
		if (instance.SelectedDisplayMode == DisplayMode.DocumentsInSession)
		{
			instance.UpdateDocumentsInSessionList();
		}
	}

		/// <summary>
		/// A new form is built only when there is none or the current one is hidden, so a call
		/// while the form is visible leaves it as it is. An empty saved location means no earlier
		/// close, so the form is centred; otherwise it opens at the last position. The window must
		/// be non-null, because its ActiveTool is read after the list is filled.
		/// </summary>
		public static void ShowForm(OblaLio.UserInterface.IInteractionWindow window)
		{
			if (instance == null || instance.Visible == false)
			{
				instance = new WatcherForm();
				if (location.IsEmpty == false)
				{
					instance.Location = location;
					instance.StartPosition = FormStartPosition.Manual;
				}
				else
				{
					instance.StartPosition = FormStartPosition.CenterScreen;
				}
				if (size.IsEmpty == false)
				{
					instance.Size = size;
				}
				instance.Show(ApplicationHelper.Instance.TopWindow);
				instance.UpdateList();
				instance.UpdateActiveTool(window.ActiveTool);
			}
		}

		/// <summary>
		/// Only the Windows mode shows which window is active, so no other mode needs a refresh
		/// here.
		/// </summary>
		private void InteractionWindow_ActiveWindowChanged(object sender, OblaLio.UserInterface.ActiveWindowChangedEventArgs e)
		{
		if (SelectedDisplayMode == DisplayMode.Windows)
		{
			UpdateWindows();
		}
	}

		private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
		{
		if (Visible == false)
			return;
		if (SelectedDisplayMode == DisplayMode.Undo)
			UpdateUndoList();
		}


		/// <summary>
		/// BeginInvoke queues the refresh on the thread that owns the form and returns at once, so
		/// the list is rebuilt after this handler finishes.
		/// </summary>
		private void DocManager_Changed(object sender, SubjectEventArgs<IDocument> e)
		{
			this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => DocManager_Changed()));
		}

		/// <summary>
		/// Both modes show document names, so adding, removing or renaming a document refreshes
		/// either of them.
		/// </summary>
		private void DocManager_Changed()
		{
		    if (Visible == false)
		        return;
			switch(SelectedDisplayMode)
		    {
				case DisplayMode.DocumentsInSession:
					UpdateDocumentsInSessionList();
					break;
				case DisplayMode.Windows:
					UpdateWindows();
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// Disposes the designer components and the four watch objects and detaches the handlers
		/// from the undo manager, the session and the document manager; base.Dispose sits in
		/// finally, so it still runs if any of those steps throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}


					watchSelection.Dispose();
					watchHighlight.Dispose();
					watchPreselection.Dispose();
					watchMouseMove.Dispose();

					UndoManagerBase.Instance.PositionChanged -= new System.EventHandler(UndoManager_PositionChanged);
					Session.Current.CommandCompleted -= new System.EventHandler<CommandCommittedEventArgs>(Current_CommandCompleted);

					DocManager.DocumentAdded -= DocManager_Changed;
					DocManager.DocumentRemoved -= DocManager_Changed;
					DocManager.DocumentRenamed -= DocManager_Changed;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The order of the members must match the order of the combo box items, because
		/// SelectedDisplayMode casts the selected index directly: index 0 is Preselection and index
		/// 9 is Windows.
		/// </summary>
		enum DisplayMode
		{
			Preselection,
			Selection,
			SecondarySelection,
			Highlight,
			Snap,
			Undo,
			Attributes,
			DocumentsInSession,
			ToolStack,
			Windows,
		}

		/// <summary>
		/// With no item selected the index is -1, which matches no member, so every switch on this
		/// value takes no case.
		/// </summary>
		DisplayMode SelectedDisplayMode
		{
			get
			{
				return (DisplayMode)comboBox1.SelectedIndex;
			}
		}

		/// <summary>
		/// Attributes mode depends on the selection because it reads the custom attributes of the
		/// single selected object.
		/// </summary>
		private void HandleSelectionChanged()
		{
			if (Visible == false)
				return;

			switch (SelectedDisplayMode)
			{
				case DisplayMode.Selection:
				case DisplayMode.SecondarySelection:
				case DisplayMode.Highlight:
					UpdateSelectionList(SelectedDisplayMode);
					break;
				case DisplayMode.Attributes:
					UpdateAttributeList();
					break;
			}

			UpdateActiveContext();
		}

		/// <summary>
		/// Both the preselection and snap lists are driven by preselection changes and by mouse
		/// moves, through HandleMouseMoved.
		/// </summary>
		private void HandlePreselection()
		{
			if (Visible == false)
				return;

			switch(SelectedDisplayMode)
			{
				case DisplayMode.Preselection:
					UpdatePreselectionList();
					break;
				case DisplayMode.Snap:
					UpdateSnapList();
					break;
			}
		}

		private void HandleMouseMoved(MouseEventArgs e)
		{
			if (Visible == false)
				return;

			HandlePreselection();
			// The pointer coordinates are shown as "X, Y": a pointer at (120, 45) shows "120, 45".
			string text = string.Format("{0}, {1}", e.X, e.Y);
			mousePositionLabel.Text = text;
		}

		/// <summary>
		/// The labels are updated on every tool change, whatever the mode; the tool stack list is
		/// rebuilt only when it is on display.
		/// </summary>
		private void ActiveToolChanged(object sender, OblaLio.UserInterface.ToolChangedEventArgs e)
		{
		UpdateActiveTool(e.NewValue);
		if (SelectedDisplayMode == DisplayMode.ToolStack)
			UpdateToolStack();
    }

		private void UpdateActiveTool(OblaLio.UserInterface.IInteractionTool tool)
		{
			// A null tool shows "<null>", and UpdateHandles then leaves the handle label empty.
			activeToolLabel.Text = tool == null ? "<null>" : tool.GetType().Name;
			activeTool = tool;

			UpdateHandles();
			UpdateActiveContext();
		}

		/// <summary>
		/// Joins the type names of the active tool's handles with bare commas: handles of types A
		/// and B give "A,B".
		/// </summary>
		private void UpdateHandles()
		{
			string text = string.Empty;
			var tool = activeTool;
			if (tool != null)
			{
				foreach (var h in tool.Handles)
				{
					// The separator is added only once the text is non-empty, so the result has no
					// leading comma.
					if (string.IsNullOrEmpty(text) == false)
					{
						text += ",";
					}
					text += h.GetType().Name;
				}
			}

			handleLabel.Text = text;
		}

		/// <summary>
		/// A change in undo position also affects the documents list, because that list shows each
		/// document's undo marks.
		/// </summary>
		private void UndoManager_PositionChanged(object sender, System.EventArgs e)
		{
			if (Visible == false)
				return;

			switch(SelectedDisplayMode)
			{
				case DisplayMode.Undo:
					UpdateUndoList();
					break;

				case DisplayMode.DocumentsInSession:
					UpdateDocumentsInSessionList();
					break;
			}
		}

		/// <summary>
		/// Used for mode changes, the Refresh button and the first show; the headers are reset
		/// first so that each row's string array lines up with the column count.
		/// </summary>
		private void UpdateList()
		{
			this.SetColumnHeaders();
			switch (SelectedDisplayMode)
			{
				case DisplayMode.Selection:
				case DisplayMode.SecondarySelection:
				case DisplayMode.Highlight:
					this.UpdateSelectionList(SelectedDisplayMode);
					break;
				case DisplayMode.Preselection:
					this.UpdatePreselectionList();
					break;
				case DisplayMode.Snap:
					this.UpdateSnapList();
					break;
				case DisplayMode.Undo:
					this.UpdateUndoList();
					break;
				case DisplayMode.Attributes:
					this.UpdateAttributeList();
					break;
				case DisplayMode.DocumentsInSession:
					this.UpdateDocumentsInSessionList();
					break;
				case DisplayMode.ToolStack:
					this.UpdateToolStack();
					break;
				case DisplayMode.Windows:
					this.UpdateWindows();
					break;
			}
		}

		/// <summary>
		/// The headers come partly from resources and partly from literals. They are sized to the
		/// header text first, and clearing columnsResized lets the next fill that has rows size
		/// them to their content.
		/// </summary>
		private void SetColumnHeaders()
		{
			this.listView.Columns.Clear();
			switch (SelectedDisplayMode)
			{
				case DisplayMode.Selection:
				case DisplayMode.SecondarySelection:
				case DisplayMode.Highlight:
					this.listView.Columns.Add(CreateColumn(Resources.ObjectColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.DescriptionColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.MonikerColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.PointColumnLabel));
					break;

				case DisplayMode.Preselection:
					this.listView.Columns.Add(CreateColumn(Resources.ObjectColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.DescriptionColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.FilterColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.DistanceColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.MonikerColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.PointColumnLabel));
					break;

				case DisplayMode.Snap:
					this.listView.Columns.Add(CreateColumn(Resources.SnapTypeColumnLabel));
					this.listView.Columns.Add(CreateColumn(Resources.SnapInstanceColumnLabel));
					break;

				case DisplayMode.Undo:
					this.listView.Columns.Add(CreateColumn(Resources.UndoStepColumnLabel));
					break;

				case DisplayMode.Attributes:
					this.listView.Columns.Add(CreateColumn("Type"));
					this.listView.Columns.Add(CreateColumn("Name"));
					this.listView.Columns.Add(CreateColumn("Value"));
					break;

				case DisplayMode.DocumentsInSession:
					this.listView.Columns.Add(CreateColumn("Key"));
					this.listView.Columns.Add(CreateColumn("Name"));
					this.listView.Columns.Add(CreateColumn("Lightweight"));
					this.listView.Columns.Add(CreateColumn("Path"));
					break;

				case DisplayMode.ToolStack:
					this.listView.Columns.Add(CreateColumn("Tool Name"));
					break;

				case DisplayMode.Windows:
					this.listView.Columns.Add(CreateColumn("Id"));
					this.listView.Columns.Add(CreateColumn("Name"));
					this.listView.Columns.Add(CreateColumn("Document"));
					break;
			}
			this.listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
			this.columnsResized = false;
		}

		/// <summary>
		/// Picks one of three point collections from the active window's root context. Points with
		/// a null Target are skipped, and each row's Tag holds the target so that choosing rows can
		/// highlight it.
		/// </summary>
		private void UpdateSelectionList(DisplayMode displayMode)
		{
			this.listView.Items.Clear();
			if (InteractionWindow.ActiveWindow != null)
			{
				ICollection<SelectionPoint> selectionPoints = null;
				if (displayMode == DisplayMode.Selection)
				{
					selectionPoints = InteractionWindow.ActiveWindow.RootContext.SelectionPoints;
				}
				else if (displayMode == DisplayMode.SecondarySelection)
				{
					selectionPoints = InteractionWindow.ActiveWindow.RootContext.SecondarySelectionPoints;
				}
				else if (displayMode == DisplayMode.Highlight)
				{
					selectionPoints = InteractionWindow.ActiveWindow.RootContext.HighlightPoints;
				}

				if (selectionPoints != null)
				{
					foreach (var selectionPoint in selectionPoints)
					{
						var target = selectionPoint.Target;
						if (target != null)
						{
							string objectString = target.ToString();
							string descriptionString = GetDescription(target);
							string monikerString = target.Moniker.ToString();
							string pointString = selectionPoint.ApproximatePoint.ToString();
							var item = new ListViewItem(new string[] { objectString, descriptionString, monikerString, pointString });
							item.Tag = target;
							this.listView.Items.Add(item);
						}
					}
				}
			}
			this.AutosizeColumns();
			this.UpdateTotal();
		}

		private void UpdatePreselectionList()
		{
			// The list is disabled and its drawing suspended during the fill; every exit path
			// below re-enables it and calls EndUpdate to match.
			this.listView.BeginUpdate();
			this.listView.Enabled = false;
			this.listView.Items.Clear();
			var window = InteractionWindow.ActiveWindow;
			if (window == null)
			{
				this.UpdateTotal();
				this.listView.Enabled = true;
				this.listView.EndUpdate();
				return;
			}
			var filter = window.CurrentSelectionPostFilter;
			IEvaluation preselection = window.RootContext.Preselection;
			// Hits are listed only while the pointer is inside the active view; otherwise only the
			// current preselection, if there is one, is listed.
			if (window.ActiveView.IsMouseIn)
			{
				foreach (var selectionHit in window.CurrentHitList)
				{
					if (selectionHit.IsEmpty == false)
					{
						var evaluation = selectionHit.TargetEvaluation;
						if (evaluation != null && evaluation.IsDeleted == false)
						{
							string objectString = evaluation.ToString();
							string descriptionString = GetDescription(evaluation);
							string distanceString = selectionHit.DistanceAlong.ToString();
							string monikerString = evaluation.Moniker != null ? evaluation.Moniker.ToString() : "<null>";
							string pointString = selectionHit.ApproximatePoint.ToString();
							string phsString = string.Empty;
							bool grey = false;
							// A row is greyed when a post filter exists and either the filter
							// rejects the evaluation or the physics check fails; the filter's type
							// name then goes in the Filter column. With no filter, no row is
							// greyed.
							if (filter != null)
							{
								if (!filter.IsValid(evaluation, false) || !SelectionHitList.CheckPhysicsObject(evaluation, window.ActiveTool))
								{
									grey = true;
									phsString = filter.GetType().Name;
								}
							}
							var item = new ListViewItem(new string[] { objectString, descriptionString, phsString, distanceString, monikerString, pointString });
							if (grey)
							{
								item.ForeColor = Color.Gray;
							}
							this.listView.Items.Add(item);
							// The hit that is the current preselection is selected, and the local
							// reference is cleared so that the fallback row below is not added as
							// well.
							if (evaluation.Equals(preselection))
							{
								item.Selected = true;
								preselection = null;
							}
						}
					}
				}
			}
			// A preselection that no listed hit matched gets its own row, with "na" for distance
			// and point because no hit supplies them.
			if (preselection != null)
			{
				var evaluation = preselection;
				string objectString = evaluation.ToString();
				string descriptionString = GetDescription(evaluation);
				string distanceString = "na";
				string monikerString = evaluation.Moniker != null ? evaluation.Moniker.ToString() : "<null>";
				string pointString = "na";
				string phsString = string.Empty;
				bool grey = false;
				if (filter != null)
				{
					if (!filter.IsValid(evaluation, false) || !SelectionHitList.CheckPhysicsObject(evaluation, window.ActiveTool))
					{
						grey = true;
						phsString = filter.GetType().Name;
					}
				}
				var item = new ListViewItem(new string[] { objectString, descriptionString, phsString, distanceString, monikerString, pointString });
				if (grey)
				{
					item.ForeColor = Color.Gray;
				}
				this.listView.Items.Add(item);
			}
			this.AutosizeColumns();
			this.UpdateTotal();
			this.listView.Enabled = true;
			this.listView.EndUpdate();
		}

		/// <summary>
		/// Lists one row per snap instance of the active window's snap manager: the snap type
		/// appears only for a SnapInstanceWithSnapType and is blank otherwise, and the runtime type
		/// name fills the second column.
		/// </summary>
		private void UpdateSnapList()
		{
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			var activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				this.UpdateTotal();
				this.listView.EndUpdate();
				return;
			}
			var snapManager = activeWindow.RootContext.SnapManager;
			foreach (var snapInstance in snapManager.SnapInstances)
			{
				var o = (object)snapInstance;
				string snapType = "";
				var si = o as OblaLio.UserInterface.Snap.SnapInstanceWithSnapType;
				if (si != null)
				{
					snapType = si.SnapType.ToString();
				}
				string instance = o.GetType().Name;
				var item = new ListViewItem(new string[] { snapType, instance });
				this.listView.Items.Add(item);
			}
			this.AutosizeColumns();
			this.UpdateTotal();
			this.listView.EndUpdate();
		}

		/// <summary>
		/// Lists only the undo manager's pending prestep actions, under a shaded "Pending
		/// Mergeable" row and indented by two spaces; with none, the list stays empty and the total
		/// is 0.
		/// </summary>
		private void UpdateUndoList()
		{
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			var undo = UndoManagerBase.Instance;

			var undoablePausedActions = undo.PrestepActions;
			if (undoablePausedActions.Any())
			{
				var temp = new ListViewItem(new string[] { "Pending Mergeable" });
				temp.BackColor = Color.FromArgb(240, 240, 240);
				this.listView.Items.Add(temp);

				foreach (var name in undoablePausedActions)
				{
					var tempName = "  " + name;
					temp = new ListViewItem(new string[] { tempName });
					this.listView.Items.Add(temp);
				}
			}
			this.AutosizeColumns();
			this.UpdateTotal();
			this.listView.EndUpdate();
		}

		private void UpdateAttributeList()
		{
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			var interactionWindow = InteractionWindow.ActiveWindow;
			if (interactionWindow != null)
			{
				// The single selection is resolved to its master evaluation before its custom
				// attribute children are read; with no such target, the list stays empty.
				var target = Occurrence.GetMaster<IEvaluation>(interactionWindow.RootContext.SingleSelection);
				if (target != null)
				{
					foreach (var attribute in target.GetChildren<ICustomAttribute>())
					{
						var item = new ListViewItem(new string[] { attribute.Type.Name, attribute.Name, attribute.Value.ToString() });
						this.listView.Items.Add(item);
					}
				}
			}
			this.AutosizeColumns();
			this.UpdateTotal();
			this.listView.EndUpdate();
		}

		/// <summary>
		/// Adds one shaded row per document, then one indented row per undo mark. Marks of type
		/// GenericUndoMark&lt;Document&gt; show their id and action count; other marks put their
		/// ToString in the Path column. The finally block pairs EndUpdate with BeginUpdate even if
		/// reading a document throws.
		/// </summary>
		private void UpdateDocumentsInSessionList()
		{
			this.listView.BeginUpdate();
			try
			{
				this.listView.Items.Clear();
				foreach (var document in DocManager.Instance.Documents)
				{
					string keyString = document.RuntimeKey.ToString();
					string nameString = DocManager.Instance.GetDocumentName(document);
					// Complete documents leave this column blank; incomplete ones show
					// "Lightweight".
					string completeString = document.IsComplete ? string.Empty : "Lightweight";
					string pathName = DocManager.Instance.GetDocumentPath(document);
					var item = new ListViewItem(new string[] { keyString, nameString, completeString, pathName });
					item.BackColor = Color.FromArgb(240, 240, 240);
					this.listView.Items.Add(item);

					foreach (var mark in document.UndoMarks)
					{
						var preMark = mark as GenericUndoMark<Document>;
						if (preMark != null)
						{
							string markString = string.Format("  Mark: {0}", preMark.Id);
							string actionString = string.Format("  Actions: {0}", preMark.Actions.Count);
							var markItem = new ListViewItem(new string[] { markString, actionString, string.Empty, string.Empty });
							this.listView.Items.Add(markItem);
						}
						else
						{
							var markItem = new ListViewItem(new string[] { "  Mark", string.Empty, string.Empty, mark.ToString() });
							this.listView.Items.Add(markItem);
						}
					}
				}

				this.AutosizeColumns();
				this.UpdateTotal();
			}
			finally
			{
				this.listView.EndUpdate();
			}
		}

		/// <summary>
		/// Lists the active window's tool stack in its enumeration order, with each tool in its
		/// row's Tag; with no active window, the method returns right after clearing.
		/// </summary>
		private void UpdateToolStack()
		{
			this.listView.Items.Clear();
			var interactionWindow = InteractionWindow.ActiveWindow;
			if (interactionWindow == null)
			{
				return;
			}
			foreach (var tool in interactionWindow.ToolStack)
			{
				string name = tool.ToString();
				var item = new ListViewItem(new string[] { name });
				item.Tag = tool;
				this.listView.Items.Add(item);
			}
			this.AutosizeColumns();
			this.UpdateTotal();
		}

		private void UpdateWindows()
		{
			this.listView.Items.Clear();
			// Sorting descending on the negated Id gives ascending Id order: ids 3, 1, 2 come out
			// as 1, 2, 3.
			var windows = InteractionWindow.AllWindows.OrderByDescending(w => -w.Id);
			if (!windows.Any())
			{
				this.UpdateTotal();
				return;
			}
			foreach (var window in windows)
			{
				// The active window's id gets a suffix, for example "2 (active)".
				string idString = window.IsActive ? string.Format("{0} (active)", window.Id) : window.Id.ToString();
				string nameString = window.DisplayName;
				string docNameString = DocManager.Instance.GetDocumentName(window.Document);
				var item = new ListViewItem(new string[] { idString, nameString, docNameString });
				this.listView.Items.Add(item);
			}
			this.AutosizeColumns();
			this.UpdateTotal();
		}

		private void UpdateTotal()
		{
			this.totalLabel.Text = this.listView.Items.Count.ToString();
		}

		/// <summary>
		/// Rows whose Tag is an IEvaluation become the active window's highlight. Only the
		/// selection-type lists tag rows with evaluations, so choosing rows in other modes sets an
		/// empty highlight.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			List<IEvaluation> selection = new List<IEvaluation>();
			foreach (ListViewItem item in this.listView.SelectedItems)
			{
				if (item.Tag != null)
				{
					IEvaluation eval = item.Tag as IEvaluation;
					if (eval != null)
					{
						selection.Add(eval);
					}
				}
			}
			InteractionWindow.ActiveWindow.RootContext.Highlight = selection;
		}

		/// <summary>
		/// Saves the bounds and mode to the static fields and clears instance, so the next ShowForm
		/// builds a fresh form at the saved place and size.
		/// </summary>
		private void WatchSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			location = this.Location;
			size = this.Size;
			displayMode = (DisplayMode)this.comboBox1.SelectedIndex;
			instance = null;
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateList();
		}

		/// <summary>
		/// The one open form, or null when no form is open; ShowForm and UpdateDocumentList both go
		/// through it.
		/// </summary>
		private static WatcherForm instance = null;

		private static System.Drawing.Point location = System.Drawing.Point.Empty;
		private static System.Drawing.Size size = System.Drawing.Size.Empty;
		private static DisplayMode displayMode = DisplayMode.Preselection;
		/// <summary>
		/// Tries the known evaluation interfaces in a fixed order and returns the description of
		/// the first match. A segment without a trimmed curve, or a mesh point with null Facets,
		/// falls through to the later checks, and the method returns an empty string when nothing
		/// matches.
		/// </summary>
		private static string GetDescription(IEvaluation eval)
		{
			var nominalBody = eval as INominalBody;
			if (nominalBody != null)
			{
				return nominalBody.Form.Body.ToString();
			}
			var nominalFace = eval as INominalFace;
			if (nominalFace != null)
			{
				return nominalFace.ModelerFace.ToString();
			}
			var nominalEdge = eval as INominalEdge;
			if (nominalEdge != null)
			{
				return nominalEdge.ModelerEdge.ToString();
			}
			var seg = eval as ISegment;
			ITrimmedCurve trimmedCurve;
			if (seg != null && seg.TryGetTrimmedCurve(out trimmedCurve))
			{
				return trimmedCurve.Curve.GetType().Name;
			}
			var segmentPoint = eval as ISegmentPoint;
			if (segmentPoint != null)
			{
				return segmentPoint.Point.GetType().Name;
			}
			var datum = eval as IDatum;
			if (datum != null)
			{
				return datum.Plane.GetType().Name;
			}
			var datumLine = eval as IDatumLine;
			if (datumLine != null)
			{
				return datumLine.Line.GetType().Name;
			}
			var meshPoint = eval as IMeshPoint;
			if (meshPoint != null)
			{
				if (meshPoint.Facets != null)
				{
					// A mesh point with three facets gives "3 Facets".
					return string.Format("{0} Facets", meshPoint.Facets.Count);
				}
			}
			var custObj = eval as ICustomObject;
			if (custObj != null)
			{
				return custObj.Type;
			}
			return string.Empty;
		}

		static ColumnHeader CreateColumn(string text)
		{
			return new ColumnHeader() { Text = text };
		}

		/// <summary>
		/// Sizes the columns to their content once per header set, and only after at least one row
		/// exists, then widens any column below 100 pixels to 100. A column measured at 60 becomes
		/// 100, while one at 140 stays at 140; later refreshes in the same mode leave the widths
		/// alone.
		/// </summary>
		private void AutosizeColumns()
		{
			if (!columnsResized)
			{
				if (listView.Items.Count > 0)
				{
					listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
					for (int i = 0; i < listView.Columns.Count; i++)
					{
						if (listView.Columns[i].Width < 100)
						{
							listView.Columns[i].Width = 100;
						}
					}
					columnsResized = true;
				}
			}
		}

		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shows the ToString of the active design context. With no active window, the box is
		/// cleared, and an exception from ToString is caught and its message shown instead.
		/// </summary>
		private void UpdateActiveContext()
		{
			IInteractionContext context = null;
			var window = InteractionWindow.ActiveWindow;
			if (window != null)
			{
				context = window.GetActiveContext<IDesignContext>();
			}
			try
			{
				contextTextBox.Text = context == null ? null : context.ToString();
			}
			catch (Exception ex)
			{
				contextTextBox.Text = ex.Message;
			}
		}

		private void WatcherForm_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Goes through UpdateList, so headers are rebuilt and the columns are sized again on the
		/// next fill that has rows.
		/// </summary>
		private void refreshButton_Click(object sender, System.EventArgs e)
		{
			this.UpdateList();
		}

		private void activeToolCaption_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Designer layout code; the two columns added to the list here are replaced by
		/// SetColumnHeaders on the first UpdateList.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.objectTypeHeader = new System.Windows.Forms.ColumnHeader();
			this.monikerHeader = new System.Windows.Forms.ColumnHeader();
			this.closeButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.totalLabel = new System.Windows.Forms.Label();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.contextTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.label4 = new System.Windows.Forms.Label();
			this.handleLabel = new System.Windows.Forms.Label();
			this.handleCaption = new System.Windows.Forms.Label();
			this.mousePositionLabel = new System.Windows.Forms.Label();
			this.activeToolLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.activeToolCaption = new System.Windows.Forms.Label();
			this.refreshButton = new System.Windows.Forms.Button();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
			this.listView.Anchor =
				((System.Windows.Forms.AnchorStyles)
					((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					   | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.objectTypeHeader,
				this.monikerHeader
			});
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.Location = new System.Drawing.Point(15, 33);
			this.listView.Name = "listView";
			this.listView.ShowItemToolTips = true;
			this.listView.Size = new System.Drawing.Size(298, 263);
			this.listView.TabIndex = 2;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged +=
				new System.EventHandler(this.listView_SelectedIndexChanged);
			this.objectTypeHeader.Text = "Type";
			this.monikerHeader.Text = "Moniker";
			this.closeButton.Anchor =
				((System.Windows.Forms.AnchorStyles)
					((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(238, 455);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 6;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Display";
			this.comboBox1.DisplayMember = "comboValue";
			this.comboBox1.DropDownHeight = 140;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.IntegralHeight = false;
			this.comboBox1.Location = new System.Drawing.Point(59, 6);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(194, 21);
			this.comboBox1.TabIndex = 1;
			this.label1.Anchor =
				((System.Windows.Forms.AnchorStyles)
					((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 309);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Total:";
			this.totalLabel.Anchor =
				((System.Windows.Forms.AnchorStyles)
					((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.totalLabel.AutoSize = true;
			this.totalLabel.Location = new System.Drawing.Point(56, 354);
			this.totalLabel.Name = "totalLabel";
			this.totalLabel.Size = new System.Drawing.Size(0, 13);
			this.totalLabel.TabIndex = 5;
			this.groupPanel1.Anchor =
				((System.Windows.Forms.AnchorStyles)
					(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.contextTextBox);
			this.groupPanel1.Controls.Add(this.label4);
			this.groupPanel1.Controls.Add(this.handleLabel);
			this.groupPanel1.Controls.Add(this.handleCaption);
			this.groupPanel1.Controls.Add(this.mousePositionLabel);
			this.groupPanel1.Controls.Add(this.activeToolLabel);
			this.groupPanel1.Controls.Add(this.label3);
			this.groupPanel1.Controls.Add(this.activeToolCaption);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel1.Location = new System.Drawing.Point(15, 340);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(298, 109);
			this.groupPanel1.Style.BackColor2SchemePart =
				DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart =
				DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 4;
			this.contextTextBox.Anchor =
				((System.Windows.Forms.AnchorStyles)
					(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.contextTextBox.Border.Class = "TextBoxBorder";
			this.contextTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.contextTextBox.Location = new System.Drawing.Point(91, 74);
			this.contextTextBox.Name = "contextTextBox";
			this.contextTextBox.ReadOnly = true;
			this.contextTextBox.Size = new System.Drawing.Size(198, 20);
			this.contextTextBox.TabIndex = 5;
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(3, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(82, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Design Context:";
			this.handleLabel.Anchor =
				((System.Windows.Forms.AnchorStyles)
					(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.handleLabel.AutoEllipsis = true;
			this.handleLabel.BackColor = System.Drawing.Color.Transparent;
			this.handleLabel.Location = new System.Drawing.Point(91, 51);
			this.handleLabel.Name = "handleLabel";
			this.handleLabel.Size = new System.Drawing.Size(194, 13);
			this.handleLabel.TabIndex = 4;
			this.handleCaption.AutoSize = true;
			this.handleCaption.BackColor = System.Drawing.Color.Transparent;
			this.handleCaption.Location = new System.Drawing.Point(3, 51);
			this.handleCaption.Name = "handleCaption";
			this.handleCaption.Size = new System.Drawing.Size(49, 13);
			this.handleCaption.TabIndex = 1;
			this.handleCaption.Text = "Handles:";
			this.mousePositionLabel.Anchor =
				((System.Windows.Forms.AnchorStyles)
					(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.mousePositionLabel.AutoEllipsis = true;
			this.mousePositionLabel.BackColor = System.Drawing.Color.Transparent;
			this.mousePositionLabel.Location = new System.Drawing.Point(91, 30);
			this.mousePositionLabel.Name = "mousePositionLabel";
			this.mousePositionLabel.Size = new System.Drawing.Size(194, 13);
			this.mousePositionLabel.TabIndex = 3;
			this.activeToolLabel.Anchor =
				((System.Windows.Forms.AnchorStyles)
					(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					  | System.Windows.Forms.AnchorStyles.Right)));
			this.activeToolLabel.AutoEllipsis = true;
			this.activeToolLabel.BackColor = System.Drawing.Color.Transparent;
			this.activeToolLabel.Location = new System.Drawing.Point(91, 9);
			this.activeToolLabel.Name = "activeToolLabel";
			this.activeToolLabel.Size = new System.Drawing.Size(194, 13);
			this.activeToolLabel.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(3, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Mouse Position:";
			this.label3.Click += new System.EventHandler(this.activeToolCaption_Click);
			this.activeToolCaption.AutoSize = true;
			this.activeToolCaption.BackColor = System.Drawing.Color.Transparent;
			this.activeToolCaption.Location = new System.Drawing.Point(3, 9);
			this.activeToolCaption.Name = "activeToolCaption";
			this.activeToolCaption.Size = new System.Drawing.Size(64, 13);
			this.activeToolCaption.TabIndex = 0;
			this.activeToolCaption.Text = "Active Tool:";
			this.activeToolCaption.Click += new System.EventHandler(this.activeToolCaption_Click);
			this.refreshButton.Location = new System.Drawing.Point(259, 6);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(54, 23);
			this.refreshButton.TabIndex = 7;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// WatcherForm
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(325, 493);
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.groupPanel1);
			this.Controls.Add(this.totalLabel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.listView);
			this.DoubleBuffered = true;
			this.Name = "WatcherForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Watcher";
			this.FormClosing +=
				new System.Windows.Forms.FormClosingEventHandler(this.WatchSelectionForm_FormClosing);
			this.Load += new System.EventHandler(this.WatcherForm_Load);
			this.groupPanel1.ResumeLayout(false);
			this.groupPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
