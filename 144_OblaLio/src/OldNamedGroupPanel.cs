/*
 * Shows the named selections and face groups of the active window's object in a single-column
 * list, and turns list actions into journaled commands. UpdateList rebuilds the list after session
 * updates, completed commands, window changes and visibility changes, unless IgnoreUpdate holds it
 * back. Delete, rename, restore and restore-fillet requests do not act at once: each passes the
 * item's list index as a string to a named journal action, whose handler finds the item at that
 * index, runs a session command and rebuilds the list. Selection clicks and mouse moves are
 * written as journal steps and replayed through the JournalMethod handlers. The replay therefore
 * depends on the list holding the same items in the same order as when the steps were recorded.
 * Hovering an item starts a timer whose tick highlights that item's object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.Tools;
using OblaLio.UICommands;
using OblaLio.UIFoundation;
using OblaLio.UserInterface;
using UpdatedEventHandler = OblaLio.SessionCore.UpdatedEventHandler;

namespace OblaLio
{
    /// <summary>
    /// Implements INotifyDisposed by passing through Control.IsDisposed, so holders of the panel
    /// can test whether it has been disposed.
    /// </summary>
    public class OldNamedGroupPanel : BasePanel, INotifyDisposed
    {
        #region Construction
        /// <summary>
        /// Order matters here: InitializeComponent creates the list view that SetupListView
        /// configures, and SetupCommands registers the command handlers before the toolbar buttons
        /// are bound to those command names. The session subscriptions are removed again in
        /// Dispose.
        /// </summary>
        public OldNamedGroupPanel(OblaLio.UserInterface.ISession session)
        {
            this.session = session;
            InitializeComponent();
            SetupListView();
            SetupCommands();
            UICommandManager.Instance.SetUICommand(createGroupButtonItem, "CreateNamedSelection");
            UICommandManager.Instance.SetUICommand(deleteGroupButtonItem, "DeleteNamedSelection");
            session.Updated += new UpdatedEventHandler(session_Updated);
            session.CommandCompleted += session_CommandCompleted;
            InteractionWindow.HandleActiveWindowChanged(this, ActiveWindowChanged);
            MenuManager.Instance.HandleContextMenuOpening(this, MenuManager_ContextMenuOpening);
            MenuManager.Instance.HandleContextMenuClosing(this, MenuManager_ContextMenuClosing);
        }

        public Bar ToolBar { get { return toolbar; } }

        /// <summary>
        /// Stretches the one column to the panel width, less the vertical scroll bar and one pixel,
        /// so the list does not need a horizontal scroll bar; with a width of 295 and a 17-pixel
        /// scroll bar the column is 277 wide.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The count check matters because a size change can arrive from InitializeComponent
            // before SetupListView has added the column.
            if (namedGroupListView.Columns.Count > 0)
                namedGroupListView.Columns[0].Width = Size.Width - SystemInformation.VerticalScrollBarWidth - 1;
        }

        /// <summary>
        /// LabelEdit starts off so that an ordinary click cannot edit a label; PrepareRename turns
        /// it on for one edit and AfterLabelEdit turns it off again.
        /// </summary>
        void SetupListView()
        {
            namedGroupListView.BorderStyle = BorderStyle.None;
            namedGroupListView.MultiSelect = false;
            namedGroupListView.Name = "namedGroupListView";
            namedGroupListView.UseCompatibleStateImageBehavior = false;
            namedGroupListView.Dock = DockStyle.Fill;
            // The menu's items are not fixed: MenuManager_ContextMenuOpening resets and refills
            // them each time the menu opens, based on the selected item.
            namedGroupListView.ContextMenuStrip = MenuManager.Instance.GetMenu(MenuId.OldNamedGroup);
            namedGroupListView.Columns.Add("");
            namedGroupListView.HeaderStyle = ColumnHeaderStyle.None;
            namedGroupListView.FullRowSelect = true;
            namedGroupListView.SelectedIndexChanged += new EventHandler(namedGroupListView_SelectedIndexChanged);
            namedGroupListView.MouseMove += new MouseEventHandler(namedGroupListView_MouseMove);
            namedGroupListView.Click += new EventHandler(namedGroupListView_Click);
            namedGroupListView.LabelEdit = false;
            namedGroupListView.AfterLabelEdit += new LabelEditEventHandler(namedGroupListView_AfterLabelEdit);
        }

        /// <summary>
        /// Binds UI command names to their handlers, then gets or creates the four named journal
        /// actions that do the real work for delete, rename, restore and restore fillet.
        /// </summary>
        void SetupCommands()
        {
            UICommandHelper.SetCommandHandlers("CreateNamedSelection", createNamedSelectionCommand_Execute, createNamedSelectionCommand_Update);

            UICommandHelper.SetCommandHandlers("DeleteNamedSelection", deleteNamedSelectionCommand_Execute, deleteNamedSelectionCommand_Update);
            UICommandHelper.SetCommandHandlers("RenameNamedSelection", renameNamedSelectionCommand_Execute);

            UICommandHelper.SetCommandHandlers("RestoreNamedSelection", restoreNamedSelectionCommand_Execute);
            UICommandHelper.SetCommandHandlers("RestoreNamedFillet", restoreNamedFilletCommand_Execute);

            // An action that is already registered under this name is reused as found, and this
            // instance's handler is not attached to it; a new action is created and registered
            // only when the lookup finds nothing.
            deleteSelectionAction = JournalManager.Instance.JournalActionManager.FindName("DeleteNamedSelectionCommand") as JournalExecutableAction;
            if (deleteSelectionAction == null)
            {
                deleteSelectionAction = new JournalExecutableAction("DeleteNamedSelectionCommand", false);
                deleteSelectionAction.Execute += new JournalActionEventHandler(deleteSelectionAction_Execute);
                JournalManager.Instance.JournalActionManager.Add(deleteSelectionAction);
            }

            renameSelectionAction = JournalManager.Instance.JournalActionManager.FindName("RenameNamedSelectionCommand") as JournalExecutableAction;
            if (renameSelectionAction == null)
            {
                renameSelectionAction = new JournalExecutableAction("RenameNamedSelectionCommand", false);
                renameSelectionAction.Execute += new JournalActionEventHandler(renameSelectionAction_Execute);
                JournalManager.Instance.JournalActionManager.Add(renameSelectionAction);
            }

            restoreSelectionAction = JournalManager.Instance.JournalActionManager.FindName("RestoreNamedSelectionCommand") as JournalExecutableAction;
            if (restoreSelectionAction == null)
            {
                restoreSelectionAction = new JournalExecutableAction("RestoreNamedSelectionCommand", false);
                restoreSelectionAction.Execute += new JournalActionEventHandler(restoreSelectionAction_Execute);
                JournalManager.Instance.JournalActionManager.Add(restoreSelectionAction);
            }

            restoreFilletAction = JournalManager.Instance.JournalActionManager.FindName("RestoreNamedFilletCommand") as JournalExecutableAction;
            if (restoreFilletAction == null)
            {
                restoreFilletAction = new JournalExecutableAction("RestoreNamedFilletCommand", false);
                restoreFilletAction.Execute += new JournalActionEventHandler(restoreFilletAction_Execute);
                JournalManager.Instance.JournalActionManager.Add(restoreFilletAction);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Rebuilds the list from scratch, with named selections first and face groups after them,
        /// so an item's index depends on that order. Clearing sessionUpdatePending marks the list
        /// as current. hoverItem is dropped because the items it could point to are being removed.
        /// BeginUpdate is matched by EndUpdate on both the early return and the normal path.
        /// </summary>
        public void UpdateList()
        {
            sessionUpdatePending = false;
            namedGroupListView.BeginUpdate();
            namedGroupListView.Items.Clear();
            hoverItem = null;
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            if (window == null)
            {
                namedGroupListView.EndUpdate();
                return;
            }

            IStoredSelectionTable storedSelectionTable;
            // Items are listed only when the window's object yields a single stored-selection
            // table; otherwise the list stays empty.
            if (CollectionHelper.TryGetSingleMember<IStoredSelectionTable>(window.Object.GetChildren<IStoredSelectionTable>(), out storedSelectionTable))
            {
                foreach (INamedSelection namedSelection in storedSelectionTable.GetChildren<INamedSelection>())
                {
                    // A selection counts as live if at least one non-null, undeleted entry exists
                    // in its primary selection.
                    bool anyLiveLeaves = false;
                    foreach (IEvaluation item in namedSelection.PrimarySelection)
                        if (item != null && !item.IsDeleted)
                        {
                            anyLiveLeaves = true;
                            break;
                        }
                    // Rebuilding has a side effect: a selection with no live entries and no stored
                    // objects is deleted from the model here, not just left out of the list.
                    if (!anyLiveLeaves && !namedSelection.HasStoredObjects)
                    {
                        namedSelection.Delete();
                        continue;
                    }
                    AddItem(namedSelection);
                }

                // Face groups are added only when the window's object is an IPart. Their indices
                // come after every named selection.
                IPart body = window.Object as IPart;
                if (body != null)
                {
                    foreach (IFaceGroup fg in FaceGroupHelper.GetGroups<IFaceGroup>(body))
                    {
                        bool anyLiveLeaves = false;
                        foreach (INominalFace face in fg.Faces)
                            if (face != null && !face.IsDeleted)
                            {
                                anyLiveLeaves = true;
                                break;
                            }
                        // A face group without a live face is only skipped, never deleted, so it
                        // is listed again once one of its faces is live.
                        if (!anyLiveLeaves)
                            continue;

                        // The Tag keeps the group object itself; every handler later decides what
                        // an item is by testing the Tag's type.
                        ListViewItem item = new ListViewItem(fg.Name);
                        item.Tag = fg;
                        namedGroupListView.Items.Add(item);
                    }
                }
            }
            namedGroupListView.EndUpdate();
            namedGroupListView.Invalidate(true);
        }

        /// <summary>
        /// Stores the selection in the Tag so that the handlers can get it back with an as-cast.
        /// </summary>
        void AddItem(INamedSelection namedSelection)
        {
            ListViewItem item = new ListViewItem(namedSelection.Name);
            item.Tag = namedSelection;
            namedGroupListView.Items.Add(item);
        }

        /// <summary>
        /// Starts an in-place edit only for named selections and coaxial face groups. Clearing
        /// lastSelectedItem means the next click on this item selects it again instead of starting
        /// a second edit.
        /// </summary>
        void PrepareRename(ListViewItem item)
        {
            if (((item.Tag as INamedSelection) == null) && ((item.Tag as ICoaxialFaceGroup) == null))
                return;
            namedGroupListView.LabelEdit = true;
            item.BeginEdit();
            lastSelectedItem = null;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// An update caused by this panel's own selection step, while ignoreSelectionEvent is set,
        /// does not mark the list stale. The stale mark stays set through ignored updates and is
        /// cleared only by UpdateList.
        /// </summary>
        void session_Updated(object sender, EventArgs e)
        {
            if (!ignoreSelectionEvent)
                sessionUpdatePending = true;
            if (IgnoreUpdate)
                 return;
            UpdateList();
        }

        /// <summary>
        /// Uses the same rule as session_Updated, so a completed command also leads to a rebuild
        /// when updates are not being ignored.
        /// </summary>
        void session_CommandCompleted(object sender, EventArgs e)
        {
            if (!ignoreSelectionEvent)
                sessionUpdatePending = true;
            if (IgnoreUpdate)
                return;
            UpdateList();
        }

        /// <summary>
        /// Decides whether a rebuild is skipped. A hidden panel is still rebuilt while a journal
        /// runs, because replayed steps look items up by index in this list. Rebuilds are also
        /// skipped during the panel's own selection step and while the active tool, or its
        /// interaction handler, reports a drag in progress.
        /// </summary>
        bool IgnoreUpdate
        {
            get
            {
                if (InteractionWindow.ActiveWindow == null)
                    return true;
                if (!Visible && !OblaLio.UserInterface.Session.Current.IsJournalRunning)
                    return true;
                if (ignoreSelectionEvent)
                    return true;
                // With no active tool there can be no drag, so the update goes ahead.
                IInteractionTool tool = InteractionWindow.ActiveWindow.ActiveTool;
                if (tool == null)
                    return false;
                IDrag drag = tool.InteractionHandler;
                if (drag != null && drag.IsDragging)
                    return true;
                drag = tool as IDrag;
                if (drag != null && drag.IsDragging)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Runs only for this panel's menu. The menu starts cancelled and emptied, and is shown
        /// only if at least one item is inserted. A live named selection gets Rename and Delete,
        /// plus one restore entry: RestoreNamedFillet when it is a fillet selection that can
        /// restore, otherwise RestoreNamedSelection if it has stored objects. For example, a fillet
        /// selection with CanRestore false but with stored objects gets RestoreNamedSelection. A
        /// live coaxial group gets Delete only.
        /// </summary>
        void MenuManager_ContextMenuOpening(object sender, MenuEventArgs e)
        {
            if (e.MenuInfo.Id != MenuId.OldNamedGroup)
                return;

            e.Cancel = true;

            MenuManager.ResetMenu(e.MenuInfo.ContextMenu);

            if (namedGroupListView.SelectedItems.Count == 0)
                return;

            ListViewItem item = namedGroupListView.SelectedItems[0];

            // Menu operation may have changed the selection but not the focus, so we need to remember the correct ListViewItem
            if (lastSelectedItem != item)
                lastSelectedItem = item;

            INamedSelection namedSelection = item.Tag as INamedSelection;
            int index = 0;

            if ((namedSelection != null) && !namedSelection.IsDeleted)
            {
                e.InsertMenuItem(index++, "RenameNamedSelection");
                e.InsertMenuItem(index++, "DeleteNamedSelection");
                INamedFilletSelection filletSelection = namedSelection as INamedFilletSelection;
                if (filletSelection != null && filletSelection.CanRestore)
                    e.InsertMenuItem(index++, "RestoreNamedFillet");
                else if (namedSelection.HasStoredObjects)
                    e.InsertMenuItem(index++, "RestoreNamedSelection");
                e.Cancel = false;
            }

            // index carries on from the entries above, so the inserted entries stay in order at
            // the top of the menu.
            ICoaxialFaceGroup selection = item.Tag as ICoaxialFaceGroup;

            if ((selection != null) && !selection.IsDeleted)
            {
                e.InsertMenuItem(index++, "DeleteNamedSelection");
                e.Cancel = false;
            }
        }

        static void MenuManager_ContextMenuClosing(object sender, MenuEventArgs e)
        {
        }

        /// <summary>
        /// Only a real change of window rebuilds the list for the new window's object.
        /// </summary>
        void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            if (!args.WindowChanged)
                return;

            namedGroupListView.Items.Clear();
            UpdateList();
        }

        /// <summary>
        /// Forgetting the last clicked item on leaving means that a click after focus returns
        /// selects the item rather than starting a rename.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            lastSelectedItem = null;
        }

        /// <summary>
        /// Becoming visible brings the list up to date. Hiding normally does nothing because
        /// IgnoreUpdate is true for a hidden panel, except while a journal runs.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (IgnoreUpdate)
                return;
            UpdateList();
        }

        /// <summary>
        /// Runs the journaled selection step for the first selected item, which writes the journal
        /// line and selects the entities in the window.
        /// </summary>
        void namedGroupListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (namedGroupListView.SelectedItems.Count == 0)
                return;

            int index = namedGroupListView.SelectedItems[0].Index;
            OnJournalStepSelectedIndexChanged(index);
            // Only a change made with the mouse is followed by a Click, which must not repeat it.
            selectionStepDone = Control.MouseButtons != MouseButtons.None;
        }

        /// <summary>
        /// Creates a named selection from the active design context only when its primary and
        /// secondary selections hold at least one item between them, which is the same test
        /// createNamedSelectionCommand_Update uses to enable the command.
        /// </summary>
        static void createNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.GetActiveContext<IDesignContext>();
            if (context == null)
                return;

            if (context.Selection.Count + context.SecondarySelection.Count > 0)
            {
                CreateNamedSelectionGroupCommand command = new CreateNamedSelectionGroupCommand(window, context, true, false);
                OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// Enables the command under the same condition that the execute handler checks, and
        /// disables it when there is no window or design context.
        /// </summary>
        static void createNamedSelectionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            bool enabled = false;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                IDesignContext context = window.GetActiveContext<IDesignContext>();
                if (context != null)
                {
                    enabled = context.Selection.Count + context.SecondarySelection.Count > 0;
                }
            }
            command.Enabled = enabled;
        }

        /// <summary>
        /// Takes the target from the list's current selection, unlike rename and restore, which use
        /// lastSelectedItem. Passing the index through the journal action is what records the
        /// deletion so it can be replayed.
        /// </summary>
        void deleteNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null || namedGroupListView.SelectedIndices.Count == 0)
                return;
            int index = namedGroupListView.SelectedIndices[0];
            deleteSelectionAction.OnExecute(index.ToString());
        }

        /// <summary>
        /// Enabled while a window is active and a list item is selected.
        /// </summary>
        void deleteNamedSelectionCommand_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = (InteractionWindow.ActiveWindow != null) && (namedGroupListView.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Acts on lastSelectedItem, which the context menu sets when it opens. Only named
        /// selections go on to PrepareRename from here, although PrepareRename would also accept
        /// coaxial groups.
        /// </summary>
        void renameNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null || lastSelectedItem == null || lastSelectedItem.Tag == null)
                return;

            if (!(lastSelectedItem.Tag is INamedSelection))
                return;

            PrepareRename(lastSelectedItem);
        }

        /// <summary>
        /// Hands the item's index to the journal action; restoreSelectionAction_Execute checks
        /// HasStoredObjects again before running the command.
        /// </summary>
        void restoreNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null || lastSelectedItem == null || lastSelectedItem.Tag == null)
                return;

            if (!(lastSelectedItem.Tag is INamedSelection))
                return;

            restoreSelectionAction.OnExecute(lastSelectedItem.Index.ToString());
        }

        /// <summary>
        /// Accepts any named selection here, but restoreFilletAction_Execute runs its command only
        /// when the item's Tag is a fillet selection.
        /// </summary>
        void restoreNamedFilletCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null || lastSelectedItem == null || lastSelectedItem.Tag == null)
                return;

            if (!(lastSelectedItem.Tag is INamedSelection))
                return;

            restoreFilletAction.OnExecute(lastSelectedItem.Index.ToString());
        }

        /// <summary>
        /// LabelEdit is turned off first so that every exit path leaves the list out of edit mode.
        /// A null label means the text was left as it was or the edit was cancelled. A name that is
        /// only whitespace is refused. Otherwise the trimmed name goes through the journal action.
        /// </summary>
        void namedGroupListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            namedGroupListView.LabelEdit = false;
            if (e.CancelEdit || (e.Label == null))
                return;

            string text = e.Label.Trim();
            if (text.Length == 0)
            {
                e.CancelEdit = true;
                return;
            }

            // The rename handler rebuilds the list, so the check below reads the freshly built
            // item at the same index. If its text differs from the trimmed name, the rename did
            // not take, and cancelling the edit stops the list view from showing the typed text.
            renameSelectionAction.OnExecute(e.Item.ToString(), text);

            lastSelectedItem = null;
            // check whether rename succeeded: Could fail e.g. because selection does not have valid name.
            if (namedGroupListView.Items[e.Item].Text != text)
                e.CancelEdit = true;
        }

        /// <summary>
        /// Compiled in only when DEBUG_WRITE_OUT_OF_DATE_LIST_WARNING is defined. It reports a
        /// selection step that runs while a session update has arrived since the last rebuild. A
        /// negative index selects the first wording of the message.
        /// </summary>
        [Conditional("DEBUG_WRITE_OUT_OF_DATE_LIST_WARNING")]
        void DebugWriteOutOfDateControlWarning(int index)
        {
            if (sessionUpdatePending)
            {
                Debug.WriteLine(string.Format("List not up to date at time of command {0}.", index < 0 ? "recorded from code" : "recorded"));
            }
        }

        /// <summary>
        /// Run by the live handlers and replayed by the journal under the name
        /// SelectedIndexChanged. It writes a journal line with the window class name and the index.
        /// It then selects the item's entities in the active design context. It returns false when
        /// the item at that index is deleted or of an unhandled type, and true when no item has
        /// that index or an exception was caught and traced.
        /// </summary>
        [JournalMethod("SelectedIndexChanged")]
        bool OnJournalStepSelectedIndexChanged(int index)
        {
            try
            {
                // During replay the list may still be empty because no update has rebuilt it yet,
                // so it is built here before the index is looked up.
                if (namedGroupListView.Items.Count == 0 && OblaLio.UserInterface.Session.Current.IsJournalRunning)
                    UpdateList();

                DebugWriteOutOfDateControlWarning(index);

                string clsName = this.GetType().Name;
                OblaLio.UserInterface.Session.ChangeWindowName(ref clsName);
                JournalManager.Instance.WriteJournalStepLine(string.Empty, JournalKeyNames.WC + "=" + clsName +
                    ",CLICK=" + JournalKeyValues.SIC,
                    index);

                // Scanning for a matching Index, instead of indexing Items directly, means an
                // index outside the list just matches nothing instead of throwing.
                foreach (ListViewItem item in namedGroupListView.Items)
                    if (item.Index == index)
                    {
                        INamedSelection selection = item.Tag as INamedSelection;
                        ICoaxialFaceGroup coaxialGroup = item.Tag as ICoaxialFaceGroup;
                        if ((selection != null) && !selection.IsDeleted)
                        {
                            // ignoreSelectionEvent is set through SetFlag for the length of the
                            // using block. While it reads true, the session updates caused by the
                            // new selection do not rebuild the list, which would clear the items
                            // and the list's own selection.
                            using (SetFlag setFlag = new SetFlag(ignoreSelectionEvent, true, true))
                            {
                                NamedGroupHelper.SelectStoredEntities(InteractionWindow.ActiveWindow,
                                    InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), selection, false);
                            }
                            break;
                        }
                        if ((coaxialGroup != null) && !coaxialGroup.IsDeleted)
                        {
                            using (SetFlag setFlag = new SetFlag(ignoreSelectionEvent, true, true))
                            {
                                NamedGroupHelper.SelectFaceGroup(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), coaxialGroup, false);
                            }
                            break;
                        }
                        // Reached when the item at this index is neither a live named selection
                        // nor a live coaxial group.
                        return false;
                    }

            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }

            return true;
        }

        /// <summary>
        /// Journal handler for deletion. It needs exactly one parameter holding a list index, and
        /// int.Parse throws on anything that is not a number. The index is looked up in the current
        /// list, so a replay deletes the right object only if the list order matches the order at
        /// recording time. The list is rebuilt even when no item matches.
        /// </summary>
        public void deleteSelectionAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("wrong argument count");

            int index = int.Parse(e.Parameters[0]);

            foreach (ListViewItem item in namedGroupListView.Items)
                if (item.Index == index)
                {
                    INamedSelection namedSelection = item.Tag as INamedSelection;
                    if (namedSelection != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(
                            new DeleteNamedSelectionGroupCommand(InteractionWindow.ActiveWindow, CollectionHelper.Create(namedSelection)));
                    }

                    ICoaxialFaceGroup group = item.Tag as ICoaxialFaceGroup;
                    if (group != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(
                            new DeleteCoaxialFaceGroupCommand(InteractionWindow.ActiveWindow, CollectionHelper.Create(group)));
                    }
                    break;
                }
            UpdateList();
        }

        /// <summary>
        /// Journal handler for renaming, with the parameters index and new name. A null name
        /// returns without running a command or rebuilding. Otherwise the name is trimmed again, so
        /// a replayed step is treated the same way as a live edit.
        /// </summary>
        public void renameSelectionAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 2)
                throw new ArgumentException("wrong argument count");
            if (e.Parameters[1] == null)
                return;

            int index = int.Parse(e.Parameters[0]);
            string text = e.Parameters[1].Trim();

            foreach (ListViewItem item in namedGroupListView.Items)
                if (item.Index == index)
                {
                    INamedSelection namedSelection = item.Tag as INamedSelection;
                    if (namedSelection != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(new RenameNamedSelectionCommand(namedSelection, text));
                    }
                    ICoaxialFaceGroup group = item.Tag as ICoaxialFaceGroup;
                    if (group != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(new RenameFaceGroupCommand(group, text));
                    }
                    break;
                }
            UpdateList();
        }

        /// <summary>
        /// Runs the restore only for a named selection that still has stored objects, then always
        /// rebuilds the list.
        /// </summary>
        public void restoreSelectionAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("wrong argument count");

            int index = int.Parse(e.Parameters[0]);

            foreach (ListViewItem item in namedGroupListView.Items)
                if (item.Index == index)
                {
                    INamedSelection selection = item.Tag as INamedSelection;
                    if ((selection != null) && selection.HasStoredObjects)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(
                            new RestoreNamedObjectCommand(InteractionWindow.ActiveWindow, selection));
                    }
                    break;
                }
            UpdateList();
        }

        /// <summary>
        /// Runs only when the item's Tag is a fillet selection, wrapping it in a one-element
        /// collection for the command, then always rebuilds the list.
        /// </summary>
        public void restoreFilletAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("wrong argument count");

            int index = int.Parse(e.Parameters[0]);

            foreach (ListViewItem item in namedGroupListView.Items)
                if (item.Index == index)
                {
                    INamedFilletSelection filletSelection = item.Tag as INamedFilletSelection;
                    if (filletSelection != null)
                    {
                        OblaLio.UserInterface.Session.Current.ExecuteCommand(
                            new RestoreNamedFilletCommand(InteractionWindow.ActiveWindow, CollectionHelper.Create(filletSelection)));
                    }
                    break;
                }
            UpdateList();
        }

        /// <summary>
        /// A second click on the item that is already selected starts a rename, and a first click
        /// only remembers the item. For example, clicking A selects it, so SelectedIndexChanged
        /// runs the step and sets selectionStepDone, and this handler only clears the flag.
        /// Clicking A again raises no index change, so this handler starts the rename and runs the
        /// selection step for A once more.
        /// </summary>
        void namedGroupListView_Click(object sender, EventArgs e)
        {
            if (namedGroupListView.SelectedItems.Count == 1)
            {
                foreach (ListViewItem item in namedGroupListView.SelectedItems)
                {
                    if (item == lastSelectedItem)
                        PrepareRename(item);
                    else
                        lastSelectedItem = item;
                    break;
                }
            }
            else
                lastSelectedItem = null;

            // A click that follows a mouse-made selection change skips the step because
            // SelectedIndexChanged has already run it. The flag is reset either way so that the
            // next click is judged on its own.
            if (namedGroupListView.SelectedItems.Count == 0 || selectionStepDone)
            {
                selectionStepDone = false;
                return;
            }

            int index = namedGroupListView.SelectedItems[0].Index;
            OnJournalStepSelectedIndexChanged(index);
        }

        /// <summary>
        /// Every mouse move over the list is written to the journal with its coordinates. The hover
        /// logic runs directly only when no journal is running, so during replay it is left to the
        /// journal method of the same name.
        /// </summary>
        void namedGroupListView_MouseMove(object sender, MouseEventArgs e)
        {
            var windowName = this.GetType().Name;
            OblaLio.UserInterface.Session.ChangeWindowName(ref windowName);
            JournalManager.Instance.WriteJournalStepLine(string.Empty, JournalKeyNames.WC + "=" + windowName +
                                                                       ",CLICK=" + JournalKeyValues.ISMM,
                e.X, e.Y, "None");

            if (!OblaLio.UserInterface.Session.Current.IsJournalRunning)
                OnJournalStepInferredSelectionMouseMove(e.X, e.Y);
        }

        /// <summary>
        /// Pumps pending messages first when a message loop is running, then hit-tests the point.
        /// Moving onto a different item starts the timer, which is created on first use; moving
        /// within the same item leaves it alone. Leaving every item cancels the hover and its
        /// highlight. Exceptions are traced and then swallowed.
        /// </summary>
        [JournalMethod("InferredSelectionMouseMove")]
        void OnJournalStepInferredSelectionMouseMove(int x, int y)
        {
            try
            {
                if (System.Windows.Forms.Application.MessageLoop)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                ListViewItem item = namedGroupListView.GetItemAt(x, y);
                if (item != null)
                {
                    if (item != hoverItem)
                    {
                        hoverItem = item;
                        if (timer == null)
                        {
                            timer = new System.Windows.Forms.Timer();
                            timer.Tick += new EventHandler(timer_Tick);
                        }
                        timer.Start();
                    }
                }
                else
                {
                    CancelHover();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Stopping at once makes each start of the timer give a single tick. The tick then
        /// highlights the hovered item's object in the active design context.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (hoverItem != null)
            {
                INamedSelection selection = hoverItem.Tag as INamedSelection;
                if (selection != null)
                    NamedGroupHelper.Highlight(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), selection);
                ICoaxialFaceGroup group = hoverItem.Tag as ICoaxialFaceGroup;
                if (group != null)
                    NamedGroupHelper.Highlight(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>(), group);
            }
        }

        /// <summary>
        /// Besides stopping the timer, clears the window's preselection and highlight so that
        /// nothing from the last hover stays shown.
        /// </summary>
        void CancelHover()
        {
            if (timer != null)
                timer.Stop();
            hoverItem = null;
            if (InteractionWindow.ActiveWindow == null)
                return;
            InteractionWindow.ActiveWindow.RootContext.Preselection = null;
            InteractionWindow.ActiveWindow.RootContext.Highlight = EmptyCollection<IEvaluation>.Default;
        }
        #endregion

        /// <summary>
        /// Removes the session subscriptions made in the constructor; an equal delegate for the
        /// same method and target removes the one that was added. The hover timer is disposed as
        /// well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                session.Updated -= new UpdatedEventHandler(session_Updated);

                if (timer != null)
                    timer.Dispose();
                session.CommandCompleted -= session_CommandCompleted;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolbar = new DevComponents.DotNetBar.Bar();
            this.createGroupButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.deleteGroupButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.namedGroupListView = new System.Windows.Forms.ListView();
            ((System.ComponentModel.ISupportInitialize)(this.toolbar)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.CanCustomize = false;
            this.toolbar.CanUndock = false;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.createGroupButtonItem,
            this.deleteGroupButtonItem});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.PaddingBottom = 2;
            this.toolbar.PaddingLeft = 0;
            this.toolbar.PaddingRight = 0;
            this.toolbar.PaddingTop = 0;
            this.toolbar.RoundCorners = false;
            this.toolbar.SaveLayoutChanges = false;
            this.toolbar.Size = new System.Drawing.Size(295, 25);
            this.toolbar.Stretch = true;
            this.toolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.toolbar.TabIndex = 4;
            this.toolbar.TabStop = false;
            this.toolbar.Text = "bar2";
            this.toolbar.WrapItemsDock = true;
            // 
            // createGroupButtonItem
            // 
            this.createGroupButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.createGroupButtonItem.ImagePaddingHorizontal = 8;
            this.createGroupButtonItem.Name = "createGroupButtonItem";
            this.createGroupButtonItem.Text = "createGroupButtonItem";
            // 
            // deleteGroupButtonItem
            // 
            this.deleteGroupButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.deleteGroupButtonItem.ImagePaddingHorizontal = 8;
            this.deleteGroupButtonItem.Name = "deleteGroupButtonItem";
            this.deleteGroupButtonItem.Text = "deleteGroupButtonItem";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.namedGroupListView);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 25);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(295, 305);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 3;
            this.panelEx1.Text = "panelEx1";
            // 
            // namedGroupListView
            // 
            this.namedGroupListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.namedGroupListView.HideSelection = false;
            this.namedGroupListView.Location = new System.Drawing.Point(0, 0);
            this.namedGroupListView.Margin = new System.Windows.Forms.Padding(5, 8, 5, 5);
            this.namedGroupListView.Name = "namedGroupListView";
            this.namedGroupListView.Size = new System.Drawing.Size(295, 305);
            this.namedGroupListView.TabIndex = 0;
            this.namedGroupListView.UseCompatibleStateImageBehavior = false;
            this.namedGroupListView.View = System.Windows.Forms.View.Details;
            // 
            // NamedGroupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.toolbar);
            this.Name = "NamedGroupControl";
            this.Size = new System.Drawing.Size(295, 330);
            ((System.ComponentModel.ISupportInitialize)(this.toolbar)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region INotifyDisposed Members
        bool INotifyDisposed.IsDisposed
        {
            get { return this.IsDisposed; }
        }
        #endregion

        /// <summary>
        /// The item of the last click or menu opening. It drives rename on a second click and is
        /// the target of the rename and restore commands. It is cleared on leave and after a
        /// rename.
        /// </summary>
        ListViewItem lastSelectedItem;
        /// <summary>
        /// These actions are shared through JournalActionManager by name, so that journal replay
        /// can find them.
        /// </summary>
        JournalExecutableAction deleteSelectionAction;
        JournalExecutableAction renameSelectionAction;
        JournalExecutableAction restoreSelectionAction;
        JournalExecutableAction restoreFilletAction;

        /// <summary>
        /// Kept so that Dispose can unsubscribe from the same session.
        /// </summary>
        readonly OblaLio.UserInterface.ISession session;
        /// <summary>
        /// The item under the mouse that the timer will highlight. It is cleared by UpdateList and
        /// CancelHover.
        /// </summary>
        private ListViewItem hoverItem;
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Read as a boolean. While it is true, IgnoreUpdate skips rebuilds and session events do
        /// not mark the list stale.
        /// </summary>
        readonly Flag ignoreSelectionEvent = new Flag();
        /// <summary>
        /// Set by session events that arrive while rebuilds may be skipped, and cleared by
        /// UpdateList. It is read only by the debug warning.
        /// </summary>
        bool sessionUpdatePending;
        /// <summary>
        /// True when the selection handler has already run the selection step for a selection
        /// change made with the mouse, so the Click that follows skips it.
        /// </summary>
        bool selectionStepDone;

        private IContainer components;
        private PanelEx panelEx1;
        private Bar toolbar;
        private ButtonItem createGroupButtonItem;
        private ListView namedGroupListView;
        private ButtonItem deleteGroupButtonItem;
    }
}
