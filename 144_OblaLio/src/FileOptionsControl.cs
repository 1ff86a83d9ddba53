/*
 * Lets the user edit file settings: an ordered tree of support folders and symbol library files
 * under two fixed root nodes, plus autosave, template, BOM template, default open/save folder and
 * recent-file options. base.OnLoad raises Load, so FileOptionsControl_Load fills the tree from
 * UserSettings first; OnLoad then maps the roots to their RootNodeType, binds most controls to
 * UserSettings.Default, hides controls per license and embedded mode, and lays them out. The
 * tree's buttons and context-menu items share one set of handlers. Each handler works on the
 * selected node and finds its type through that node's root. EnableButtons refreshes which buttons
 * are usable after a selection change. SaveChanges writes the tree order back as string
 * collections, applies the recent-file limit and creates the autosave folder, returning false
 * without saving the autosave flag if that folder cannot be made.
 */
namespace OblaLio
{
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using Microsoft.Win32;
    using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
    using OblaLio.Controls;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    internal class FileOptionsControl : BaseOptionsPanelControl
    {
        private Button autosaveClearButton;
        private Button autosaveLocationBrowseButton;
        private GroupBox autosaveGroupBox;
        private Label autoSaveIntervalLabel;
        private NumericUpDown autosavePurgeIntervalUpDown;
        private Label autosavePurgeIntervalLabel2;
        private Label autosavePurgeIntervalLabel1;
        private NumericUpDown autosaveUpDown;
        private Label autosaveLocationLabel;
        /// <summary>
        /// Folder dialog shared by the autosave, default-open and default-save browse buttons;
        /// folderBrowserDialog below is used only for support-path nodes.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog1;
        private TextBox autosaveLocationTextBox;
        private Button templateLocationBrowseButton;
        private TextBox templateLocationTextBox;
        private Label templateLocationLabel;
        private Label bomTemplateLocationLabel;
        private Button bomTemplateLocationBrowseButton;
        private TextBox bomTemplateLocationTextBox;
        private SCCheckBox autosaveCheckbox;
        private SCCheckBox TemplateCheckBox;
        private GroupBox groupBox1;
        private TextBox DefaultSaveTextbox;
        private TextBox DefaultOpenTextbox;
        private Button DefaultSaveBrowseButton;
        private Button DefaultOpenBrowseButton;
        private SCCheckBox DefaultSaveCheckbox;
        private SCCheckBox DefaultOpenCheckbox;
        private SCCheckBox BomTemplateCheckBox;
        private Label recentItemsLabel;
        private NumericUpDown recentFilesUpDown;
        private IContainer components;
        private Button buttonBrowse;
        private Button buttonAdd;
        private Button buttonRemove;
        private Button buttonMoveUp;
        private Button buttonMoveDown;
        private ImageList imageList1;
        private Label label1;
        /// <summary>
        /// Folder dialog for support-path nodes; it is set up without a new-folder button, so the
        /// user can only pick an existing folder.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;
        private PanelEx panelEx1;
        private AdvTree advTree1;
        /// <summary>
        /// Fixed root for symbol library files; its children's texts become
        /// UserSettings.Default.SymbolFileSearchPath.
        /// </summary>
        private Node symbols;
        /// <summary>
        /// Fixed root for support folders; its children's texts become
        /// FileSettings.SupportFileSearchPath.
        /// </summary>
        private Node support;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ContextMenuBar contextMenuBar1;
        /// <summary>
        /// Context menu shared by both roots; it holds only the Add item.
        /// </summary>
        private ButtonItem supportContextMenuButton;
        private ButtonItem buttonAddPopup;
        /// <summary>
        /// Context menu given to every path node made by CreatePathNode; it holds Browse, Remove,
        /// Move Up and Move Down.
        /// </summary>
        private ButtonItem pathNodeContextMenuButton;
        private ButtonItem buttonPopupBrowse;
        private ButtonItem buttonRemovePopup;
        private ButtonItem buttonMoveUpPopup;
        private ButtonItem buttonMoveDownPopup;
        /// <summary>
        /// A dictionary of root nodes and their corresponding <see cref="RootNodeType"/>, used to set default
        /// behaviors for each type of node, regardless of where they are in the tree.
        /// </summary>
        private Collections.TwoWayDictionary<Node, RootNodeType> rootNodes =
            new Collections.TwoWayDictionary<Node, RootNodeType>(Collections.TwoWayDictionaryType.Default);

        public FileOptionsControl()
        {
            this.InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so FileOptionsControl_Load populates the tree before the
            // root image and the rootNodes mapping below are set.
            base.OnLoad(e);

            if (License.Instance.IsVallalia)
            {
                symbols.Image = Properties.ImageResources.vallalia_app_image16;
            }
            else if (License.Instance.IsELMEVIK)
            {
                symbols.Image = Properties.ImageResources.ELMEVIKIcon16;
            }
            else
            {
                // Reuse the helper function to load the product-specific icons
                symbols.Image = AdjustSymbolLibraryNodeImage(symbols.Image);
            }

            // Registers both roots so GetSelectedNodeType and GetRootNodeByType can translate
            // between a root node and its RootNodeType.
            rootNodes.Add(support, RootNodeType.SupportPath);
            rootNodes.Add(symbols, RootNodeType.SymbolLibrary);

            // If autosave location is null set it to the default
            if (string.IsNullOrEmpty(UserSettings.Default.AutosaveLocation))
            {
                // Set before the bindings are added, so the location text box shows the default
                // path rather than an empty string.
                UserSettings.Default.AutosaveLocation = Program.OblaLioAppDataDirectory() + "Autosave";
            }

            // Set databindings
            this.autosaveUpDown.DataBindings.Add("Text", UserSettings.Default, "AutosaveInterval");
            this.autosaveLocationTextBox.DataBindings.Add("Text", UserSettings.Default, "AutosaveLocation");
            this.autosaveCheckbox.DataBindings.Add("Checked", UserSettings.Default, "Autosave");
            this.autosavePurgeIntervalUpDown.DataBindings.Add("Text", UserSettings.Default, "AutosavePurgeInterval");
            this.TemplateCheckBox.DataBindings.Add("Checked", UserSettings.Default, "UseTemplateFile");
            this.templateLocationTextBox.DataBindings.Add("Text", UserSettings.Default, "TemplateFileLocation");
            // In embedded mode the BOM controls are never bound. The checkbox is forced unchecked,
            // so the later EnableBomTemplateWindows call disables the hidden controls too.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                // disable bomtemplate file options in embedded mode
                this.bomTemplateLocationBrowseButton.Enabled = false;
                this.bomTemplateLocationBrowseButton.Visible = false;
                this.BomTemplateCheckBox.Checked = false;
                this.BomTemplateCheckBox.Enabled = false;
                this.BomTemplateCheckBox.Visible = false;

                this.bomTemplateLocationTextBox.Enabled = false;
                this.bomTemplateLocationTextBox.Visible = false;
                this.bomTemplateLocationLabel.Enabled = false;
                this.bomTemplateLocationLabel.Visible = false;
            }
            else
            {
                this.BomTemplateCheckBox.DataBindings.Add("Checked", UserSettings.Default, "UseBomTemplateFile");
                this.bomTemplateLocationTextBox.DataBindings.Add("Text", UserSettings.Default, "BomTemplateFileLocation");
            }
            // The Enable calls below read the checkbox states after binding, so the dependent
            // controls start in line with the stored settings.
            this.DefaultOpenCheckbox.DataBindings.Add("Checked", UserSettings.Default, "UseDefaultOpen");
            this.DefaultOpenTextbox.DataBindings.Add("Text", UserSettings.Default, "DefaultOpenLocation");
            this.DefaultSaveCheckbox.DataBindings.Add("Checked", UserSettings.Default, "UseDefaultSave");
            this.DefaultSaveTextbox.DataBindings.Add("Text", UserSettings.Default, "DefaultSaveLocation");

            // Enable autosave depending on the checkbox
            this.EnableAutosaveWindows(this.autosaveCheckbox.Checked);

            // Enable template file depending on checkbox
            this.EnableTemplateWindows(this.TemplateCheckBox.Checked);

            // Enable BOM template file depending on checkbox
            this.EnableBomTemplateWindows(this.BomTemplateCheckBox.Checked);

            // Enable the default folder checkboxes
            this.EnableDefaultWindows(this.DefaultOpenCheckbox.Checked, this.DefaultSaveCheckbox.Checked);

            // update the recent files max
            this.recentFilesUpDown.Value = UserSettings.Default.MaxMruEntries;

            #region ReducedELMEVIK specific settings
            // These licenses hide the search-path tree and its buttons, both template sections,
            // the recent-files count and the Add item of the roots' context menu; the
            // default-folder group box is then moved vertically.
            if (License.Instance.IsReducedELMEVIK || License.Instance.IsTorbeFen)
            {
                this.BomTemplateCheckBox.Visible = false;
                this.bomTemplateLocationBrowseButton.Visible = false;
                this.bomTemplateLocationLabel.Visible = false;
                this.bomTemplateLocationTextBox.Visible = false;
                this.recentItemsLabel.Visible = false;
                this.recentFilesUpDown.Visible = false;
                this.label1.Visible = false;
                this.buttonAddPopup.Visible = false;

                // hide irrelevant buttons
                this.buttonMoveUp.Visible = false;
                this.buttonMoveDown.Visible = false;
                this.buttonRemove.Visible = false;
                this.buttonBrowse.Visible = false;

                this.TemplateCheckBox.Visible = false;
                this.templateLocationLabel.Visible = false;
                this.templateLocationTextBox.Visible = false;
                this.panelEx1.Visible = false;
                this.groupBox1.Visible = false;
                this.buttonAdd.Visible = false;
                this.templateLocationBrowseButton.Visible = false;
                this.DefaultSaveCheckbox.Visible = false;
                this.advTree1.Visible = false;
                this.DefaultOpenCheckbox.Visible = false;

                FormHelper.ShiftControlsVertically(new Control[]
                    {
                        groupBox1
                    }, 151);

                var appForm = Application.Instance.ApplicationForm;
            }
            #endregion //ReducedELMEVIK specific settings

            // Layout runs after the visibility changes above. It starts with the checkbox and the
            // two labels in the left column, which set where the up-downs and location text box
            // sit.
            FormHelper.PositionControlsToRight(
                new Control[]
                {
                    this.autosaveCheckbox,
                    this.autosaveLocationLabel,
                    this.autosavePurgeIntervalLabel1,
                },
                new Control[]
                {
                    this.autosaveUpDown,
                    this.autosaveLocationTextBox,
                    this.autosavePurgeIntervalUpDown,
                },
                10);

            // Position the rest of autosave controls
            FormHelper.PositionControlToRight(this.autosaveUpDown, this.autoSaveIntervalLabel, 5);
            FormHelper.PositionControlToRight(this.autosaveLocationTextBox, this.autosaveLocationBrowseButton, 5);
            FormHelper.PositionControlToRight(this.autosaveLocationBrowseButton, this.autosaveClearButton, 5);
            FormHelper.PositionControlToRight(this.autosavePurgeIntervalUpDown, this.autosavePurgeIntervalLabel2, 5);
            // The group box width depends on the clear button's right edge. It must be set after
            // the positioning chain (up-down, browse, clear) has placed that button, or the box
            // would not fit it.
            this.autosaveGroupBox.Width = this.autosaveClearButton.Right + 10;

            // Position the template file stuff
            FormHelper.PositionControlToRight(this.templateLocationLabel, this.templateLocationTextBox, 10);
            FormHelper.PositionControlToRight(this.templateLocationTextBox, this.templateLocationBrowseButton, 5);

            // Position the BOM template file stuff
            FormHelper.PositionControlToRight(this.bomTemplateLocationLabel, this.bomTemplateLocationTextBox, 10);
            FormHelper.PositionControlToRight(this.bomTemplateLocationTextBox, this.bomTemplateLocationBrowseButton, 5);
            FormHelper.PositionControlToRight(this.recentItemsLabel, this.recentFilesUpDown, 10);

            // ELMEVIK Mecspark has another option group on top of it
            if (License.Instance.IsTorbeFen)
            {
                FormHelper.ShiftControlsVertically(
                    new Control[]
                    {
                        this.autosaveGroupBox
                    }, 200);
            }

            this.ResumeLayout(false);
            this.PerformLayout();

            this.DisableControlsIfNecessary();
        }

