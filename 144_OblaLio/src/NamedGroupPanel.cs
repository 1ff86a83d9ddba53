using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UIFoundation;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Panel showing the active window's groups as a tree: one folder node for each kind (named
    /// selections, proxy selections, mesh sizing, flag groups, fillet selections, face groups,
    /// script parameters, script groups), each filling its own children. Nodes may be selected
    /// several at a time; selecting them selects their entities in the model and raises
    /// SelectedTreeNodeChanged. It replaces OldNamedGroupPanel, which legacy documents still get.
    /// </summary>
    public class NamedGroupPanel : BasePanel, INamedGroupTreePanel
    {
        public NamedGroupPanel(ISession session)
        {
            this.session = session;
            InitializeComponent();
            InitializeHandlers(true);
            InitializeCommands(true);
        }

        public Bar ToolBar { get { return toolbar; } }

        /// <summary>Raised with the selected stored selections whenever the selected nodes change.</summary>
        public event EventHandler<ICollection<IStoredSelection>> SelectedTreeNodeChanged;

        /// <summary>Counts the tree updates, so a deferred update knows whether another one came first.</summary>
        public int UpdateCount { get; private set; }

        /// <summary>Set while this panel changes the model's selection, so the session events it causes do not update the tree.</summary>
        public Flag IgnoreSelectionEvent { get; } = new Flag();

        /// <summary>The first selected stored selection, or null.</summary>
        public IStoredSelection GetSelectedGroup()
        {
            return GetSelectedGroups().FirstOrDefault();
        }

        public ICollection<IStoredSelection> GetSelectedGroups()
        {
            List<IStoredSelection> groups = new List<IStoredSelection>();
            foreach (Node node in tree.SelectedNodes)
            {
                IStoredSelection group = node.Tag as IStoredSelection;
                if (group != null && !group.IsDeleted)
                    groups.Add(group);
            }
            return groups;
        }

        /// <summary>Selects the nodes of the given stored selections (others are deselected), as a click would.</summary>
        public void SetSelectedGroups(ICollection<IStoredSelection> groups)
        {
            UpdateTree();
            using (new SetFlag(settingNodes, true, true))
            {
                tree.SelectedNodes.Clear();
                if (groups != null)
                    foreach (Node node in AllNodes(tree.Nodes))
                        if (node.Tag is IStoredSelection && groups.Contains((IStoredSelection)node.Tag))
                            tree.SelectedNodes.Add(node);
            }
            tree.Invalidate();
            tree_SelectionChanged(tree, EventArgs.Empty);
        }

        /// <summary>Subscribes (true) or unsubscribes (false) the panel to the session and window changes it follows.</summary>
        public void InitializeHandlers(bool enable)
        {
            session.Updated -= session_Updated;
            session.CommandCompleted -= session_CommandCompleted;
            InteractionWindow.ActiveWindowChanged -= ActiveWindowChanged;
            if (!enable)
                return;
            session.Updated += session_Updated;
            session.CommandCompleted += session_CommandCompleted;
            InteractionWindow.ActiveWindowChanged += ActiveWindowChanged;
        }

        /// <summary>Sets (true) or removes (false) the panel's handlers of the named selection commands.</summary>
        public void InitializeCommands(bool enable)
        {
            UICommandHelper.SetCommandHandlers("CreateNamedSelection", createNamedSelectionCommand_Execute, createNamedSelectionCommand_Update, enable);
            UICommandHelper.SetCommandHandlers("DeleteNamedSelection", deleteNamedSelectionCommand_Execute, deleteNamedSelectionCommand_Update, enable);
        }

        /// <summary>Explodes the sketch curve groups held by the selected stored selections.</summary>
        public void explodeCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            ICollection<ISketchCurveGroup> groups = GetSelectedCurveGroups();
            if (window == null || groups.Count == 0)
                return;
            Session.Current.ExecuteCommand(new ExplodeGroupCommand(window, groups));
        }

        public void explodeCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = InteractionWindow.ActiveWindow != null && GetSelectedCurveGroups().Count > 0;
        }

        /// <summary>
        /// Brings the folders up to date with the active window: new folders when the window's
        /// context changed, else each folder refreshes its children. Selected nodes that remain
        /// stay selected.
        /// </summary>
        public void UpdateTree()
        {
            UpdateCount++;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IInteractionContext context = window == null ? null : window.GetActiveContext<IDesignContext>();
            using (new SetFlag(settingNodes, true, true))
            {
                tree.BeginUpdate();
                if (context != folderContext)
                {
                    tree.SelectedNodes.Clear();
                    foreach (IDisposable node in tree.Nodes.OfType<IDisposable>().ToList())
                        node.Dispose();
                    tree.Nodes.Clear();
                    folderContext = context;
                    if (context != null)
                    {
                        tree.Nodes.Add(new NamedSelectionFolderNode(context));
                        tree.Nodes.Add(new NamedProxySelectionFolderNode(context));
                        tree.Nodes.Add(new AmiMeshSizingProxySelectionFolderNode(context));
                        tree.Nodes.Add(new FlagNamedSelectionFolderNode(context));
                        tree.Nodes.Add(new NamedFilletSelectionFolderNode(context));
                        tree.Nodes.Add(new FaceGroupFolderNode(context));
                        tree.Nodes.Add(new NamedScriptParameterFolderNode(context));
                        tree.Nodes.Add(new NamedScriptGroupFolderNode(context));
                    }
                }
                else
                {
                    foreach (GroupNode folder in tree.Nodes.OfType<GroupNode>())
                        folder.Update(true);
                    List<Node> present = AllNodes(tree.Nodes).ToList();
                    foreach (Node node in tree.SelectedNodes.Cast<Node>().ToList())
                        if (!present.Contains(node))
                            tree.SelectedNodes.Remove(node);
                }
                tree.EndUpdate();
            }
        }

        static IEnumerable<Node> AllNodes(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                yield return node;
                foreach (Node child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        ICollection<ISketchCurveGroup> GetSelectedCurveGroups()
        {
            HashSet<ISketchCurveGroup> groups = new HashSet<ISketchCurveGroup>();
            foreach (IStoredSelection selection in GetSelectedGroups())
                foreach (IEvaluation item in selection.PrimarySelection)
                {
                    ISketchCurveGroup group = item as ISketchCurveGroup;
                    if (group == null && item is ISketchCurve)
                        group = SketchCurveGroup.GetSketchCurveGroup((ISketchCurve)item);
                    if (group != null && !group.IsDeleted)
                        groups.Add(group);
                }
            return groups.ToList();
        }

        void session_Updated(object sender, EventArgs e)
        {
            NamedGroupTreePanelHelper.HandleUpdateTreeEvent(this);
        }

        void session_CommandCompleted(object sender, EventArgs e)
        {
            NamedGroupTreePanelHelper.HandleUpdateTreeEvent(this);
        }

        void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            if (args.WindowChanged)
                NamedGroupTreePanelHelper.HandleUpdateTreeEvent(this);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            NamedGroupTreePanelHelper.HandleUpdateTreeEvent(this);
        }

        /// <summary>
        /// Selects the entities of the selected nodes in the model (the first replaces the
        /// selection, the others add to it) and tells the listeners.
        /// </summary>
        void tree_SelectionChanged(object sender, EventArgs e)
        {
            if (settingNodes)
                return;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                using (new SetFlag(IgnoreSelectionEvent, true, true))
                {
                    bool add = false;
                    foreach (GroupNode node in tree.SelectedNodes.OfType<GroupNode>().ToList())
                    {
                        node.Select(window, window.GetActiveContext<IDesignContext>(), add);
                        add = true;
                    }
                }
            }
            SelectedTreeNodeChanged?.Invoke(this, GetSelectedGroups());
        }

        static void createNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IInteractionContext context = window.GetActiveContext<IDesignContext>();
            if (context == null)
                return;

            if (context.Selection.Count + context.SecondarySelection.Count > 0)
                Session.Current.ExecuteCommand(new CreateNamedSelectionGroupCommand(window, context, true, false));
        }

        static void createNamedSelectionCommand_Update(object sender, EventArgs e)
        {
            bool enabled = false;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                IDesignContext context = window.GetActiveContext<IDesignContext>();
                if (context != null)
                    enabled = context.Selection.Count + context.SecondarySelection.Count > 0;
            }
            ((UICommand)sender).Enabled = enabled;
        }

        void deleteNamedSelectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            List<INamedSelection> selections = GetSelectedGroups().OfType<INamedSelection>().ToList();
            if (InteractionWindow.ActiveWindow == null || selections.Count == 0)
                return;
            Session.Current.ExecuteCommand(new DeleteNamedSelectionGroupCommand(InteractionWindow.ActiveWindow, selections));
            UpdateTree();
        }

        void deleteNamedSelectionCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = InteractionWindow.ActiveWindow != null && GetSelectedGroups().OfType<INamedSelection>().Any();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InitializeHandlers(false);
                InitializeCommands(false);
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.toolbar = new DevComponents.DotNetBar.Bar();
            this.createGroupButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.deleteGroupButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tree = new DevComponents.AdvTree.AdvTree();
            this.SuspendLayout();
            this.toolbar.CanCustomize = false;
            this.toolbar.CanUndock = false;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.createGroupButtonItem,
            this.deleteGroupButtonItem});
            this.toolbar.Name = "toolbar";
            this.toolbar.Stretch = true;
            this.createGroupButtonItem.Name = "createGroupButtonItem";
            this.deleteGroupButtonItem.Name = "deleteGroupButtonItem";
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.MultiSelect = true;
            this.tree.Name = "namedGroupTree";
            this.tree.SelectionChanged += new EventHandler(tree_SelectionChanged);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.toolbar);
            this.Name = "NamedGroupControl";
            this.Size = new System.Drawing.Size(295, 330);
            this.ResumeLayout(false);
            UICommandManager.Instance.SetUICommand(this.createGroupButtonItem, "CreateNamedSelection");
            UICommandManager.Instance.SetUICommand(this.deleteGroupButtonItem, "DeleteNamedSelection");
        }

        bool INotifyDisposed.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        readonly ISession session;
        /// <summary>The context the folder nodes were made for.</summary>
        IInteractionContext folderContext;
        /// <summary>Set while the panel itself fills or selects nodes, so no selection is applied to the model.</summary>
        readonly Flag settingNodes = new Flag();

        private Bar toolbar;
        private ButtonItem createGroupButtonItem;
        private ButtonItem deleteGroupButtonItem;
        private DevComponents.AdvTree.AdvTree tree;
    }
}
