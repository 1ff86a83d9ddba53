/*
 * Presents one WinForms structure tree node to a WPF tree as a bindable view model. It mirrors the
 * node's check state, expansion, icon, selection, text and tooltip into cached fields and raises
 * change notifications only when a value differs. Child view models are built from the node's
 * child nodes and rebuilt wholesale when the set or order of child nodes changes; replaced
 * children are disposed, so disposal runs down the subtree. Context menus are taken from the
 * WinForms structure panel and converted to command view models, with the rename and
 * move-to-component entries swapped for static commands that find their target node through the
 * command's Tag. Drag-and-drop relocation and preview selection are forwarded to the main form's
 * structure tree view and the active window's root context.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Input;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Structure;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Journal;

namespace OblaLio.ViewModels.Structure
{
    internal partial class StructureTreeNodeViewModel : BaseViewModel, IStructureTreeNodeViewModel
    {
        /// <summary>
        /// The wrapped WinForms node; every live property reads from it, and the two typed
        /// accessors below are null when it is not of that node type.
        /// </summary>
        internal System.Windows.Forms.TreeNode Node;

        internal StructureNode StructureNode { get { return Node as StructureNode; } }
        internal EvaluationNodeBase EvaluationNode { get { return Node as EvaluationNodeBase; } }

        /// <summary>
        /// True only inside the constructor; Notify checks it so that the initial Update and
        /// UpdateChildren fill the cached fields without raising any property change.
        /// </summary>
        private readonly bool constructing;

        /// <summary>
        /// Wraps one WinForms tree node; its state and children are read in at once, without
        /// notifications while constructing.
        /// </summary>
        public StructureTreeNodeViewModel(System.Windows.Forms.TreeNode node)
        {
            constructing = true;
            Node = node;
            // Placeholder child nodes are flagged here; an empty view model never notifies and
            // Update leaves its cached state untouched.
            IsEmpty = node is EmptyNode;
            _Children = new ObservableCollection<IStructureTreeNodeViewModel>();
            // Runs before UpdateChildren so the cached state is filled first; the notifications
            // both would raise are suppressed by constructing.
            Update();
            UpdateChildren();
            constructing = false;
        }

        private bool _AltPressed;

        /// <summary>
        /// Shared by all instances: each WinForms Image instance is converted to a WPF ImageSource
        /// at most once and reused by every node showing that same image.
        /// </summary>
        private static readonly Dictionary<Image, System.Windows.Media.ImageSource> ImageCache;

        /// <summary>
        /// Registers the two temporary commands once per process; their handlers are static and
        /// reach the node through the command's Tag, which Replace sets when the command is put
        /// into a menu.
        /// </summary>
        static StructureTreeNodeViewModel()
        {
            ImageCache = new Dictionary<Image, System.Windows.Media.ImageSource>();
            var rename = UICommandHelper.CreateTemporaryCommand("RenameViewModelNode", "Rename");
            rename.Execute += Rename_Execute;

            var component = UICommandHelper.CreateTemporaryCommand("MoveViewModelNodeToComponent", "Move to Component");
            component.Execute += Component_Execute;
        }

        /// <summary>
        /// Turns the evaluations selected in the active design context into components; when
        /// TryGetArguments fails, nothing runs.
        /// </summary>
        private static void Component_Execute(object sender, UICommandEventArgs e)
        {
            ICollection<IEvaluation> evals;
            if (MakeComponentsFromEvalsCommand.TryGetArguments(MainForm.GetActiveContext<IDesignContext>(), out evals))
            {
                MakeComponentsFromEvalsCommand mc = new MakeComponentsFromEvalsCommand(((IHasRootContext)OblaLio.UserInterface.InteractionWindow.ActiveWindow).RootContext, evals, true, false);
                Session.Current.ExecuteCommand(mc);

                ICollection<IPart> createdParts;
                // Refreshing the tree and expanding the new parts happens only when zero or one
                // part was created; with two or more, the tree is not refreshed here.
                if (mc.TryGetCreatedParts(out createdParts) && createdParts.Count <= 1)
                {
                    var structView = MainForm.Instance.StructureView;
                    structView.UpdateTree(false);
                    structView.ExpandPartsUnderParent(createdParts, MainForm.GetActiveContext<IDesignContext>().CurrentPart);
                }
            }
        }

        private static void Rename_Execute(object sender, UICommandEventArgs e)
        {
            // The Tag was set by Replace; a command whose Tag is not a node view model is ignored.
            var node = ((UICommand)sender).Tag as StructureTreeNodeViewModel;
            if (node != null)
            {
                node.Renaming = true;
            }
        }

        /// <summary>
        /// Detaches from the tree's selection events and the evaluation node's Updated event, then
        /// replaces Children with an empty collection, which through the Children setter disposes
        /// each child and so the whole subtree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                MainForm.Instance.StructureView.TreeView.SelectedNodes.SelectionChanged -= SelectedNodes_SelectionChanged;
                MainForm.Instance.StructureView.TreeView.SecondaryNodes.SelectionChanged -= SecondaryNodes_SelectionChanged;
                if (this.EvaluationNode != null)
                {
                    this.EvaluationNode.Updated -= node_Updated;
                }
                Children = new ObservableCollection<IStructureTreeNodeViewModel>();
            }
        }

        /// <summary>
        /// Holds whether an Alt key was down when previewing last changed; SetPreviewing samples
        /// it.
        /// </summary>
        public bool AltPressed
        {
            get { return _AltPressed; }
            set
            {
                if (_AltPressed != value)
                {
                    _AltPressed = value;
                    Notify("AltPressed");
                }
            }
        }


        /// <summary>
        /// Detaches the same selection handlers if the object is collected without being disposed.
        /// </summary>
        ~StructureTreeNodeViewModel()
        {
            MainForm.Instance.StructureView.TreeView.SelectedNodes.SelectionChanged -= SelectedNodes_SelectionChanged;
            MainForm.Instance.StructureView.TreeView.SecondaryNodes.SelectionChanged -= SecondaryNodes_SelectionChanged;
        }

        private void SecondaryNodes_SelectionChanged(object sender, System.EventArgs e)
        {
            this.Update(true);
        }

        private void SelectedNodes_SelectionChanged(object sender, System.EventArgs e)
        {
            this.Update(true);
        }

        /// <summary>
        /// Refreshes this node's own state on every update; children are rebuilt when the event
        /// asks for Yes, or for IfVisible while the node is expanded, so collapsed nodes skip
        /// rebuilding hidden children.
        /// </summary>
        private void node_Updated(object sender, EvaluationNodeBase.StructureNodeUpdatedEventArgs e)
        {
            this.Update(true);
            if (e.UpdateChildren == OblaLio.UpdateChildren.Yes || e.UpdateChildren == OblaLio.UpdateChildren.IfVisible && Expanded)
            {
                this.UpdateChildren();
            }
        }

        /// <summary>
        /// Calls made in this class pass through this filter: empty placeholder nodes and nodes
        /// under construction never raise property changes.
        /// </summary>
        public void Notify(string name)
        {
            if (!IsEmpty && !constructing)
            {
                base.Notify(name);
            }
        }

        /// <summary>
        /// Compares each cached snapshot field with the live value from the node or tree view and
        /// notifies only on a difference. For example, if the node was collapsed when last seen and
        /// Node.IsExpanded is now true, _Expanded becomes true and one Expanded change is raised.
        /// Empty placeholder nodes are skipped entirely.
        /// </summary>
        private void Update(bool notify = true)
        {
            if (Node is EmptyNode)
            {
                return;
            }

            var _prevChecked = _Checked;
            if (_prevChecked != Checked)
            {
                _Checked = Checked;
                Notify("Checked");
            }

            if (_Expanded != Expanded)
            {
                _Expanded = Expanded;
                Notify("Expanded");
            }

            {
                var cNode = Node as CustomTreeNode;
                if (cNode != null)
                {
                    int state;
                    int index = cNode.GetImage(out state);
                    // A negative index from GetImage means the node shows no image, which clears
                    // the view model's image.
                    Image img = index < 0 ? null : cNode.ImageList[index];
                    // Reference comparison: conversion and the Image notification happen only when
                    // the node switches to a different Image instance.
                    if (this._Icon != img)
                    {
                        if (img != null)
                        {
                            // Only Bitmap images are converted and stored in the cache.
                            if (!ImageCache.ContainsKey(img))
                            {
                                var bmp = img as Bitmap;
                                if (bmp != null)
                                {
                                    ImageCache[img] = CommandViewModel.Convert(bmp);
                                }
                            }
                            this._Image = ImageCache[img];
                        }
                        else
                        {
                            this._Image = null;
                        }
                        this._Icon = img;
                        Notify("Image");
                    }
                }
            }

            if (_PrimarySelected != PrimarySelected)
            {
                _PrimarySelected = PrimarySelected;
                Notify("PrimarySelected");
            }
            if (_SecondarySelected != SecondarySelected)
            {
                _SecondarySelected = SecondarySelected;
                Notify("SecondarySelected");
            }
            if (_Text != Text)
            {
                _Text = Text;
                Notify("Text");
            }
            if (_Hint != Hint)
            {
                _Hint = Hint;
                Notify("Hint");
            }
        }

        /// <summary>
        /// Reconciles Children with the node's current child nodes. Nothing happens when both are
        /// empty, and losing all child nodes clears Children. Otherwise a new list is built when
        /// Children was empty, holds only a single empty placeholder, or wraps nodes that differ in
        /// count, identity or order. Example: wrapped A,B and the node now has A,C,B, so the
        /// sequences differ and three new view models replace the old two, which the setter
        /// disposes. Identical sequences keep the existing view models.
        /// </summary>
        public void UpdateChildren()
        {
            // Copied into a list so the checks below do not enumerate the live node collection
            // repeatedly.
            List<System.Windows.Forms.TreeNode> nodes = Node.Nodes.Cast<System.Windows.Forms.TreeNode>().ToList();

            if (nodes.Any() || Children.Any())
            {
                if (!nodes.Any() && Children.Any())
                {
                    this.Children = new ObservableCollection<IStructureTreeNodeViewModel>();
                }
                else if (nodes.Any() && !Children.Any())
                {
                    this.Children = new ObservableCollection<IStructureTreeNodeViewModel>(nodes.Select(t => new StructureTreeNodeViewModel(t)));
                }
                else if (this.Children.Count == 1 && this.Children.First().IsEmpty)
                {
                    this.Children = new ObservableCollection<IStructureTreeNodeViewModel>(nodes.Select(t => new StructureTreeNodeViewModel(t)));
                }
                else if (!nodes.SequenceEqual(this.Children.Select(c => ((StructureTreeNodeViewModel)c).Node)))
                {
                    this.Children = new ObservableCollection<IStructureTreeNodeViewModel>(nodes.Select(t => new StructureTreeNodeViewModel(t)));
                }
            }
        }

        public ObservableCollection<IStructureTreeNodeViewModel> Children
        {
            get { return _Children; }
            // Disposes each old child before swapping in the new collection, so view models
            // dropped from the tree detach their handlers; assigning the same collection does
            // nothing.
            private set
            {
                if (this._Children != value)
                {
                    if (this._Children != null)
                    {
                        foreach (var child in this._Children)
                        {
                            child.Dispose();
                        }
                    }
                    this._Children = value;
                    Notify("Children");
                }
            }
        }

        /// <summary>
        /// Maps a check state onto a three-state value: the two visible states give true, the
        /// hidden, partially hidden and suppressed states give false, and any other state gives
        /// null.
        /// </summary>
        private static bool? GetVisibilityFromState(CustomTreeNode.CheckState state)
        {
            switch (state)
            {
                case CustomTreeNode.CheckState.Visible:
                case CustomTreeNode.CheckState.BodyVisibleEvalInvisible:
                    return true;
                case CustomTreeNode.CheckState.Hidden:
                case CustomTreeNode.CheckState.BodiesHiddenEvalVisible:
                case CustomTreeNode.CheckState.Suppressed:
                    return false;
                default:
                    return null;
            }
        }

        public bool? Checked
        {
            get
            {
                // Nodes that are not structure nodes always read as checked.
                return this.StructureNode == null ? true : GetVisibilityFromState(this.StructureNode.State);
            }
            // The assigned value is not read; the new state is whatever CheckNode on the owning
            // journal tree view produces, picked up later by Update.
            set
            {
                if (this.StructureNode != null)
                {
                    ((JournalTreeView)this.StructureNode.TreeView).CheckNode(Node);
                }
            }
        }

        public bool Expanded
        {
            get { return this.Node.IsExpanded; }
            // Any assignment toggles the node: an expanded node collapses and a collapsed one
            // expands, whatever value is assigned.
            set
            {
                if (this.Node.IsExpanded)
                {
                    this.Node.Collapse();
                }
                else
                {
                    this.Node.Expand();
                }
            }
        }
        /// <summary>
        /// Setting true on an evaluation node makes its evaluation the root context's preselection,
        /// or clears the preselection when the evaluation is deleted; setting false clears it. A
        /// true value on any other node changes only the flag, and assigning the current value
        /// leaves the preselection alone.
        /// </summary>
        public bool Previewing
        {
            get { return _Previewing; }
            set
            {
                if (_Previewing != value)
                {
                    if (this.EvaluationNode != null && value)
                    {
                        var eval = this.EvaluationNode.GetEvaluationForSelection();
                        (OblaLio.UserInterface.InteractionWindow.ActiveWindow as OblaLio.UserInterface.IHasRootContext).RootContext.Preselection = eval.IsDeleted ? null : eval;
                    }
                    else if (!value)
                    {
                        (OblaLio.UserInterface.InteractionWindow.ActiveWindow as OblaLio.UserInterface.IHasRootContext).RootContext.Preselection = null;
                    }
                }

                this.SetPreviewing(value);
            }
        }

        /// <summary>
        /// Updates the flag without touching the preselection, sampling both Alt keys at the moment
        /// the value changes.
        /// </summary>
        public void SetPreviewing(bool value)
        {
            if (_Previewing != value)
            {
                _Previewing = value;
                AltPressed = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
                Notify("Previewing");
            }
        }

        public string Text
        {
            get { return this.Node.Text; }
            // Renames through the journal tree view only when the text differs, and always resets
            // Renaming, so committing unchanged text still ends rename mode.
            set
            {
                if (this.Node.Text != value)
                {
                    (this.Node.TreeView as OblaLio.Journal.JournalTreeView).RenameNodeCommonForRename(this.Node, value);
                }
                this.Renaming = false;
            }
        }

        public string Hint
        {
            get
            {
                return this.Node.ToolTipText;
            }
        }

        /// <summary>
        /// Routes through NodeClick so selection follows the tree view's click handling; already
        /// selected nodes and non-structure nodes are left alone.
        /// </summary>
        public void Select()
        {
            if (this.StructureNode != null && !this.StructureNode.IsSelected)
            {
                ((JournalTreeView)this.StructureNode.TreeView).NodeClick(this.StructureNode);
            }
        }

        /// <summary>
        /// Read live from the main form's tree; Update compares it with _PrimarySelected.
        /// </summary>
        public bool PrimarySelected
        {
            get
            {
                return MainForm.Instance.StructureView.TreeView.SelectedNodes.Contains(Node);
            }
        }

        public bool SecondarySelected
        {
            get
            {
                return MainForm.Instance.StructureView.TreeView.SecondaryNodes.Contains(Node);
            }
        }


        /// <summary>
        /// Builds the menu for the tree view's currently selected node, not necessarily this one:
        /// the WinForms panel fills a temporary ContextMenuStrip, which is converted to command
        /// view models and then disposed. When the selected node is not an evaluation node, an
        /// empty collection is returned.
        /// </summary>
        public ObservableCollection<ICommandViewModel> BuildContextMenu()
        {
            var handle = new System.ComponentModel.CancelEventArgs();
            var menu = new System.Windows.Forms.ContextMenuStrip();

            var info = new MenuInfo(menu, MenuId.Body);
            var e = new MenuEventArgs(handle, info);
            var treeView = MainForm.Instance.StructureView.TreeView;
            var eval = treeView.SelectedNode as EvaluationNodeBase;
            if (eval == null)
            {
                menu.Dispose();
                return new ObservableCollection<ICommandViewModel>();
            }

            e.Target = eval.GetEvaluationForSelection();
            OblaLio.UserInterface.StructureViewPanel.PopulateContextMenu(e, treeView);


            // Converted first, then each entry passed through Replace; separators arrive as null
            // entries and stay null.
            var result = new ObservableCollection<ICommandViewModel>(Convert(menu).Select(c => Replace(c)));
            menu.Dispose();
            return result;
        }

        /// <summary>
        /// Swaps the panel's rename and place-in-component entries for the temporary commands
        /// registered in the static constructor, tagging them with this view model so their static
        /// handlers act on it.
        /// </summary>
        private ICommandViewModel Replace(ICommandViewModel command)
        {
            if (command == null)
                return null;
            switch (command.Id)
            {
                case "RenameNode":
                    var rename = UICommandManager.Instance.GetUICommand("RenameViewModelNode");
                    rename.Tag = this;
                    return Wrap(rename);
                case "PlaceInComponent":
                    var move = UICommandManager.Instance.GetUICommand("MoveViewModelNodeToComponent");
                    move.Tag = this;
                    return Wrap(move);
                default:
                    return command;
            }
        }

        private static ObservableCollection<ICommandViewModel> Convert(System.Windows.Forms.ContextMenuStrip contextMenu)
        {
            return new ObservableCollection<ICommandViewModel>(contextMenu.Items.Cast<System.Windows.Forms.ToolStripItem>().Select(i => Convert(i)).ToList());
        }

        /// <summary>
        /// Separators and item types other than menu items become null; menu items keep their
        /// sub-items, converted recursively.
        /// </summary>
        private static ICommandViewModel Convert(System.Windows.Forms.ToolStripItem item)
        {
            if (item is System.Windows.Forms.ToolStripSeparator)
                return null;
            if (item is System.Windows.Forms.ToolStripMenuItem)
            {
                var c = CommandViewModel.Create(UICommandManager.Instance.GetUICommand(item), false);
                c.Children = new ObservableCollection<ICommandViewModel>(((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems.Cast<System.Windows.Forms.ToolStripItem>().Select(i => Convert(i)));
                return c;
            }
            return null;
        }

        /// <summary>
        /// Forwards a drop of the given view model's WinForms node onto this node to the tree
        /// view's journal drag-drop; a node whose evaluation is deleted is not moved.
        /// </summary>
        public void Relocate(IStructureTreeNodeViewModel n)
        {
            var r = (StructureTreeNodeViewModel)n;
            Trace.WriteLine("Relocate Called");
            var from = r.Node;
            if (r.EvaluationNode != null && r.EvaluationNode.Evaluation != null && r.EvaluationNode.Evaluation.IsDeleted)
                return;
            MainForm.Instance.StructureView.TreeView.DoJournalDragDrop(from, this.Node);
        }

        /// <summary>
        /// Runs the structure view's drag-over handler on a synthetic event; relocation is allowed
        /// when it leaves any drop effect other than None.
        /// </summary>
        public bool CanRelocate(IStructureTreeNodeViewModel n)
        {
            JournalDragEventArgs args = new JournalDragEventArgs(((StructureTreeNodeViewModel)n).Node, this.Node);
            MainForm.Instance.StructureView.treeView_JournalDragOver(null, args);
            return args.DragEventArgs.Effect != System.Windows.Forms.DragDropEffects.None;
        }

        /// <summary>
        /// Snapshots of the last values Update saw, used to detect changes.
        /// </summary>
        private bool? _Checked;
        private bool _Expanded;
        private bool _Previewing;
        private string _Text;
        private string _Hint;
        private bool _PrimarySelected;
        private bool _SecondarySelected;
        private Image _Icon;
        private System.Windows.Media.ImageSource _Image;

        private ObservableCollection<IStructureTreeNodeViewModel> _Children;

        public System.Windows.Media.ImageSource Image
        {
            get
            {
                return _Image;
            }
        }

        /// <summary>
        /// Switched on by the rename command and off by the Text setter.
        /// </summary>
        private bool _Renaming;

        public bool Renaming
        {
            get { return _Renaming; }
            set
            {
                if (_Renaming != value)
                {
                    _Renaming = value;
                    Notify("Renaming");
                }
            }
        }


        /// <summary>
        /// Set once in the constructor when the node is a placeholder EmptyNode.
        /// </summary>
        public bool IsEmpty { get; private set; }
    }
}