        /// <summary>
        /// The support file root node.
        /// </summary>
        private Node SupportFileNode
        {
            get
            {
                // Both root accessors return null on an empty tree, which makes ToStringCollection
                // save an empty collection instead of reading a detached node.
                return this.advTree1.Nodes.Count < 1 ? null : this.support;
            }
        }

        /// <summary>
        /// The symbol file root node.
        /// </summary>
        private Node SymbolFileNode
        {
            get
            {
                return this.advTree1.Nodes.Count < 1 ? null : this.symbols;
            }
        }

        /// <summary>
        /// Sets and gets the TreeView's current selection.
        /// </summary>
        private Node TreeViewSelection
        {
            get
            {
                return this.advTree1.SelectedNode;
            }
            set
            {
                this.advTree1.SelectedNode = value;
            }
        }

        /// <summary>
        /// Returns the <see cref="RootNodeType"/> corresponding to the specified node,
        /// based on its root node.
        /// </summary>
        private RootNodeType GetSelectedNodeType(Node treeViewSelection)
        {
            if (treeViewSelection != null)
            {
                var rootNode = GetRootNode(treeViewSelection);
                RootNodeType nodeType;
                if (this.rootNodes.TryGetValue(rootNode, out nodeType))
                {
                    return nodeType;
                }
            }
            return RootNodeType.SupportPath;
        }

