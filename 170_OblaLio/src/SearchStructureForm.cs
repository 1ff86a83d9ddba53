/*
 * Runs a single modeless find dialog over the structure tree. Search options and the history of
 * search strings live in static fields, so they outlast closing and reopening the form. Find Next
 * and Select All both call BeginFind to turn the input into a pattern and fix the scope and start
 * node, then FindNext to walk the tree, then EndFind to clear that per-search state. A node
 * matches only when the pattern covers its whole text. After the end of the scope is reached, the
 * walk wraps around once before giving up.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class SearchStructureForm : UIBaseForm
    {
        /// <summary>
        /// One dialog is kept at a time; ShowForm reuses it until it is disposed, and
        /// instanceLocation remembers where it was when it closed.
        /// </summary>
        private static SearchStructureForm instance;
        private static System.Drawing.Point? instanceLocation;
        private CustomTreeView customtreeView;
        private StructureViewPanel structureView;

        public enum LookIn
        {
            Document, // Search Entire Document
            ActiveComponents // Search Inside Active Component
        }
        /// <summary>
        /// LookIn and RegExType values are cast to and from combo box indexes, so the enum order
        /// must match the order the items are added in the Load handler.
        /// </summary>
        private static LookIn lookIn = LookIn.Document;
        /// <summary>
        /// Each ignore flag is raised while code sets the matching control, because the change
        /// handlers toggle the static option instead of reading the control; without the flag,
        /// filling the form would flip the option.
        /// </summary>
        private bool ignoreLookInChanged = false;
        private bool ignoreFindWhatComboBoxChanged = false;
        /// <summary>
        /// Search history shared across dialog instances; the set keeps each string once, so it is
        /// added to the combo box only on first use.
        /// </summary>
        private static HashSet<string> textToFind = new HashSet<string>();
        private static string lastText;
        private bool ignoreMatchCaseChanged = false;
        private static bool matchCase = false;
        private bool ignoreZoomToFitChanged = false;
        private static bool zoomToFit = false;
        private bool ignoreSearchUpChanged = false;
        private static bool searchUp = false;
        private static bool useRegEx = true;
        public enum RegExType
        {
            WildCard, // Wild Cards
            RegEx // Regular Expression
        }
        private static RegExType regExType = RegExType.WildCard;
        private bool ignoreUseRegExChanged = false;
        private bool ignoreRegExTypeChanged = false;
        /// <summary>
        /// Per-search state set by BeginFind and cleared by EndFind: parentNode is the active
        /// component's node (null for the whole document), parentNodes the collection the scope
        /// starts from, selectedNode the node to skip as a match, and currentNode where the walk
        /// starts.
        /// </summary>
        private TreeNode parentNode = null;
        private TreeNodeCollection parentNodes;
        private TreeNode selectedNode = null;
        private TreeNode currentNode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label findWhatLabel;
        private System.Windows.Forms.Label lookInLabel;
        private System.Windows.Forms.ComboBox findWhatComboBox;
        private System.Windows.Forms.ComboBox lookInComboBox;
        private System.Windows.Forms.ComboBox useComboBox;
        private System.Windows.Forms.GroupBox findOptionGroupBox;
        private System.Windows.Forms.CheckBox useCheckBox;
        private System.Windows.Forms.CheckBox searchUpCheckBox;
        private System.Windows.Forms.CheckBox matchCaseCheckBox;
        private System.Windows.Forms.Button findNextButton;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.CheckBox zoomToFitCheckBox;

        public SearchStructureForm(System.Windows.Forms.Form parent)
        {
            InitializeComponent();
        }

        public static void ShowForm(System.Windows.Forms.Form parent, StructureViewPanel structureView)
        {
            // A closed form is disposed, so a new one is created; otherwise the open one only gets
            // focus.
            if (instance == null || instance.IsDisposed)
            {
                instance = new SearchStructureForm(parent);
                // A remembered position is restored by switching to manual placement; the first
                // opening is centred on the screen.
                if (instanceLocation != null)
                {
                    instance.Location = instanceLocation.Value;
                    instance.StartPosition = FormStartPosition.Manual;
                }
                else
                    instance.StartPosition = FormStartPosition.CenterScreen;
                instance.structureView = structureView;
                instance.customtreeView = structureView.TreeView;
                instance.Show(parent);
            }
            else
                instance.Focus();
        }

        private void SearchStructureForm_Load(object sender, EventArgs e)
        {
            findNextButton.Enabled = false;
            selectAllButton.Enabled = false;

            lookInComboBox.Items.Add(Resources.SearchEntireDocument);
            lookInComboBox.Items.Add(Resources.SearchActiveComponent);
            ignoreLookInChanged = true;
            lookInComboBox.SelectedIndex = (int)lookIn;
            ignoreLookInChanged = false;

            ignoreUseRegExChanged = true;
            useCheckBox.Checked = useRegEx;
            ignoreUseRegExChanged = false;
            useComboBox.Items.Add(Resources.UseWildcards);
            useComboBox.Items.Add(Resources.UseRegularExpressions);
            ignoreRegExTypeChanged = true;
            useComboBox.SelectedIndex = (int)regExType;
            ignoreRegExTypeChanged = false;
            useComboBox.Enabled = useRegEx;

            ignoreFindWhatComboBoxChanged = true;
            int index = -1;
            // Refills the history and reselects the last searched text if it is still in the set.
            foreach (string text in textToFind)
            {
                int itemNumber = findWhatComboBox.Items.Add(text);
                if (text == lastText)
                    index = itemNumber;
            }
            if (index >= 0)
            {
                findWhatComboBox.SelectedIndex = index;
                findNextButton.Enabled = true;
            }
            ignoreFindWhatComboBoxChanged = false;

            ignoreSearchUpChanged = true;
            searchUpCheckBox.Checked = searchUp;
            ignoreSearchUpChanged = false;

            ignoreMatchCaseChanged = true;
            matchCaseCheckBox.Checked = matchCase;
            ignoreMatchCaseChanged = false;

            ignoreZoomToFitChanged = true;
            zoomToFitCheckBox.Checked = zoomToFit;
            ignoreZoomToFitChanged = false;

            // This check sets both buttons again, so after Load their state depends only on
            // whether an interaction window is active.
            bool enabled = InteractionWindow.ActiveWindow != null;
            findNextButton.Enabled = enabled;
            selectAllButton.Enabled = enabled;
            // The handler is removed in FormClosed; removing works with a new delegate because
            // delegates compare equal by target and method.
            InteractionWindow.ActiveWindowChanged += new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged);
        }

        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            bool enabled = InteractionWindow.ActiveWindow != null;
            findNextButton.Enabled = enabled;
            selectAllButton.Enabled = enabled;
        }

        private void FindStructureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            InteractionWindow.ActiveWindowChanged -= new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged);
            // Remembered so ShowForm can put the next dialog at the same place.
            instanceLocation = instance.Location;
        }

        private void searchUpCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling keeps the static option correct only while it and the checkbox stay in
            // step, which the ignore flags ensure during Load.
            if (!ignoreSearchUpChanged)
                searchUp = !searchUp;
        }

        private void matchCaseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreMatchCaseChanged)
                matchCase = !matchCase;
        }

        private void zoomToFitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreZoomToFitChanged)
                zoomToFit = !zoomToFit;
        }

        private void useCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!ignoreUseRegExChanged)
            {
                useRegEx = !useRegEx;
                useComboBox.Enabled = useRegEx;
            }
        }
        
        private void findNextButton_Click(object sender, EventArgs e)
        {
            OnFindNext();
        }

        private void OnFindNext()
        {
            if (textToFind.Add(findWhatComboBox.Text)) // true if item does not already exist
                findWhatComboBox.Items.Add(findWhatComboBox.Text);

            // Redraw is suspended because the search may expand, collapse and scroll nodes.
            customtreeView.BeginUpdate();
            string text = BeginFind(findWhatComboBox.Text);

            TreeNode foundNode = FindNext(text);
            if (foundNode != null)
            {
                foundNode.EnsureVisible();
                customtreeView.SelectedNode = foundNode;
            }

            EndFind();
            customtreeView.EndUpdate();
            if (zoomToFit && foundNode != null)
            {
                findNextButton.Enabled = false;
                selectAllButton.Enabled = false;
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, true, true, true);
                findNextButton.Enabled = true;
                selectAllButton.Enabled = true;
            }
        }

        private string BeginFind(string text)
        {
            lastText = text;
            // Wildcard example: "a*b?" is escaped to "a\*b\?" and becomes "a.*b.". In regular
            // expression mode the text is used as typed, and with use unchecked it is escaped to
            // match literally.
            if (useRegEx)
            {
                if (regExType == RegExType.WildCard)
                    text = Regex.Escape(text).Replace(@"\*", ".*").Replace(@"\?", ".");
            }
            else
                text = Regex.Escape(text);
            parentNode = null;
            parentNodes = customtreeView.Nodes;
            currentNode = selectedNode = customtreeView.SelectedNode;
            // In the active component scope the search is limited to the active part's subtree,
            // unless the active part is the root part.
            if (lookIn == LookIn.ActiveComponents)
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                IPart root = CurrentPartHelper.GetRootPart((IHostWindow)window);
                IPart activePart = CurrentPartHelper.GetCurrentPart((IHostWindow)window);
                if (activePart != root)
                {
                    parentNode = structureView.FindNode(activePart, false, false);
                    parentNodes = parentNode.Nodes;
                    if (currentNode != null)
                    {
                        IPart currentPart = (currentNode.Tag as IEvaluation).GetParentOrSelf<IPart>();
                        // A selected node outside the active component is ignored, and the walk
                        // starts from the component's own node.
                        if (!IsBelowOrActive(currentPart, activePart))
                            currentNode = parentNode;
                    }
                    else 
                        currentNode = parentNode;
                }
            }

            return text;
        }

        private void EndFind()
        {
            selectedNode = null;
            parentNode = null;
            parentNodes = null;
            currentNode = null;
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            if (textToFind.Add(findWhatComboBox.Text)) // true if item does not already exist
                findWhatComboBox.Items.Add(findWhatComboBox.Text);

            customtreeView.BeginUpdate();
            string text = BeginFind(findWhatComboBox.Text);

            var toSelect = new System.Collections.Generic.List<IEvaluation>();
            var first = FindNext(text);
            if (first != null)
            {
                TreeNode find = first;
                do
                {
                    find.EnsureVisible();
                    if (find is EvaluationNodeBase node)
                    {
                        IEvaluation eval = node.GetEvaluationForSelection();
                        if (eval != null)
                            toSelect.Add(eval);
                    }

                    // Making the found node both the start and the node to skip moves the next
                    // FindNext past it. The loop ends when nothing else matches or the walk wraps
                    // back to the first hit.
                    currentNode = selectedNode = find;
                    find = FindNext(text);
                } while (find != null && find != first);
            }

            EndFind();
            customtreeView.EndUpdate();

            if (toSelect.Count > 0)
            {
                // The collected evaluations replace the current selection of the active window.
                InteractionWindow.ActiveWindow.RootContext.Selection = toSelect;
                if (zoomToFit)
                {
                    findNextButton.Enabled = false;
                    selectAllButton.Enabled = false;
                    ZoomExtents.Execute(InteractionWindow.ActiveWindow, true, true, true);
                    findNextButton.Enabled = true;
                    selectAllButton.Enabled = true;
                }
            }
        }

        private void lookInComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreLookInChanged)
            {
                lookIn = (LookIn)lookInComboBox.SelectedIndex;
            }
        }

        private void useComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreRegExTypeChanged)
            {
                regExType = (RegExType)useComboBox.SelectedIndex;
            }
        }
        private void findWhatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreFindWhatComboBoxChanged)
            {
                UpdateFindSelectButtons();
            }
        }
        private void findWhatComboBox_TextChanged(object sender, EventArgs e)
        {
            if (!ignoreFindWhatComboBoxChanged)
            {
                UpdateFindSelectButtons();
            }
        }

        private void findWhatComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return starts a search only when Find Next is enabled, which needs text and an
            // active window.
            if (e.KeyCode == Keys.Return && findNextButton.Enabled)
                OnFindNext();
        }

        private void UpdateFindSelectButtons()
        {
            // Enabled only when there is text and a window is active.
            bool enabled = !string.IsNullOrEmpty(findWhatComboBox.Text) && InteractionWindow.ActiveWindow != null;
            findNextButton.Enabled = enabled;
            selectAllButton.Enabled = enabled;
        }

        /// <summary>
        /// Returns the next node whose whole text matches, in forward or backward tree order within
        /// the scope, wrapping around once. It returns null when nothing but the selected node
        /// matches or when matching throws, for example on an invalid regular expression.
        /// </summary>
        private TreeNode FindNext(string text)
        {
            TreeNode foundNode = null;
            try
            {
                // With no start node the scope is scanned from its first top node, or from its
                // last when searching up.
                if (currentNode == null)
                {
                    TreeNodeCollection nodes = parentNodes;
                    if (searchUp)
                    {
                        for (int i = nodes.Count - 1; i >= 0; i--)
                        {
                            foundNode = FindNextRecursive(text, nodes[i], false, false);
                            if (foundNode != null)
                                break;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            foundNode = FindNextRecursive(text, nodes[i], false, true);
                            if (foundNode != null)
                                break;
                        }
                    }
                }
                else
                {
                    TreeNode node = currentNode;
                    // Forward search tests the start node's own text only when the start is not
                    // the selected node. Backward search does not descend into the start node,
                    // because its children follow it in tree order, except when the start is the
                    // scope node itself.
                    bool doCheckText = currentNode != selectedNode && !searchUp;
                    bool checkChildren = !searchUp || currentNode == parentNode;
                    while (true)
                    {
                        if (checkChildren)
                        {
                            foundNode = FindNextRecursive(text, node, false, doCheckText);
                        }

                        bool movedToSibling = false;
                        // With no match below, the walk moves to the next or previous sibling and
                        // climbs to the parent when there is none. The climb ends at the scope
                        // node, or at null for the whole document, since parentNode is then null
                        // too.
                        if (foundNode == null && currentNode != parentNode)
                        {
                            doCheckText = !searchUp;
                            checkChildren = true;
                            do
                            {
                                TreeNode sibling = searchUp ? node.PrevNode : node.NextNode;
                                if (sibling != null)
                                {
                                    node = sibling;
                                    movedToSibling = true;
                                    break;
                                }
                                if (node == parentNode)
                                    break;
                                node = node.Parent;
                                if (node != null)
                                {
                                    // Going up, a parent comes right after its children in reverse
                                    // order, so its text is tested on the way out. Going forward,
                                    // only the scope node is tested here, since other parents were
                                    // passed before their children.
                                    if (searchUp || node == parentNode)
                                    {
                                        Match match = Regex.Match(node.Text, text, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
                                        // Regex.Match returns the first match, and the length
                                        // check requires it to cover the whole text. "Blo.*"
                                        // accepts "Blocking", but on "MyBlocking" it matches only
                                        // 8 of 10 characters and is rejected.
                                        if (match.Success && match.Length == node.Text.Length)
                                            foundNode = node;
                                    }
                                }
                            }
                            while (foundNode == null && node != parentNode);
                        }
                        // After moving to a sibling, the loop repeats so that the sibling's
                        // subtree is searched; otherwise the forward walk is over.
                        if (!movedToSibling)
                            break;
                    }
                }
                // Wrap-around: the scope is scanned again from its start, and checkCurrent makes
                // that scan stop at currentNode, so only the part before the start is covered.
                if (foundNode == null)
                {
                    TreeNodeCollection nodes = parentNodes;
                    if (searchUp)
                    {
                        for (int i = nodes.Count - 1; i >= 0; i--)
                        {
                            foundNode = FindNextRecursive(text, nodes[i], true, false);
                            if (foundNode != null)
                                break;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < nodes.Count; i++)
                        {
                            foundNode = FindNextRecursive(text, nodes[i], true, true);
                            if (foundNode != null)
                                break;
                        }
                    }
                }
                // Reaching the selected node again means no other node matches.
                if (foundNode == selectedNode)
                    foundNode = null;
            }
            catch (Exception)
            {
                foundNode = null;
            }
            return foundNode;
        }

        /// <summary>
        /// Forward order tests a node before its children, and backward order tests the children
        /// from last to first before the node itself. When checkCurrent is set, reaching
        /// currentNode returns it at once, which ends a wrap-around scan.
        /// </summary>
        private TreeNode FindNextRecursive(string text, TreeNode node, bool checkCurrent, bool checkText)
        {
            if (checkCurrent && node == currentNode)
                return node;
            Match match;
            if (node.Nodes.Count > 0)
            {
                if (checkText)
                {
                    match = Regex.Match(node.Text, text, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
                    if (match.Success && match.Length == node.Text.Length)
                        return node;
                }
                // A node whose first child is an EmptyNode is expanded and collapsed again, so the
                // scan sees the children that expanding produces while the node stays collapsed.
                if (node.Nodes[0] is EmptyNode)
                {
                    node.Expand();
                    node.Collapse();
                }

                TreeNodeCollection nodes = node.Nodes;
                if (searchUp)
                {
                    for (int i = nodes.Count - 1; i >= 0; i--)
                    {
                        TreeNode foundNode = FindNextRecursive(text, nodes[i], true, false);
                        if (foundNode != null)
                            return foundNode;
                    }
                }
                else
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        TreeNode foundNode = FindNextRecursive(text, nodes[i], true, true);
                        if (foundNode != null)
                            return foundNode;
                    }
                }
            }
            // The selected node is never returned as a new match from its own text test.
            if (node != selectedNode)
            {
                match = Regex.Match(node.Text, text, matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
                if (match.Success && match.Length == node.Text.Length)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// True when the active part's instance path is a prefix of the part's path. With an active
        /// path [A,B], the path [A,B,C] gives true, while [A] (shorter) or [A,D] gives false.
        /// </summary>
        private bool IsBelowOrActive(IPart part, IPart currentPart)
        {
            IList<IInstance> currentPath = currentPart.GetPathToMaster();
            int newLength = currentPath.Count;

            IList<IInstance> path = part.GetPathToMaster();
            if (path.Count < newLength)
                return false;

            for (int j = 0; j < newLength; j++)
            {
                if (path[j] != currentPath[j])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form.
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchStructureForm));
            this.findWhatLabel = new System.Windows.Forms.Label();
            this.lookInLabel = new System.Windows.Forms.Label();
            this.findWhatComboBox = new System.Windows.Forms.ComboBox();
            this.lookInComboBox = new System.Windows.Forms.ComboBox();
            this.useComboBox = new System.Windows.Forms.ComboBox();
            this.findOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.useCheckBox = new System.Windows.Forms.CheckBox();
            this.zoomToFitCheckBox = new System.Windows.Forms.CheckBox();
            this.searchUpCheckBox = new System.Windows.Forms.CheckBox();
            this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.findNextButton = new System.Windows.Forms.Button();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.findOptionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // findWhatLabel
            // 
            resources.ApplyResources(this.findWhatLabel, "findWhatLabel");
            this.findWhatLabel.Name = "findWhatLabel";
            // 
            // lookInLabel
            // 
            resources.ApplyResources(this.lookInLabel, "lookInLabel");
            this.lookInLabel.Name = "lookInLabel";
            // 
            // findWhatComboBox
            // 
            this.findWhatComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.findWhatComboBox, "findWhatComboBox");
            this.findWhatComboBox.Name = "findWhatComboBox";
            this.findWhatComboBox.SelectedIndexChanged += new System.EventHandler(this.findWhatComboBox_SelectedIndexChanged);
            this.findWhatComboBox.TextChanged += new System.EventHandler(this.findWhatComboBox_TextChanged);
            this.findWhatComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.findWhatComboBox_KeyDown);
            // 
            // lookInComboBox
            // 
            this.lookInComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lookInComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.lookInComboBox, "lookInComboBox");
            this.lookInComboBox.Name = "lookInComboBox";
            this.lookInComboBox.SelectedIndexChanged += new System.EventHandler(this.lookInComboBox_SelectedIndexChanged);
            // 
            // useComboBox
            // 
            this.useComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.useComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.useComboBox, "useComboBox");
            this.useComboBox.Name = "useComboBox";
            this.useComboBox.SelectedIndexChanged += new System.EventHandler(this.useComboBox_SelectedIndexChanged);
            // 
            // findOptionGroupBox
            // 
            this.findOptionGroupBox.Controls.Add(this.useCheckBox);
            this.findOptionGroupBox.Controls.Add(this.zoomToFitCheckBox);
            this.findOptionGroupBox.Controls.Add(this.searchUpCheckBox);
            this.findOptionGroupBox.Controls.Add(this.matchCaseCheckBox);
            this.findOptionGroupBox.Controls.Add(this.useComboBox);
            resources.ApplyResources(this.findOptionGroupBox, "findOptionGroupBox");
            this.findOptionGroupBox.Name = "findOptionGroupBox";
            this.findOptionGroupBox.TabStop = false;
            // 
            // useCheckBox
            // 
            resources.ApplyResources(this.useCheckBox, "useCheckBox");
            this.useCheckBox.Name = "useCheckBox";
            this.useCheckBox.UseVisualStyleBackColor = true;
            this.useCheckBox.CheckedChanged += new System.EventHandler(this.useCheckBox_CheckedChanged);
            // 
            // zoomToFitCheckBox
            // 
            resources.ApplyResources(this.zoomToFitCheckBox, "zoomToFitCheckBox");
            this.zoomToFitCheckBox.Name = "zoomToFitCheckBox";
            this.zoomToFitCheckBox.UseVisualStyleBackColor = true;
            this.zoomToFitCheckBox.CheckedChanged += new System.EventHandler(this.zoomToFitCheckBox_CheckedChanged);
            // 
            // searchUpCheckBox
            // 
            resources.ApplyResources(this.searchUpCheckBox, "searchUpCheckBox");
            this.searchUpCheckBox.Name = "searchUpCheckBox";
            this.searchUpCheckBox.UseVisualStyleBackColor = true;
            this.searchUpCheckBox.CheckedChanged += new System.EventHandler(this.searchUpCheckBox_CheckedChanged);
            // 
            // matchCaseCheckBox
            // 
            resources.ApplyResources(this.matchCaseCheckBox, "matchCaseCheckBox");
            this.matchCaseCheckBox.Name = "matchCaseCheckBox";
            this.matchCaseCheckBox.UseVisualStyleBackColor = true;
            this.matchCaseCheckBox.CheckedChanged += new System.EventHandler(this.matchCaseCheckBox_CheckedChanged);
            // 
            // findNextButton
            // 
            resources.ApplyResources(this.findNextButton, "findNextButton");
            this.findNextButton.Name = "findNextButton";
            this.findNextButton.UseVisualStyleBackColor = true;
            this.findNextButton.Click += new System.EventHandler(this.findNextButton_Click);
            // 
            // selectAllButton
            // 
            resources.ApplyResources(this.selectAllButton, "selectAllButton");
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // SearchStructureForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.findNextButton);
            this.Controls.Add(this.findOptionGroupBox);
            this.Controls.Add(this.lookInComboBox);
            this.Controls.Add(this.findWhatComboBox);
            this.Controls.Add(this.lookInLabel);
            this.Controls.Add(this.findWhatLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SearchStructureForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FindStructureForm_FormClosed);
            this.Load += new System.EventHandler(this.SearchStructureForm_Load);
            this.findOptionGroupBox.ResumeLayout(false);
            this.findOptionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