        private RootNodeType SelectedNodeType { get { return GetSelectedNodeType(TreeViewSelection); } }

        /// <summary>
        /// Shows an OpenFileDialogEx through FileHelper.InvokeOpenFileDialog after letting the
        /// caller adjust the dialog. The second out value is discarded. The result comes back
        /// unchanged, so callers must handle a null return.
        /// </summary>
        public static string[] BrowseForFile(Action<OpenFileDialogEx> customize)
        {
            return FileHelper.InvokeOpenFileDialog<OpenFileDialogEx>(dialog =>
            {
                if (customize != null)
                {
                    customize(dialog);
                }
            },
                null,
                true,
                out string _,
                out var _,
                FileHelper.FileOpenType.Normal,
                false);
        }

        /// <summary>
        /// Retrieves an absolute path string or file name(s) from the user using the appropriate dialog.
        /// </summary>
        /// <param name="treeViewSelection"></param>
        /// <returns>The file or path names. Empty if the user cancels.</returns>
        private string[] GetPathOrFileFromUser(Node treeViewSelection)
        {
            var type = GetSelectedNodeType(treeViewSelection);
            switch (type)
            {
                case RootNodeType.SupportPath:
                    // Level above 0 means a path node is selected, so its current text seeds the
                    // dialog. A selected root opens with no preset path.
                    if (treeViewSelection != null && treeViewSelection.Level > 0)
                    {
                        this.folderBrowserDialog.SelectedPath = treeViewSelection.Text;
                    }
                    var result = this.folderBrowserDialog.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        return Collections.EmptyArray<string>.Default;
                    }
                    return new string[] { this.folderBrowserDialog.SelectedPath };
                case RootNodeType.SymbolLibrary:
                    var paths = BrowseForFile(dialog =>
                        {
                            dialog.Multiselect = true;
                            if (treeViewSelection != null && treeViewSelection.Level > 0)
                            {
                                dialog.FileName = treeViewSelection.Text;
                            }
                        });
                    // A null result from the file dialog is turned into the shared empty array to
                    // keep the contract of never returning null.
                    return (paths == null) ? Collections.EmptyArray<string>.Default : paths;
            }
            // This isn't a standard state.
            // Silently return.
            return Collections.EmptyArray<string>.Default;
        }

        private void EnableButtons()
        {
            var node = this.TreeViewSelection;

            // True when the selection lies anywhere under one of the two roots. A selected root
            // also counts, so Add and Browse work on it.
            bool isEnabled = GetRootNode(node) == this.SupportFileNode ||
                GetRootNode(node) == this.SymbolFileNode;

            this.buttonAdd.Enabled = isEnabled;
            this.buttonAddPopup.Enabled = this.buttonAdd.Enabled;
            this.buttonBrowse.Enabled = isEnabled;
            this.buttonPopupBrowse.Enabled = this.buttonBrowse.Enabled;
            // Remove needs a path node (Level above 0). The move buttons need a sibling in that
            // direction, which keeps MoveSelection's new index inside the collection. Each popup
            // item copies its button's state.
            this.buttonRemove.Enabled = isEnabled && node.Level > 0;
            this.buttonRemovePopup.Enabled = this.buttonRemove.Enabled;
            this.buttonMoveUp.Enabled = isEnabled && node.PrevNode != null;
            this.buttonMoveUpPopup.Enabled = this.buttonMoveUp.Enabled;
            this.buttonMoveDown.Enabled = isEnabled && node.NextNode != null;
            this.buttonMoveDownPopup.Enabled = this.buttonMoveDown.Enabled;
        }

        private void FileOptionsControl_Load(object sender, EventArgs e)
        {
            // The stored collections fill the roots in order, so tree order matches search order.
            // Selecting the support root raises SelectionChanged, which sets the initial button
            // states.
            PopulateNode(this.SupportFileNode, UserSettings.Default.FileSettings.SupportFileSearchPath, RootNodeType.SupportPath);
            PopulateNode(this.SymbolFileNode, UserSettings.Default.SymbolFileSearchPath, RootNodeType.SymbolLibrary);

            this.advTree1.SelectedNode = this.SupportFileNode;
        }

        /// <summary>
        /// Saves changes to the <see cref="UserSettings"/>.
        /// </summary>
        public override bool SaveChanges()
        {
            // Child order in the tree becomes the saved search order. A reorder made with the move
            // buttons or drag and drop therefore changes lookup priority.
            UserSettings.Default.FileSettings.SupportFileSearchPath = ToStringCollection(this.SupportFileNode);
            UserSettings.Default.SymbolFileSearchPath = ToStringCollection(this.SymbolFileNode);

            // to force a change to rebuild the mru
            if (UserSettings.Default.MaxMruEntries != (int)this.recentFilesUpDown.Value)
            {
                // The main form only rebuilds its MRU list when the limit actually changes; the
                // up-down allows 0 to 10.
                UserSettings.Default.MaxMruEntries = (int)this.recentFilesUpDown.Value;
                ApplicationHelper.Instance.IMainForm.ForceMruUpdate();
            }

            string directory;

            if (this.autosaveCheckbox.Checked)
            {
                directory = this.autosaveLocationTextBox.Text;
                // An empty location skips directory creation, and saving goes on.
                if (!string.IsNullOrEmpty(directory))
                {
                    try
                    {
                        if (!Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A create failure stops the save before the Autosave flag and
                        // base.SaveChanges run, and returning false tells the caller the panel did
                        // not save.
                        string message = string.Format(Properties.Resources.AutosaveDirectoryInaccessible2, directory);
                        MessageBox.Show(message);
                        Trace.WriteLine(message + ": " + ex.Message);
                        return false;
                    }
                }
            }

            // One chained assignment updates both the running autosave service and the stored
            // setting from the checkbox.
            UserSettings.Default.Autosave = Autosave.Instance.AutosaveEnabled = this.autosaveCheckbox.Checked;

            return base.SaveChanges();
        }

        /// <summary>
        /// Compares only the direct children of root, using exact case-sensitive string equality.
        /// Example: "C:\Lib" and "c:\lib" count as different entries.
        /// </summary>
        private Node[] FindNodesByText(Node root, string text)
        {
            var found = new List<Node>();
            foreach (Node node in root.Nodes)
            {
                if (node.Text == text)
                {
                    found.Add(node);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Shared by the Add button and the roots' Add popup item. The new entries are inserted
        /// under the selection's root, and a value already present there is not added again; the
        /// existing node is reused instead.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var selectedNode = this.TreeViewSelection;
            var values = GetPathOrFileFromUser(selectedNode);
            if (values == null || values.Length < 1)
            {
                return;
            }

            var type = GetSelectedNodeType(selectedNode);
            var rootNode = GetRootNode(selectedNode);

            Node firstValidNode = null;
            foreach (var value in values)
            {
                var nodes = FindNodesByText(rootNode, value);
                if (nodes == null || nodes.Length < 1)
                {
                    //if root node is seleted, insert to 0 
                    //if root node is not seleted, insert to result + 1 
                    var newNodeIndex = rootNode == selectedNode ? 0 : selectedNode.Index + 1;
                    firstValidNode = CreatePathNode(value, type);
                    // newNodeIndex is worked out again for each value, so several chosen files all
                    // go to the same index. Example: root selected, files A then B are chosen; B
                    // ends at index 0 and A at index 1.
                    rootNode.Nodes.Insert(newNodeIndex, firstValidNode);
                }
                else
                {
                    firstValidNode = nodes[0];
                }
            }
            // After the loop this is the node for the last value in the dialog's result, new or
            // existing.
            this.TreeViewSelection = firstValidNode;
            this.EnableButtons();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            var node = this.TreeViewSelection;
            var children = node.Nodes;
            // If the selection has children (a populated root), Browse only moves the selection to
            // the first child and opens no dialog.
            if (children != null && children.Count > 0)
            {
                this.TreeViewSelection = children[0];
                return;
            }

            var values = GetPathOrFileFromUser(node);
            if (values == null || values.Length < 1)
            {
                return;
            }

            var type = GetSelectedNodeType(node);
            var rootNode = GetRootNode(node);

            Node firstValidNode = null;
            foreach (var value in values)
            {
                var nodes = FindNodesByText(rootNode, value);
                if (nodes == null || nodes.Length < 1)
                {
                    // Browsing on an empty root appends a new node. Browsing on a path node
                    // renames that node in place, so with several new values the node ends with
                    // the last one.
                    if (rootNode == node)
                    {
                        firstValidNode = CreatePathNode(value, type);
                        rootNode.Nodes.Add(firstValidNode);
                    }
                    else
                    {
                        firstValidNode = node;
                        node.Name = node.Text = value;
                    }
                }
                else
                {
                    // A value already under the root is not duplicated; the selection jumps to the
                    // existing node.
                    firstValidNode = nodes[0];
                }
            }
            this.TreeViewSelection = firstValidNode;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            var node = this.TreeViewSelection;
            // Roots have no Parent, so they are never removed. Selection moves to the next sibling
            // first; removing the last child leaves the selection null.
            if (node != null && node.Parent != null)
            {
                this.TreeViewSelection = node.NextNode;
                node.Remove();
            }
            this.EnableButtons();
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelection(this.advTree1, index => index - 1);
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelection(this.advTree1, index => index + 1);
        }

        /// <summary>
        /// Copies the direct children's texts in tree order. A null root gives an empty collection.
        /// </summary>
        private static StringCollection ToStringCollection(Node root)
        {
            var collection = new StringCollection();

            if (root == null)
            {
                return collection;
            }

            foreach (Node node in root.Nodes)
            {
                collection.Add(node.Text);
            }

            return collection;
        }

        /// <summary>
        /// The enum value doubles as the image list index: SupportPath 0 is the folder image,
        /// SymbolLibrary 1 is the application image.
        /// </summary>
        private int GetImageIndex(RootNodeType type)
        {
            return (int)type;
        }

        /// <summary>
        /// Builds a path node with the path-node context menu and the type's image index. For
        /// symbol library nodes the OEM icon, when available, replaces the node's Image; otherwise
        /// that Image stays as it was.
        /// </summary>
        private Node CreatePathNode(string path, RootNodeType type)
        {
            var node = new Node(path);
            node.ContextMenu = this.pathNodeContextMenuButton;
            node.ImageIndex = GetImageIndex(type);

            // Create symbol file node image based on the application name
            if (node.ImageIndex == (int)FileOptionsControl.RootNodeType.SymbolLibrary)
            {
                node.Image = AdjustSymbolLibraryNodeImage(node.Image);
            }
            return node;
        }

        /// <summary>
        /// Appends one node for each stored string under root, keeping the stored order.
        /// </summary>
        private void PopulateNode(Node root, StringCollection strings, RootNodeType type)
        {
            var nodes = root.Nodes;
            foreach (string folder in strings)
            {
                var node = CreatePathNode(folder, type);
                nodes.Add(node);
            }
        }

        private static System.Windows.Forms.TreeNode GetRootNode(System.Windows.Forms.TreeNode node)
        {
            while (node.Parent != null)
            {
                node = node.Parent;
            }
            return node;
        }

        /// <summary>
        /// Climbs Parent links to the top node. A null input comes back as null, which
        /// EnableButtons relies on.
        /// </summary>
        private static Node GetRootNode(Node node)
        {
            if (node != null)
            {
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
            }

            return node;
        }

        /// <summary>
        /// Returns the ancestor of node, or node itself, that is a direct child of rootNode.
        /// AfterNodeDrop uses it to find where a nested node belongs.
        /// </summary>
        private static Node GetRootNodeBelowNode(Node node, Node rootNode)
        {
            if (node != null)
            {
                while (node.Parent != rootNode)
                {
                    node = node.Parent;
                }
            }

            if (node == null || node.Parent != rootNode)
            {
                return null;
            }

            return node;
        }

        /// <summary>
        /// Maps the selected node's current index to its new index.
        /// </summary>
        private delegate int MoveToIndex(int index);

        /// <summary>
        /// Moves the selected node by removing it and reinserting it at destination(index), then
        /// reselects it. Example: a node at index 2 moved up goes back in at 1. Index bounds rest
        /// on EnableButtons disabling the buttons at the ends.
        /// </summary>
        private static void MoveSelection(AdvTree view, MoveToIndex destination)
        {
            var selectedNode = view.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }

            int index = selectedNode.Index;
            // A root has no Parent, so its own collection is view.Nodes. A selected root is then
            // moved among the roots.
            var collection = selectedNode.Parent == null ? view.Nodes : selectedNode.Parent.Nodes;
            selectedNode.Remove();
            collection.Insert(destination(index), selectedNode);
            view.SelectedNode = selectedNode;
        }

        /// <summary>
        /// Adjusts the symbol file node base image depending on the current application
        /// </summary>
        /// <param name="defaultImage">OEM image</param>
        private Image AdjustSymbolLibraryNodeImage(Image defaultImage)
        {
            // Starts from the fallback image. It is replaced only when the configured OEM icon
            // file exists and loads without error.
            Image img = defaultImage;
            // For OEMs, we need to scale the application icons to 16x16
            // only when the OEMApplicationIcon is configured.
            if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMApplicationIcon) &&
                File.Exists(OEMConfig.Instance.OEMApplicationIcon))
            {
                try
                {
                    img = Image.FromFile(OEMConfig.Instance.OEMApplicationIcon);
                    if (img.Width != 16 && img.Height != 16)
                    {
                        //The symobl library node has a size of 16, want to change the image size to fit the node
                        var scaledImg = new Bitmap(16, 16);
                        scaledImg.SetResolution(72f, 72f);
                        using (var graphics = System.Drawing.Graphics.FromImage(scaledImg))
                        {
                            graphics.CompositingQuality = CompositingQuality.HighQuality;
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            graphics.DrawImage(img, 0, 0, scaledImg.Width, scaledImg.Height);
                        }

                        img = scaledImg;
                    }
                }
                catch (Exception ex)
                {
                    // Any load or scaling failure is traced and the fallback image is used.
                    Trace.WriteLine(ex.Message);
                    img = defaultImage;
                }
            }

            return img;
        }

        /// <summary>
        /// Keeps the button and popup item states in step with each new selection.
        /// </summary>
        private void advTree1_SelectionChanged(object sender, EventArgs e)
        {
            this.EnableButtons();
        }

        private void advTree1_DragOver(object sender, DragEventArgs e)
        {

        }

        private void advTree1_DragDrop(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Root nodes have DragDropEnabled set to false, so the accepted cases below apply to path
        /// nodes moved directly under one root. The target may be anywhere under that same root.
        /// </summary>
        private void advTree1_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // Only interactively moving nodes must be allowed.
            // Cancel Drop if the Drag gesture is actually a Copy operation.
            if (e.IsCopy)
            {
                e.Cancel = true;
            }

            // Allow only those moves that stay within the same root node.
            else if (e.OldParentNode == SupportFileNode && GetRootNode(e.NewParentNode) == SupportFileNode)
            {
                return;
            }
            else if (e.OldParentNode == SymbolFileNode && GetRootNode(e.NewParentNode) == SymbolFileNode)
            {
                return;
            }

            // Cancel all other moves.
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns the root node for the given type, if one exists.
        /// </summary>
        private Node GetRootNodeByType(RootNodeType type)
        {
            var nodes = rootNodes.GetKeys(type);
            if (nodes == null || nodes.Count < 1)
            {
                return null;
            }

            return Collections.CollectionHelper.GetFirstMember(nodes);
        }

        private void advTree1_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            var movedNode = e.Node;
            if (movedNode == null)
            {
                return;
            }

            // The type comes from the moved node's root after the drop, so it names the tree the
            // node now sits in.
            var type = GetSelectedNodeType(movedNode);

            // Find the root node of the same type in the new tree.
            // This is generally just to make sure that a mapping exists.
            var rootNode = GetRootNodeByType(type);
            if (rootNode == null)
            {
                return;
            }

            // Moving between different types of root nodes is not allowed.
            // This should never happen if advTree1_BeforeNodeDrop is also implemented.
            // just in case it does, ensure that the node ends up in the right place
            if (movedNode.Parent != rootNode)
            {
                // The node was dropped deeper than a root's direct children. It is lifted out and
                // placed as a sibling right after the path node it landed under. Example: dropped
                // under the root's child at index 2, it is reinserted at index 3.
                var newRoot = GetRootNodeBelowNode(movedNode, rootNode);
                if (newRoot == null)
                {
                    return;
                }
                var index = newRoot.Index + 1;
                movedNode.Remove();
                rootNode.Nodes.Insert(index, movedNode);
            }

            // Reselecting raises SelectionChanged, which updates the button states for the new
            // position.
            this.TreeViewSelection = movedNode;
        }

        private void AutosaveCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            EnableAutosaveWindows(((CheckBox)this.autosaveCheckbox).Checked);
        }

        /// <summary>
        /// One chained assignment enables or disables the nine autosave controls together; the
        /// autosave checkbox itself stays active.
        /// </summary>
        private void EnableAutosaveWindows(bool enable)
        {
            this.autosaveLocationLabel.Enabled =
                this.autosaveLocationTextBox.Enabled =
                this.autoSaveIntervalLabel.Enabled =
                this.autosaveUpDown.Enabled =
                this.autosaveLocationBrowseButton.Enabled =
                this.autosaveClearButton.Enabled =
                this.autosavePurgeIntervalUpDown.Enabled =
                this.autosavePurgeIntervalLabel1.Enabled =
                this.autosavePurgeIntervalLabel2.Enabled = enable;
        }

        private void EnableTemplateWindows(bool enable)
        {
            this.templateLocationLabel.Enabled =
                this.templateLocationTextBox.Enabled =
                this.templateLocationBrowseButton.Enabled = enable;
        }

        private void EnableBomTemplateWindows(bool enable)
        {
            this.bomTemplateLocationLabel.Enabled =
                this.bomTemplateLocationTextBox.Enabled =
                this.bomTemplateLocationBrowseButton.Enabled = enable;
        }

        /// <summary>
        /// The open and save pairs are toggled separately, so both checkbox handlers pass both
        /// states every time.
        /// </summary>
        private void EnableDefaultWindows(bool enableDefaultOpen, bool enableDefaultSave)
        {
            this.DefaultSaveTextbox.Enabled = this.DefaultSaveBrowseButton.Enabled = enableDefaultSave;
            this.DefaultOpenTextbox.Enabled = this.DefaultOpenBrowseButton.Enabled = enableDefaultOpen;
        }

        /// <summary>
        /// The dialog opens at the current text. Cancel leaves the text, and so the bound
        /// AutosaveLocation setting, unchanged.
        /// </summary>
        private void autosaveLocationBrowseButton_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.autosaveLocationTextBox.Text;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.autosaveLocationTextBox.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void autosaveClearButton_Click(object sender, EventArgs e)
        {
            // Without an OEM product name, the confirmation title uses OblaLio.
            string productName = string.IsNullOrEmpty(OEMConfig.Instance.OEMProductName) ?
                "OblaLio" : OEMConfig.Instance.OEMProductName;
            // Runs the cleanup only on Yes; the title is the product name after RenameForOEM.
            if (MessageBox.Show(Properties.Resources.ClearAutosaveConfirmation,
                  License.Instance.RenameForOEM(productName), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The true argument is passed as is; the cleanup itself lives in Program.
                Program.CleanAutosaveFiles(true);
            }
        }

        private void TemplateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableTemplateWindows(this.TemplateCheckBox.Checked);
        }

        private void TemplateFileBrowseButton_MouseClick(object sender, MouseEventArgs e)
        {
            var openTemplateFileDialog = new OpenFileDialog();
            // If RenameForOEM leaves the filter text unchanged, AdjustProductName is applied
            // instead so the filter still carries the OEM product name.
            openTemplateFileDialog.Filter = License.Instance.RenameForOEM(Properties.Resources.TemplateFileFilter);
            // fix for 42307, make the filter use the OEM product name in it
            if (openTemplateFileDialog.Filter == Properties.Resources.TemplateFileFilter)
            {
                openTemplateFileDialog.Filter = OEMConfig.Instance.AdjustProductName(
                  Properties.Resources.TemplateFileFilter, true, false);
            }
            // The default extension is appended to typed names that lack one.
            openTemplateFileDialog.DefaultExt = "scdot";
            if (openTemplateFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Only a file that exists replaces the bound template path.
            if (System.IO.File.Exists(openTemplateFileDialog.FileName))
            {
                this.templateLocationTextBox.Text = openTemplateFileDialog.FileName;
            }
        }

        private void DefaultOpenBrowseButton_Click(object sender, EventArgs e)
        {
            // Shares folderBrowserDialog1 with the other folder pickers. It starts at the text
            // box's current path, and a cancel keeps that path.
            this.folderBrowserDialog1.SelectedPath = this.DefaultOpenTextbox.Text;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.DefaultOpenTextbox.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void DefaultSaveBrowseButton_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.DefaultSaveTextbox.Text;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.DefaultSaveTextbox.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void DefaultOpenCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableDefaultWindows(this.DefaultOpenCheckbox.Checked, this.DefaultSaveCheckbox.Checked);
        }

        private void DefaultSaveCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableDefaultWindows(this.DefaultOpenCheckbox.Checked, this.DefaultSaveCheckbox.Checked);
        }

        private void BomTemplateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableBomTemplateWindows(this.BomTemplateCheckBox.Checked);
        }

        /// <summary>
        /// Same flow as the template browse: the chosen file is stored only if it exists.
        /// </summary>
        private void BomTemplateFileBrowseButton_MouseClick(object sender, MouseEventArgs e)
        {
            var openBomTemplateFileDialog = new OpenFileDialog();
            // The filter comes directly from resources, with no OEM renaming applied.
            openBomTemplateFileDialog.Filter = Properties.Resources.FileFilterBomTableOpen;
            if (openBomTemplateFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (System.IO.File.Exists(openBomTemplateFileDialog.FileName))
            {
                this.bomTemplateLocationTextBox.Text = openBomTemplateFileDialog.FileName;
            }
        }

        /// <summary>
        /// The components container owns the image list created with it; the other child controls
        /// are disposed through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and configures the child controls and wires their events. The image list's slot
        /// 0 (folder) and slot 1 (application icon) line up with RootNodeType. The recent-files
        /// up-down allows 0 to 10 with a default of 8; the autosave interval allows 1 to 180 and
        /// the purge interval has a minimum of 1. Copy drag is disabled on the tree. Both roots are
        /// undraggable and use the Add-only context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileOptionsControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.supportContextMenuButton = new DevComponents.DotNetBar.ButtonItem();
            this.buttonAddPopup = new DevComponents.DotNetBar.ButtonItem();
            this.pathNodeContextMenuButton = new DevComponents.DotNetBar.ButtonItem();
            this.buttonPopupBrowse = new DevComponents.DotNetBar.ButtonItem();
            this.buttonRemovePopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonMoveUpPopup = new DevComponents.DotNetBar.ButtonItem();
            this.buttonMoveDownPopup = new DevComponents.DotNetBar.ButtonItem();
            this.support = new DevComponents.AdvTree.Node();
            this.symbols = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.autosavePurgeIntervalLabel2 = new System.Windows.Forms.Label();
            this.autosavePurgeIntervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.autosavePurgeIntervalLabel1 = new System.Windows.Forms.Label();
            this.autosaveClearButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.autosaveLocationBrowseButton = new System.Windows.Forms.Button();
            this.autosaveUpDown = new System.Windows.Forms.NumericUpDown();
            this.autosaveCheckbox = new OblaLio.Controls.SCCheckBox();
            this.autosaveLocationTextBox = new System.Windows.Forms.TextBox();
            this.autosaveLocationLabel = new System.Windows.Forms.Label();
            this.autoSaveIntervalLabel = new System.Windows.Forms.Label();
            this.TemplateCheckBox = new OblaLio.Controls.SCCheckBox();
            this.templateLocationLabel = new System.Windows.Forms.Label();
            this.templateLocationTextBox = new System.Windows.Forms.TextBox();
            this.templateLocationBrowseButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DefaultSaveBrowseButton = new System.Windows.Forms.Button();
            this.DefaultOpenBrowseButton = new System.Windows.Forms.Button();
            this.DefaultSaveTextbox = new System.Windows.Forms.TextBox();
            this.DefaultOpenTextbox = new System.Windows.Forms.TextBox();
            this.DefaultSaveCheckbox = new OblaLio.Controls.SCCheckBox();
            this.DefaultOpenCheckbox = new OblaLio.Controls.SCCheckBox();
            this.autosaveGroupBox = new System.Windows.Forms.GroupBox();
            this.bomTemplateLocationBrowseButton = new System.Windows.Forms.Button();
            this.bomTemplateLocationTextBox = new System.Windows.Forms.TextBox();
            this.bomTemplateLocationLabel = new System.Windows.Forms.Label();
            this.BomTemplateCheckBox = new OblaLio.Controls.SCCheckBox();
            this.recentItemsLabel = new System.Windows.Forms.Label();
            this.recentFilesUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosavePurgeIntervalUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.autosaveGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FolderIcon.png");
            this.imageList1.Images.SetKeyName(1, "OblaLio16.png");
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonMoveUp
            // 
            resources.ApplyResources(this.buttonMoveUp, "buttonMoveUp");
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            resources.ApplyResources(this.buttonMoveDown, "buttonMoveDown");
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // advTree1
            // 
            this.advTree1.AllowDrop = true;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.ContextMenuBar = this.contextMenuBar1;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.DropAsChildOffset = 0;
            this.advTree1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.advTree1.ImageList = this.imageList1;
            this.advTree1.LicenseKey = "<DOTNETBAR-LICENSE-KEY>";
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.support,
            this.symbols});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
            this.advTree1.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree1_BeforeNodeDrop);
            this.advTree1.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree1_AfterNodeDrop);
            this.advTree1.DragDrop += new System.Windows.Forms.DragEventHandler(this.advTree1_DragDrop);
            this.advTree1.DragOver += new System.Windows.Forms.DragEventHandler(this.advTree1_DragOver);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.supportContextMenuButton,
            this.pathNodeContextMenuButton});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.WrapItemsDock = true;
            // 
            // supportContextMenuButton
            // 
            this.supportContextMenuButton.AutoExpandOnClick = true;
            this.supportContextMenuButton.Name = "supportContextMenuButton";
            this.supportContextMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonAddPopup});
            // 
            // buttonAddPopup
            // 
            this.buttonAddPopup.Name = "buttonAddPopup";
            resources.ApplyResources(this.buttonAddPopup, "buttonAddPopup");
            this.buttonAddPopup.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // pathNodeContextMenuButton
            // 
            this.pathNodeContextMenuButton.AutoExpandOnClick = true;
            this.pathNodeContextMenuButton.Name = "pathNodeContextMenuButton";
            this.pathNodeContextMenuButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonPopupBrowse,
            this.buttonRemovePopup,
            this.buttonMoveUpPopup,
            this.buttonMoveDownPopup});
            // 
            // buttonPopupBrowse
            // 
            this.buttonPopupBrowse.Name = "buttonPopupBrowse";
            resources.ApplyResources(this.buttonPopupBrowse, "buttonPopupBrowse");
            this.buttonPopupBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonRemovePopup
            // 
            this.buttonRemovePopup.Name = "buttonRemovePopup";
            resources.ApplyResources(this.buttonRemovePopup, "buttonRemovePopup");
            this.buttonRemovePopup.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonMoveUpPopup
            // 
            this.buttonMoveUpPopup.Name = "buttonMoveUpPopup";
            resources.ApplyResources(this.buttonMoveUpPopup, "buttonMoveUpPopup");
            this.buttonMoveUpPopup.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDownPopup
            // 
            this.buttonMoveDownPopup.Name = "buttonMoveDownPopup";
            resources.ApplyResources(this.buttonMoveDownPopup, "buttonMoveDownPopup");
            this.buttonMoveDownPopup.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // support
            // 
            this.support.ContextMenu = this.supportContextMenuButton;
            this.support.DragDropEnabled = false;
            this.support.Expanded = true;
            this.support.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            this.support.ImageIndex = 0;
            this.support.Name = "support";
            resources.ApplyResources(this.support, "support");
            // 
            // symbols
            // 
            this.symbols.ContextMenu = this.supportContextMenuButton;
            this.symbols.DragDropEnabled = false;
            this.symbols.Expanded = true;
            this.symbols.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            this.symbols.ImageIndex = 1;
            this.symbols.Name = "symbols";
            resources.ApplyResources(this.symbols, "symbols");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // autosavePurgeIntervalLabel2
            // 
            resources.ApplyResources(this.autosavePurgeIntervalLabel2, "autosavePurgeIntervalLabel2");
            this.autosavePurgeIntervalLabel2.Name = "autosavePurgeIntervalLabel2";
            // 
            // autosavePurgeIntervalUpDown
            // 
            resources.ApplyResources(this.autosavePurgeIntervalUpDown, "autosavePurgeIntervalUpDown");
            this.autosavePurgeIntervalUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autosavePurgeIntervalUpDown.Name = "autosavePurgeIntervalUpDown";
            this.autosavePurgeIntervalUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // autosavePurgeIntervalLabel1
            // 
            resources.ApplyResources(this.autosavePurgeIntervalLabel1, "autosavePurgeIntervalLabel1");
            this.autosavePurgeIntervalLabel1.Name = "autosavePurgeIntervalLabel1";
            // 
            // autosaveClearButton
            // 
            resources.ApplyResources(this.autosaveClearButton, "autosaveClearButton");
            this.autosaveClearButton.Name = "autosaveClearButton";
            this.autosaveClearButton.UseVisualStyleBackColor = true;
            this.autosaveClearButton.Click += new System.EventHandler(this.autosaveClearButton_Click);
            // 
            // autosaveLocationBrowseButton
            // 
            resources.ApplyResources(this.autosaveLocationBrowseButton, "autosaveLocationBrowseButton");
            this.autosaveLocationBrowseButton.Name = "autosaveLocationBrowseButton";
            this.autosaveLocationBrowseButton.UseVisualStyleBackColor = true;
            this.autosaveLocationBrowseButton.Click += new System.EventHandler(this.autosaveLocationBrowseButton_Click);
            // 
            // autosaveUpDown
            // 
            resources.ApplyResources(this.autosaveUpDown, "autosaveUpDown");
            this.autosaveUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.autosaveUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.autosaveUpDown.Name = "autosaveUpDown";
            this.autosaveUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // autosaveCheckbox
            // 
            resources.ApplyResources(this.autosaveCheckbox, "autosaveCheckbox");
            this.autosaveCheckbox.Name = "autosaveCheckbox";
            this.autosaveCheckbox.UseVisualStyleBackColor = true;
            this.autosaveCheckbox.CheckedChanged += new System.EventHandler(this.AutosaveCheckbox_CheckedChanged);
            // 
            // autosaveLocationTextBox
            // 
            resources.ApplyResources(this.autosaveLocationTextBox, "autosaveLocationTextBox");
            this.autosaveLocationTextBox.Name = "autosaveLocationTextBox";
            // 
            // autosaveLocationLabel
            // 
            resources.ApplyResources(this.autosaveLocationLabel, "autosaveLocationLabel");
            this.autosaveLocationLabel.Name = "autosaveLocationLabel";
            // 
            // autoSaveIntervalLabel
            // 
            resources.ApplyResources(this.autoSaveIntervalLabel, "autoSaveIntervalLabel");
            this.autoSaveIntervalLabel.Name = "autoSaveIntervalLabel";
            // 
            // TemplateCheckBox
            // 
            resources.ApplyResources(this.TemplateCheckBox, "TemplateCheckBox");
            this.TemplateCheckBox.Name = "TemplateCheckBox";
            this.TemplateCheckBox.UseVisualStyleBackColor = true;
            this.TemplateCheckBox.CheckedChanged += new System.EventHandler(this.TemplateCheckBox_CheckedChanged);
            // 
            // templateLocationLabel
            // 
            resources.ApplyResources(this.templateLocationLabel, "templateLocationLabel");
            this.templateLocationLabel.Name = "templateLocationLabel";
            // 
            // templateLocationTextBox
            // 
            resources.ApplyResources(this.templateLocationTextBox, "templateLocationTextBox");
            this.templateLocationTextBox.Name = "templateLocationTextBox";
            // 
            // templateLocationBrowseButton
            // 
            resources.ApplyResources(this.templateLocationBrowseButton, "templateLocationBrowseButton");
            this.templateLocationBrowseButton.Name = "templateLocationBrowseButton";
            this.templateLocationBrowseButton.UseVisualStyleBackColor = true;
            this.templateLocationBrowseButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TemplateFileBrowseButton_MouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DefaultSaveBrowseButton);
            this.groupBox1.Controls.Add(this.DefaultOpenBrowseButton);
            this.groupBox1.Controls.Add(this.DefaultSaveTextbox);
            this.groupBox1.Controls.Add(this.DefaultOpenTextbox);
            this.groupBox1.Controls.Add(this.DefaultSaveCheckbox);
            this.groupBox1.Controls.Add(this.DefaultOpenCheckbox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DefaultSaveBrowseButton
            // 
            resources.ApplyResources(this.DefaultSaveBrowseButton, "DefaultSaveBrowseButton");
            this.DefaultSaveBrowseButton.Name = "DefaultSaveBrowseButton";
            this.DefaultSaveBrowseButton.UseVisualStyleBackColor = true;
            this.DefaultSaveBrowseButton.Click += new System.EventHandler(this.DefaultSaveBrowseButton_Click);
            // 
            // DefaultOpenBrowseButton
            // 
            resources.ApplyResources(this.DefaultOpenBrowseButton, "DefaultOpenBrowseButton");
            this.DefaultOpenBrowseButton.Name = "DefaultOpenBrowseButton";
            this.DefaultOpenBrowseButton.UseVisualStyleBackColor = true;
            this.DefaultOpenBrowseButton.Click += new System.EventHandler(this.DefaultOpenBrowseButton_Click);
            // 
            // DefaultSaveTextbox
            // 
            resources.ApplyResources(this.DefaultSaveTextbox, "DefaultSaveTextbox");
            this.DefaultSaveTextbox.Name = "DefaultSaveTextbox";
            // 
            // DefaultOpenTextbox
            // 
            resources.ApplyResources(this.DefaultOpenTextbox, "DefaultOpenTextbox");
            this.DefaultOpenTextbox.Name = "DefaultOpenTextbox";
            // 
            // DefaultSaveCheckbox
            // 
            resources.ApplyResources(this.DefaultSaveCheckbox, "DefaultSaveCheckbox");
            this.DefaultSaveCheckbox.Name = "DefaultSaveCheckbox";
            this.DefaultSaveCheckbox.UseVisualStyleBackColor = true;
            this.DefaultSaveCheckbox.CheckedChanged += new System.EventHandler(this.DefaultSaveCheckbox_CheckedChanged);
            // 
            // DefaultOpenCheckbox
            // 
            resources.ApplyResources(this.DefaultOpenCheckbox, "DefaultOpenCheckbox");
            this.DefaultOpenCheckbox.Name = "DefaultOpenCheckbox";
            this.DefaultOpenCheckbox.UseVisualStyleBackColor = true;
            this.DefaultOpenCheckbox.CheckedChanged += new System.EventHandler(this.DefaultOpenCheckbox_CheckedChanged);
            // 
            // autosaveGroupBox
            // 
            this.autosaveGroupBox.Controls.Add(this.autosavePurgeIntervalLabel2);
            this.autosaveGroupBox.Controls.Add(this.autosavePurgeIntervalUpDown);
            this.autosaveGroupBox.Controls.Add(this.autosavePurgeIntervalLabel1);
            this.autosaveGroupBox.Controls.Add(this.autosaveClearButton);
            this.autosaveGroupBox.Controls.Add(this.autosaveLocationBrowseButton);
            this.autosaveGroupBox.Controls.Add(this.autosaveUpDown);
            this.autosaveGroupBox.Controls.Add(this.autosaveCheckbox);
            this.autosaveGroupBox.Controls.Add(this.autosaveLocationTextBox);
            this.autosaveGroupBox.Controls.Add(this.autosaveLocationLabel);
            this.autosaveGroupBox.Controls.Add(this.autoSaveIntervalLabel);
            resources.ApplyResources(this.autosaveGroupBox, "autosaveGroupBox");
            this.autosaveGroupBox.Name = "autosaveGroupBox";
            this.autosaveGroupBox.TabStop = false;
            // 
            // bomTemplateLocationBrowseButton
            // 
            resources.ApplyResources(this.bomTemplateLocationBrowseButton, "bomTemplateLocationBrowseButton");
            this.bomTemplateLocationBrowseButton.Name = "bomTemplateLocationBrowseButton";
            this.bomTemplateLocationBrowseButton.UseVisualStyleBackColor = true;
            this.bomTemplateLocationBrowseButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BomTemplateFileBrowseButton_MouseClick);
            // 
            // bomTemplateLocationTextBox
            // 
            resources.ApplyResources(this.bomTemplateLocationTextBox, "bomTemplateLocationTextBox");
            this.bomTemplateLocationTextBox.Name = "bomTemplateLocationTextBox";
            // 
            // bomTemplateLocationLabel
            // 
            resources.ApplyResources(this.bomTemplateLocationLabel, "bomTemplateLocationLabel");
            this.bomTemplateLocationLabel.Name = "bomTemplateLocationLabel";
            // 
            // BomTemplateCheckBox
            // 
            resources.ApplyResources(this.BomTemplateCheckBox, "BomTemplateCheckBox");
            this.BomTemplateCheckBox.Name = "BomTemplateCheckBox";
            this.BomTemplateCheckBox.UseVisualStyleBackColor = true;
            this.BomTemplateCheckBox.CheckedChanged += new System.EventHandler(this.BomTemplateCheckBox_CheckedChanged);
            // 
            // recentItemsLabel
            // 
            resources.ApplyResources(this.recentItemsLabel, "recentItemsLabel");
            this.recentItemsLabel.Name = "recentItemsLabel";
            // 
            // recentFilesUpDown
            // 
            resources.ApplyResources(this.recentFilesUpDown, "recentFilesUpDown");
            this.recentFilesUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.recentFilesUpDown.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.recentFilesUpDown.Name = "recentFilesUpDown";
            this.recentFilesUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.recentFilesUpDown);
            this.Controls.Add(this.recentItemsLabel);
            this.Controls.Add(this.bomTemplateLocationBrowseButton);
            this.Controls.Add(this.bomTemplateLocationTextBox);
            this.Controls.Add(this.bomTemplateLocationLabel);
            this.Controls.Add(this.BomTemplateCheckBox);
            this.Controls.Add(this.autosaveGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.templateLocationBrowseButton);
            this.Controls.Add(this.templateLocationTextBox);
            this.Controls.Add(this.templateLocationLabel);
            this.Controls.Add(this.TemplateCheckBox);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.buttonMoveDown);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonMoveUp);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.label1);
            this.Name = "FileOptionsControl";
            this.Load += new System.EventHandler(this.FileOptionsControl_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.buttonAdd, 0);
            this.Controls.SetChildIndex(this.buttonRemove, 0);
            this.Controls.SetChildIndex(this.buttonMoveUp, 0);
            this.Controls.SetChildIndex(this.buttonBrowse, 0);
            this.Controls.SetChildIndex(this.buttonMoveDown, 0);
            this.Controls.SetChildIndex(this.advTree1, 0);
            this.Controls.SetChildIndex(this.contextMenuBar1, 0);
            this.Controls.SetChildIndex(this.TemplateCheckBox, 0);
            this.Controls.SetChildIndex(this.templateLocationLabel, 0);
            this.Controls.SetChildIndex(this.templateLocationTextBox, 0);
            this.Controls.SetChildIndex(this.templateLocationBrowseButton, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.autosaveGroupBox, 0);
            this.Controls.SetChildIndex(this.BomTemplateCheckBox, 0);
            this.Controls.SetChildIndex(this.bomTemplateLocationLabel, 0);
            this.Controls.SetChildIndex(this.bomTemplateLocationTextBox, 0);
            this.Controls.SetChildIndex(this.bomTemplateLocationBrowseButton, 0);
            this.Controls.SetChildIndex(this.recentItemsLabel, 0);
            this.Controls.SetChildIndex(this.recentFilesUpDown, 0);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosavePurgeIntervalUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.autosaveGroupBox.ResumeLayout(false);
            this.autosaveGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recentFilesUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Each value is also an image list index and a rootNodes key; GetImageIndex casts it
        /// directly, so its order must match the image list slots.
        /// </summary>
        private enum RootNodeType
        {
            /// <summary>
            /// Root for folders, shown with image slot 0; GetSelectedNodeType also falls back to
            /// this value.
            /// </summary>
            SupportPath,
            /// <summary>
            /// Root for symbol library files, shown with image slot 1 and the OEM icon when one is
            /// configured.
            /// </summary>
            SymbolLibrary,
        }
    }
}
