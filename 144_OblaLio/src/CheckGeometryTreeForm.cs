/*
 * Shows geometry check results in a modeless window that is reused across calls, with a list of
 * checked bodies on the left and a tree of their errors and warnings on the right. The static Show
 * entry point creates or reuses the form, restores its last size and position, fills the list and
 * hooks the active interaction window's selection and active-window events. Selecting a list row
 * rebuilds the tree for that body's details. Selecting tree nodes sets the window's selection to
 * the referenced model entities, and hovering highlights them. The buttons run delete, repair,
 * refresh and named-selection commands against the window's root context; delete and repair then
 * disable tree nodes whose entities were deleted, and repair also re-runs the check. Closing
 * stores the bounds in static fields so the next Show reopens the window where it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.AdvTree;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Drawing;


namespace OblaLio
{
    /// <summary>
    /// Check Geometry tool UI.
    /// </summary>
    public class CheckGeometryTreeForm : UIBaseForm
    {
        /// <summary>
        /// The single shared instance. Show replaces it only when it is missing or disposed, and
        /// the static event handlers reach the current window through it.
        /// </summary>
        private static CheckGeometryTreeForm form;
        /// <summary>
        /// Static so they outlive a disposed form and are reapplied by the next Show. location is
        /// null until the first Show centres the form. size stays null until the form has been
        /// closed once.
        /// </summary>
        private static Point? location;
        private static Size? size;

        /// <summary>
        /// Root "Errors" node of the right tree, or null when the last BuildRightNodes found no
        /// errors. The delete and repair passes walk its direct children and skip it when it is
        /// null.
        /// </summary>
        private Node _topErrorNode;
        /// <summary>
        /// Root "Warnings" node, or null when BuildRightNodes left it empty. It is handled the same
        /// way as _topErrorNode.
        /// </summary>
        private Node _topWarningNode;
        private bool showWarnings;



        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Multi-select tree. Whether a node is a DetailNode, DetailIDNode or DetailEntityNode
        /// decides what selection, hover and repair take from it; other nodes, including the two
        /// roots, contribute nothing.
        /// </summary>
        private DevComponents.AdvTree.AdvTree rightTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX closeButton;
        private DevComponents.DotNetBar.ButtonX deleteFaceButton;
        /// <summary>
        /// Exists only when IncubatorOptions.ParasolidBodyShopChecker is on while
        /// InitializeComponent runs. Otherwise it stays null, which is why handlers test it before
        /// use.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX repairEntityButton;
        private DevComponents.DotNetBar.ButtonX refreshButton;
        private DevComponents.DotNetBar.ButtonX namedSelectionButton;
        private System.Windows.Forms.ListView leftListView;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.CheckBox zoomToFitCheckBox;
        /// <summary>
        /// Created under the same option as repairEntityButton. Whether it is non-null also decides
        /// in BuildRightNodes between the grouped layouts and the face-nested layout.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX switchIssueSortingButton;
        /// <summary>
        /// Toggled by switchIssueSorting_Clicked and read only by BuildRightNodes. When true,
        /// details are grouped by message ID; when false, by their first referenced entity.
        /// </summary>
        private bool sortByIssue = true; // false to group results by geometric body

        private NodeConnector nodeConnector3;

        #endregion

        /// <summary>
        /// CheckGeometry form.
        /// </summary>
        public static CheckGeometryTreeForm Form
        {
            // Null before the first Show. After the window has been closed it can refer to a
            // disposed form, which Show checks for.
            get { return form; }
        }

        /// <summary>
        /// Display warnings (not implemented yet).
        /// </summary>
        public bool ShowWarnings
        {
            get { return showWarnings; }
            set { showWarnings = value; }
        }

        /// <summary>
        /// Opens the window or refreshes the one already open with new results. The list is filled
        /// before the form is shown or activated. Handlers are detached before they are attached,
        /// so repeated calls keep one subscription each.
        /// </summary>
        public static void Show(IList<BodyCheckResultBase> results, bool showWarnings = false)
        {
            // A modeless form is disposed when it is closed, so after a Close a fresh instance has
            // to be built.
            if (Form == null || Form.IsDisposed)
            {
                form = new CheckGeometryTreeForm();
            }

            Form.ShowWarnings = showWarnings;

            // Reapplies the size saved by CheckGeometryForm_FormClosing. On the very first Show
            // the designer size is kept.
            if (size != null)
            {
                Form.Size = size.Value;
            }

            IWin32Window topWindow = ApplicationHelper.Instance.TopWindow;
            // The first Show centres the form on the top window. Later calls reuse the saved or
            // earlier location, so a window the user moved stays where it was left.
            location = location ?? FormHelper.CenterFormOnParent(topWindow, Form);
                Form.Location = location.Value;
            // Refills the list and selects its first row. The list's SelectedIndexChanged handler
            // then builds the tree for that body.
            Form.Update(results);
            // A visible form is only brought to the front. A new or hidden form is shown owned by
            // the top window so it stays above it.
            if (Form.Visible)
                Form.Activate();
            else
                Form.Show(topWindow);
            // Stops the previously tracked window from forwarding selection changes before the
            // current window is tracked. Without this, a second Show on the same window would
            // attach the handler twice.
            if (aWindow != null)
            {
                aWindow.SelectionChanged -= Window_SelectionChanged;
            }
            // Removing the handler first keeps exactly one subscription. Removing a handler that
            // is not attached has no effect on a .NET event.
            InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
            // Records the window these results belong to. InteractionWindow_ActiveWindowChanged
            // compares the newly active window against it.
            aWindow = InteractionWindow.ActiveWindow;
            InteractionWindow.ActiveWindow.SelectionChanged += Window_SelectionChanged;
            InteractionWindow.ActiveWindowChanged += new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged); ;
        }

        /// <summary>
        /// Hides the form while a different interaction window is active and shows it again when
        /// the tracked window becomes active, so results stay with the window they were computed
        /// in.
        /// </summary>
        private static void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (aWindow != InteractionWindow.ActiveWindow)
            {
                form.Visible = false;
            }
            else
            {
                form.Visible = true;
            }
        }

        /// <summary>
        /// Window whose selection this form follows. It is static because the static handlers read
        /// it.
        /// </summary>
        private static IInteractionWindow aWindow;


        /// <summary>
        /// Mirrors only an empty design selection into the tree: the tree selection is cleared. A
        /// non-empty selection made elsewhere leaves the tree as it is. Nothing happens when the
        /// active window has no design context.
        /// </summary>
        public void NotifySelectionChange()
        {
            IDesignContext ctxt = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();
            if (ctxt != null && ctxt.Selection.Count == 0)
            {
                rightTree.SelectedNodes.Clear();
            }
        }

        /// <summary>
        /// Static so it can be attached to and detached from aWindow without holding a form
        /// instance. It forwards to whichever instance Form currently returns.
        /// </summary>
        private static void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            CheckGeometryTreeForm.Form.NotifySelectionChange();
        }

        /// <summary>
        /// The column and tree setup has to follow InitializeComponent, because it uses controls
        /// created there. InitializeRightTreeView also reads switchIssueSortingButton, which exists
        /// only after that call.
        /// </summary>
        public CheckGeometryTreeForm()
        {
            InitializeComponent();
            InitializeLeftListView();
            InitializeRightTreeView();
        }

        /// <summary>
        /// Rebuilds the left list with one row per result, in the order given, and selects the
        /// first row so the tree is rebuilt. With an empty results list, the list is left empty and
        /// this call does not rebuild the tree.
        /// </summary>
        private void Update(IList<BodyCheckResultBase> results)
        {
            leftListView.Items.Clear();
            foreach (BodyCheckResultBase result in results)
            {
                // The handlers below read each row's Tag as a BodyCheckResultPS.
                leftListView.Items.Add(new CheckGeometryForm.LeftListViewItem(result));
            }
            if (leftListView.Items.Count > 0)
            {
                leftListView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Both branches zoom the active window to its extents. They differ only in the second
        /// flag, which follows the check box.
        /// </summary>
        void zoomToFitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (zoomToFitCheckBox.Checked)
            {
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
            }
            else
            {
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, false, true);
            }
        }

        /// <summary>
        /// Flips the layout, then re-runs the check on the selected body through
        /// refreshButton_Click. Update then reselects the first row, which rebuilds the tree in the
        /// other layout.
        /// </summary>
        void switchIssueSorting_Clicked(object sender, EventArgs e)
        {
            sortByIssue = !sortByIssue;
            refreshButton_Click(sender, e);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stores the bounds in the static fields before the form is disposed, so Show can restore
        /// them. It also detaches the static handlers so a closed form no longer reacts to the
        /// window.
        /// </summary>
        private void CheckGeometryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            location = this.Location;
            size = this.Size;
            InteractionWindow.ActiveWindow.SelectionChanged -= Window_SelectionChanged;
            InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
        }

        /// <summary>
        /// Deletes what rightTree_SelectionChanged last put into the root selection by running
        /// CutToClipboardCommand. It then disables tree nodes whose entities are gone. Unlike
        /// repair, it does not rebuild the tree.
        /// </summary>
        private void deleteFaceButton_Click(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            //disable all selections and lose all info
            if (rightTree.SelectedNodes.Count == 0)
            {
                window.RootContext.ClearSelection();
                deleteFaceButton.Enabled = false;
                return;
            }

            if (InteractionWindow.ActiveWindow.RootContext.Selection.ToList() == null)
            {
                deleteFaceButton.Enabled = false;
                namedSelectionButton.Enabled = false;
                return;
            }
            // The command acts on the root context's current selection, so what is cut is the set
            // of entities the selected tree nodes resolved to after filtering to the root part.
            CutToClipboardCommand command = new CutToClipboardCommand(InteractionWindow.ActiveWindow.RootContext, false, null);

            // If the command throws, control leaves the method here, and the node-disabling pass
            // below does not run.
            try
            {
                Session.Current.ExecuteCommand(command);
            }
            catch (ArgumentException aex)   //this should not happen, but we are going to add this to dev tools so should catch any potential issues
            {
                throw aex;
            }
            catch(Exception ex) 
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
                throw;
            }

            // Visits only direct children of the root node. A DetailNode or DetailEntityNode is
            // tested on its own entities, and a DetailIDNode on each of its children. A node is
            // disabled as soon as one referenced topology reports IsDeleted, and disabled nodes
            // are later skipped by rightTree_SelectionChanged.
            if (_topErrorNode != null)
            {
                foreach (Node n in _topErrorNode.Nodes)
                {
                    if (n is DetailNode)
                    {
                        DetailNode n1 = n as DetailNode;
                        // One deleted entity is enough to disable the node, so the loop stops at
                        // the first one.
                        foreach (ITopology t in n1.Detail.checkMessage.ModelerEntities)
                        {
                            if (t != null && t.IsDeleted)
                            {
                                n.Enabled = false;
                                break;
                            }
                        }
                    }
                    else if (n is DetailIDNode)
                    {
                        foreach (Node i in n.Nodes)
                        {
                            // BuildRightNodes gives a DetailIDNode only DetailEntityNode children,
                            // so here the child entries are disabled, not the group node.
                            DetailEntityNode ent = i as DetailEntityNode;
                            foreach (ITopology t in ent.Detail.checkMessage.ModelerEntities)
                            {
                                if (t != null && t.IsDeleted)
                                {
                                    ent.Enabled = false;
                                    break;
                                }
                            }
                        }
                    }
                    else if (n is DetailEntityNode)
                    {
                        DetailEntityNode n2 = n as DetailEntityNode;
                        foreach (ITopology t in n2.Detail.checkMessage.ModelerEntities)
                        {
                            if (t != null && t.IsDeleted)
                            {
                                n.Enabled = false;
                                break;
                            }
                        }
                    }
                }
            }
            // Same pass for warnings. It differs only for DetailEntityNode, which is tested below
            // on its first referenced entity alone.
            if (_topWarningNode != null)
            {
                foreach (Node n in _topWarningNode.Nodes)
                {
                    if (n is DetailNode)
                    {
                        DetailNode n1 = n as DetailNode;
                        foreach (ITopology t in n1.Detail.checkMessage.ModelerEntities)
                        {
                            if (t != null && t.IsDeleted)
                            {
                                n.Enabled = false;
                                break;
                            }
                        }
                    }
                    else if (n is DetailIDNode)
                    {
                        foreach (Node i in n.Nodes)
                        {
                            DetailEntityNode ent = i as DetailEntityNode;
                            foreach (ITopology t in ent.Detail.checkMessage.ModelerEntities)
                            {
                                if (t != null && t.IsDeleted)
                                {
                                    ent.Enabled = false;
                                    break;
                                }
                            }
                        }
                    }
                    else if (n is DetailEntityNode)
                    {
                        DetailEntityNode n2 = n as DetailEntityNode;
                        // Only the first referenced entity is tested here, whereas the error pass
                        // above tests every referenced entity.
                        ITopology one = n2.Detail.checkMessage.ModelerEntities.GetFirstMember();
                        if (one != null && one.IsDeleted)
                        {
                            n.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects check messages from the selected tree nodes, runs CheckRepairGeometryCommand on
        /// them, disables nodes whose entities were deleted and then re-runs the check. If no tree
        /// node is selected, every detail of the selected body is repaired instead.
        /// </summary>
        private void repairEntityButton_Click(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;
            // The button, and this handler's wiring, exist only when the repair option was on at
            // construction.
            if (repairEntityButton == null) return;

            //disable all selections and lose all info
            if (rightTree.SelectedNodes.Count == 0 && leftListView.SelectedItems.Count == 0)
            {
                window.RootContext.ClearSelection();
                repairEntityButton.Enabled = false;
                return;
            }
            // A DetailNode contributes its own message. A DetailIDNode contributes all of its
            // children's messages. For a DetailEntityNode, see the comment below.
            NodeCollection toRepair = rightTree.SelectedNodes;
            List<CheckMessage> repairMessages = new FastIndexList<CheckMessage>();
            
            foreach (Node i in toRepair)
            {
                if (i is DetailNode)
                {
                    repairMessages.Add((i as DetailNode).Detail.checkMessage);
                }
                else if (i is DetailIDNode)
                {
                    foreach (Node j in i.Nodes)
                    {
                        repairMessages.Add((j as DetailEntityNode).Detail.checkMessage);
                    }
                }
                else if (i is DetailEntityNode)
                {
                    // A leaf entity node from the issue layout contributes its own message. An
                    // entity node from the entity layout contributes its child DetailNodes'
                    // messages instead, for example three messages for an entity node with three
                    // details.
                    if (i.Nodes.Count == 0)
                    {
                        repairMessages.Add((i as DetailEntityNode).Detail.checkMessage);
                    }
                    foreach (Node j in i.Nodes)
                    {
                        repairMessages.Add((j as DetailNode).Detail.checkMessage);
                    }
                }
            }

            // Reached when only a body row is selected, which the first guard lets through. Every
            // detail of each selected BodyCheckResultPS is repaired.
            if (repairMessages.Count == 0)
            {
                 foreach (ListViewItem item in leftListView.SelectedItems)
                 {
                    if ((item.Tag is BodyCheckResultPS))
                    {
                        BodyCheckResultPS bodyResult = (BodyCheckResultPS)item.Tag;
                        foreach (BodyCheckResultDetail detail in bodyResult.Details)
                        {
                            repairMessages.Add(detail.checkMessage);
                        }
                    }
                }
            }

            // Any failure is rethrown, with an inner ArgumentException unwrapped. The disabling
            // pass below runs only after the repair succeeded.
            CheckRepairGeometryCommand command = new CheckRepairGeometryCommand(InteractionWindow.ActiveWindow.RootContext, repairMessages);
            try
            {
                Session.Current.ExecuteCommand(command);
            }
            catch (ArgumentException aex)   //this should not happen, but we are going to add this to dev tools so should catch any potential issues
            {
                throw aex;
            }
            catch(Exception ex) 
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
                throw;
            }

            // Same disabling pass as after delete, with one difference for DetailIDNode below.
            if (_topErrorNode != null)
            {
                foreach (Node n in _topErrorNode.Nodes)
                {
                    if (n is DetailNode)
                    {
                        DetailNode n1 = n as DetailNode;
                        foreach (ITopology t in n1.Detail.checkMessage.ModelerEntities)
                        {
                            if (t != null && t.IsDeleted)
                            {
                                n.Enabled = false;
                                break;
                            }
                        }
                    }
                    else if (n is DetailEntityNode)
                    {
                        DetailEntityNode n2 = n as DetailEntityNode;
                        ITopology one = n2.Detail.checkMessage.ModelerEntities.GetFirstMember();
                        if (one != null && one.IsDeleted)
                        {
                            n.Enabled = false;
                            break;
                        }
                    }
                    else if (n is DetailIDNode)
                    {
                        foreach (Node i in n.Nodes)
                        {
                            DetailEntityNode ent = i as DetailEntityNode;
                            foreach (ITopology t in ent.Detail.checkMessage.ModelerEntities)
                            {
                                if (t != null && t.IsDeleted)
                                {
                                    // Disables the whole DetailIDNode group when any child's
                                    // entity is deleted, whereas the delete pass disables only the
                                    // affected child.
                                    ent.Parent.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }
            if (_topWarningNode != null)
            {
                foreach (Node n in _topWarningNode.Nodes)
                {
                    if (n is DetailNode)
                    {
                        DetailNode n1 = n as DetailNode;
                        foreach (ITopology t in n1.Detail.checkMessage.ModelerEntities)
                        {
                            if (t != null && t.IsDeleted)
                            {
                                n.Enabled = false;
                                break;
                            }
                        }
                    }
                    else if (n is DetailEntityNode)
                    {
                        DetailEntityNode n2 = n as DetailEntityNode;
                        ITopology one = n2.Detail.checkMessage.ModelerEntities.GetFirstMember();
                        if (one != null && one.IsDeleted)
                        {
                            n.Enabled = false;
                            break;
                        }
                    }
                    else if (n is DetailIDNode)
                    {
                        foreach (Node i in n.Nodes)
                        {
                            DetailEntityNode ent = i as DetailEntityNode;
                            foreach (ITopology t in ent.Detail.checkMessage.ModelerEntities)
                            {
                                if (t != null && t.IsDeleted)
                                {
                                    ent.Parent.Enabled = false;
                                }
                            }
                        }
                    }
                }
            }

            // Re-runs the check on the selected body and refills the list. The tree is then
            // rebuilt from fresh results, which replaces the enabled states set above.
            refreshButton_Click(sender, e);
        }

        /// <summary>
        /// Gathers the bodies of the selected rows, stopping at the first row whose Tag is not a
        /// BodyCheckResultPS, and checks them again at ModelerCheckLevel.ThorPlus. Nothing happens
        /// when there is no active window or no body was gathered.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow == null) return;
            ICollection<INominalBody> bodies = new List<INominalBody>();
            foreach (ListViewItem item in leftListView.SelectedItems)
            {
                if (!(item.Tag is BodyCheckResultPS))
                {
                    break;
                }
                BodyCheckResultPS result = (BodyCheckResultPS)item.Tag;
                INominalBody nBody = result.Body;
                bodies.Add(nBody);
            }
            if (bodies.Count > 0)
            {
                IList<BodyCheckResultBase> results;
                // A true result is reported as the no-errors status message. The returned results
                // feed Update either way, so a clean body shows an empty tree.
                if (CheckGeometryHelper.CheckGeometry(bodies, ModelerCheckLevel.ThorPlus, true, out results))
                {
                    Session.Current.StatusQueue.ReportStatus(Properties.Resources.CheckGeometryNoErrorsMessage, StatusMessageType.Information);
                }
                Update(results);
            }
        }

        /// <summary>
        /// Turns the window's current selection into a named selection group. A tree selection
        /// alone is not enough: the root selection must also be non-empty.
        /// </summary>
        private void namedSelectionButton_Click(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            if (rightTree.SelectedNodes.Count == 0)
            {
                window.RootContext.ClearSelection();
                return;
            }
            //when we have a proper selection, we can add it to a named selection group
            ICollection<IEvaluation> selection = window.RootContext.Selection;
            // The root selection can be empty even with tree nodes selected, because
            // rightTree_SelectionChanged drops disabled nodes and objects outside the root part.
            if (selection == null || selection.Count == 0) return;

            IDesignContext currentContext = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>();

            // Both branches build the same command. Its third argument is false under the legacy
            // behaviour and true otherwise.
            if (currentContext != null)
            {
                // Bug #14764 fix occured between 13.1 and 13.2 -- let's keep legacy behavior
                if (LegacyBehavior.IsCurrent(1.328))
                {
                    CreateNamedSelectionGroupCommand command = new CreateNamedSelectionGroupCommand(window, currentContext, false, false);
                    Session.Current.ExecuteCommand(command);
                }
                else
                {
                    CreateNamedSelectionGroupCommand command = new CreateNamedSelectionGroupCommand(window, currentContext, true, false);
                    Session.Current.ExecuteCommand(command);
                }
            }
        }

        /// <summary>
        /// Builds a list view column with the given caption and pixel width.
        /// </summary>
        private static System.Windows.Forms.ColumnHeader CreateColumn(string text, int width)
        {
            return new System.Windows.Forms.ColumnHeader { Text = text, Width = width };
        }

        /// <summary>
        /// Adds three columns: body, error count and warning count, at 205, 50 and 50 pixels.
        /// </summary>
        private void InitializeLeftListView()
        {
            leftListView.Columns.Add(CreateColumn(Properties.Resources.CheckDialogColumnLabelBody, 205));
            leftListView.Columns.Add(CreateColumn(Properties.Resources.CheckDialogColumnLabelErrors, 50));
            leftListView.Columns.Add(CreateColumn(Properties.Resources.CheckDialogColumnLabelWarnings, 50));
        }

        /// <summary>
        /// Starts in the issue layout with the toggle unchecked, whenever the toggle exists. The
        /// single column takes the tree's full width. The hover style and MouseHover handler give
        /// feedback for RightTree_MouseHover.
        /// </summary>
        private void InitializeRightTreeView()
        {
            if (switchIssueSortingButton != null)
            {
                sortByIssue = true;
                switchIssueSortingButton.Checked = false;
            }
            DevComponents.AdvTree.ColumnHeader errorWarningColumn = new DevComponents.AdvTree.ColumnHeader(Properties.Resources.CheckDialogColumnLabelErrorsAndOrWarnings);
            errorWarningColumn.Width.Relative = 100;
            rightTree.Columns.Add(errorWarningColumn);
            rightTree.NodeStyleMouseOver = new DevComponents.DotNetBar.ElementStyle();
            rightTree.NodeStyleMouseOver.BackColor = MinimalColors.TreeNodeHotBg;
            rightTree.NodeStyleMouseOver.TextColor =  MinimalColors.TreeNodeText;
            rightTree.MouseHover += new EventHandler(RightTree_MouseHover);

        }

        /// <summary>
        /// Highlights in the active context the objects the hovered node refers to. A DetailIDNode
        /// highlights the union of its children's objects. With no node, or any other node under
        /// the mouse, the highlight is left unchanged.
        /// </summary>
        void RightTree_MouseHover(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow != null)
            {
                Node hovered = rightTree.MouseOverNode;
                if (hovered is DetailNode)
                {
                    InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = (hovered as DetailNode).Detail.GetReferencedObjects();
                }
                else if (hovered is DetailIDNode)
                {
                    List<IEvaluation> groupObjects = new List<IEvaluation>();
                    foreach (Node child in hovered.Nodes)
                    {
                            groupObjects.AddRange((child as DetailEntityNode).Detail.GetReferencedObjects());
                    }
                    InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = CollectionHelper.Create<IEvaluation>(groupObjects);
                }
                else if (hovered is DetailEntityNode)
                {
                        InteractionWindow.ActiveWindow.RootContext.ActiveContext.Highlight = CollectionHelper.Create<IEvaluation>((hovered as DetailEntityNode).Detail.GetReferencedObjects());
                }
            }
        }


        /// <summary>
        /// Rebuilds the right tree for one body result under two roots, "Errors" and "Warnings".
        /// With the toggle present, details are grouped by message ID or by first referenced
        /// entity. Without it, face-level messages sit at the top and the rest nest under a face
        /// node when one shares a face. Roots left empty are removed, and their fields are set to
        /// null.
        /// </summary>
        private void BuildRightNodes(BodyCheckResultBase result)
        {
            // Maps each face to the first Face-level node that referenced it. Only the layout
            // without the toggle uses it, and a later message on the same face does not replace
            // the entry.
            IDictionary<INominalFace, DetailNode> faceMap = new Dictionary<INominalFace, DetailNode>();

            rightTree.BeginUpdate();
            // The old nodes are disposed as well as removed. Because the list is single-select,
            // the tree always shows one body.
            rightTree.ClearAndDisposeAllNodes();

            _topErrorNode = new Node(Properties.Resources.CheckDialogColumnLabelErrors);
            rightTree.Nodes.Add(_topErrorNode);

            _topWarningNode = new Node(Properties.Resources.CheckDialogColumnLabelWarnings);
            rightTree.Nodes.Add(_topWarningNode);

            if (switchIssueSortingButton != null)
            {
                Dictionary<CheckMessageID, List<BodyCheckResultDetail>> idBuckets = new Dictionary<CheckMessageID, List<BodyCheckResultDetail>>();

                //bin all messages by their ID
                foreach (BodyCheckResultDetail detail in result.Details)
                {
                    // Details are binned by MessageID, so five details with two IDs, three A and
                    // two B, give two buckets and two group nodes.
                    CheckMessageID id = detail.checkMessage.MessageID;
                    if (!idBuckets.ContainsKey(id))
                    {
                        idBuckets[id] = new List<BodyCheckResultDetail>();
                    }
                    idBuckets[id].Add(detail);
                }
                
                if (sortByIssue)
                {
                    //Build the UI tree using the bins
                    foreach (KeyValuePair<CheckMessageID, List<BodyCheckResultDetail>> idBucket in idBuckets)
                    {
                        // The whole bucket goes under Errors or Warnings according to the Type of
                        // its first detail.
                        BodyCheckResultDetail detail = idBucket.Value.GetFirstMember();
                        DetailIDNode dIDNode = new DetailIDNode(detail);
                        if (detail.Type == CheckMessageType.Error)
                        {
                            _topErrorNode.Nodes.Add(dIDNode);
                        }
                        else
                        {
                            _topWarningNode.Nodes.Add(dIDNode);
                        }
                        if (sortByIssue)
                        {
                            foreach (BodyCheckResultDetail bodyDetail in idBucket.Value)
                            {
                                DetailEntityNode dENode = new DetailEntityNode(bodyDetail, false);
                                dIDNode.Nodes.Add(dENode);
                            }
                            dIDNode.Nodes.Sort();
                        }
                    }
                }
                else
                {
                    // Errors and non-errors are binned separately by MessageType. Every type other
                    // than Error, including Caution, ends up under Warnings.
                    Dictionary<IEvaluation, List<BodyCheckResultDetail>> errorEntityBuckets = new Dictionary<IEvaluation, List<BodyCheckResultDetail>>();
                    Dictionary<IEvaluation, List<BodyCheckResultDetail>> warningEntityBuckets = new Dictionary<IEvaluation, List<BodyCheckResultDetail>>();

                    foreach (BodyCheckResultDetail detail in result.Details)
                    {
                        // The key is the first referenced object. Two errors on face F and one on
                        // edge E give two entity nodes, with two details under F.
                        IEvaluation firstEntity = detail.GetReferencedObjects().GetFirstMember();
                        if (detail.checkMessage.MessageType == CheckMessageType.Error)
                        {
                            if (!errorEntityBuckets.ContainsKey(firstEntity))
                            {
                                errorEntityBuckets[firstEntity] = new List<BodyCheckResultDetail>();
                            }
                            errorEntityBuckets[firstEntity].Add(detail);
                        }
                        else
                        {   
                            if (!warningEntityBuckets.ContainsKey(firstEntity))
                            {
                                warningEntityBuckets[firstEntity] = new List<BodyCheckResultDetail>();
                            }
                            warningEntityBuckets[firstEntity].Add(detail);
                        }
                    }

                    //Build the UI tree using the bins
                    foreach (KeyValuePair<IEvaluation, List<BodyCheckResultDetail>> entityDetail in errorEntityBuckets)
                    {
                        // Built from the bucket's first detail, so its caption is the name of the
                        // bucket's key entity. It starts expanded.
                        DetailEntityNode dENode = new DetailEntityNode(entityDetail.Value.GetFirstMember(), true);
                        _topErrorNode.Nodes.Add(dENode);
                        foreach (BodyCheckResultDetail bodyDetail in entityDetail.Value)
                        {
                            DetailNode dNode = new DetailNode(bodyDetail);
                            dENode.Nodes.Add(dNode);
                        }
                        dENode.Nodes.Sort();
                    }

                    //Build the UI tree using the bins
                    foreach (KeyValuePair<IEvaluation, List<BodyCheckResultDetail>> entityDetail in warningEntityBuckets)
                    {
                        DetailEntityNode dENode = new DetailEntityNode(entityDetail.Value.GetFirstMember(), true);
                        _topWarningNode.Nodes.Add(dENode);
                        foreach (BodyCheckResultDetail bodyDetail in entityDetail.Value)
                        {
                            DetailNode dNode = new DetailNode(bodyDetail);
                            dENode.Nodes.Add(dNode);
                        }
                        dENode.Nodes.Sort();
                    }
                }
            }
            else
            {
                //insert face messages
                foreach (BodyCheckResultDetail detail in result.Details)
                {
                    // First pass: only Face and Some level messages become top-level nodes.
                    // Face-level ones are also registered under every face they reference.
                    if (detail.checkMessage.MessageTopoLevel == CheckTopoLevel.Face || detail.checkMessage.MessageTopoLevel == CheckTopoLevel.Some)
                    {
                        DetailNode dNode = new DetailNode(detail);
                        if (detail.checkMessage.MessageTopoLevel == CheckTopoLevel.Face)
                        {
                            foreach (IEvaluation obj in (detail.GetReferencedObjects()))
                            {
                                if (obj is INominalFace && !faceMap.ContainsKey(obj as INominalFace))
                                {
                                    faceMap.Add(obj as INominalFace, dNode);
                                }
                            }
                        }
                        // Only Error, Caution and Warning types are placed. A detail of any other
                        // type gets no node.
                        if (detail.checkMessage.MessageType == CheckMessageType.Error)
                        {
                            _topErrorNode.Nodes.Add(dNode);
                        }
                        else if (detail.checkMessage.MessageType == CheckMessageType.Caution || detail.checkMessage.MessageType == CheckMessageType.Warning)
                        {
                            _topWarningNode.Nodes.Add(dNode);
                        }
                    }
                }
                //insert other messages
                foreach (BodyCheckResultDetail detail in result.Details)
                {
                    // Second pass: the remaining messages are placed after every face node exists,
                    // so the order of the details does not matter for nesting.
                    if (detail.checkMessage.MessageTopoLevel != CheckTopoLevel.Face && detail.checkMessage.MessageTopoLevel != CheckTopoLevel.Some)
                    {
                        DetailNode dNode = new DetailNode(detail);
                        ICollection<IEvaluation> referencedEnts = detail.GetReferencedObjects();
                        bool added = false;
                        // The message is attached under the first referenced face that has a
                        // face-level node. An edge message referencing F1 with no face message and
                        // F2 with one goes under F2's node.
                        foreach (IEvaluation o in referencedEnts)
                        {
                            if (o is INominalFace)
                            {
                                DetailNode faceNode = null;
                                faceMap.TryGetValue(o as INominalFace, out faceNode);
                                if (faceNode != null)
                                {
                                    faceNode.Nodes.Add(dNode);
                                    added = true;
                                    break;
                                }
                            }
                        }
                        // A message with no matching face node falls back to the top level by
                        // type, like the first pass.
                        if (!added)
                        {
                            if (detail.checkMessage.MessageType == CheckMessageType.Error)
                            {
                                _topErrorNode.Nodes.Add(dNode);
                            }
                            else if (detail.checkMessage.MessageType == CheckMessageType.Caution || detail.checkMessage.MessageType == CheckMessageType.Warning)
                            {
                                _topWarningNode.Nodes.Add(dNode);
                            }
                        }
                    }
                }
            }

            // Errors open by default. Warnings are expanded only when there are no errors.
            _topErrorNode.Expand();
           
            // Removing empty roots and setting their fields to null lets the delete and repair
            // passes skip them.
            if (_topWarningNode.Nodes.Count == 0)
            {
                rightTree.Nodes.Remove(_topWarningNode);
                _topWarningNode = null;
            }

            if (_topErrorNode.Nodes.Count == 0)
            {
                rightTree.Nodes.Remove(_topErrorNode);
                _topErrorNode = null;

                if (_topWarningNode != null && _topWarningNode.Nodes.Count > 0)
                {
                    _topWarningNode.Expand();
                }
            }
            
            rightTree.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the tree from the selected row and selects its first root node. Only
        /// BodyCheckResultPS rows are shown.
        /// </summary>
        void leftListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Needed for the case with no selected row, when BuildRightNodes is not called and the
            // tree must end up empty.
            rightTree.Nodes.Clear();
            
            //get set of multiple nodes
            foreach (ListViewItem item in leftListView.SelectedItems)
            {
                BodyCheckResultPS result = (item.Tag as BodyCheckResultPS);
                if (result == null)
                {
                    break;   //not a POD
                }
                BuildRightNodes(result);
                
            }
            if (rightTree.Nodes.Count > 0)
            {
                // Selects Errors when present, otherwise Warnings. Root nodes are plain Node
                // objects, so they add no entities to the window's selection.
                rightTree.SelectedNode = rightTree.Nodes[0];
            }
        }

        /// <summary>
        /// Mirrors the tree selection into the window's root selection and sets the buttons to
        /// match. An empty tree selection clears the root selection and disables delete, repair and
        /// named selection.
        /// </summary>
        void rightTree_SelectionChanged(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return;

            if (rightTree.SelectedNodes.Count == 0)
            {
                window.RootContext.ClearSelection();
                deleteFaceButton.Enabled = false;
                if (repairEntityButton != null)
                {
                    repairEntityButton.Enabled = false;
                }
                namedSelectionButton.Enabled = false;
                return;
            }
            deleteFaceButton.Enabled = true;
            if (repairEntityButton != null)
            {
                repairEntityButton.Enabled = true;
            }
            namedSelectionButton.Enabled = true;
            List<IEvaluation> newSelection = new List<IEvaluation>();
            foreach (Node node in rightTree.SelectedNodes)
            {
                // Nodes disabled after a delete or repair contribute nothing, so removed entities
                // are not selected again.
                if (!node.Enabled) continue;
                if (node is DetailNode)
                {
                    DetailNode details = (node as DetailNode);
                    newSelection.AddRange(details.Detail.GetReferencedObjects());
                }
                else if (node is DetailIDNode)
                {
                    foreach (Node child in node.Nodes)
                    {
                        DetailEntityNode details = (child as DetailEntityNode);
                        newSelection.AddRange(details.Detail.GetReferencedObjects());
                    }
                }
                else if (node is DetailEntityNode)
                {
                    newSelection.AddRange((node as DetailEntityNode).Detail.GetReferencedObjects());
                }
            }

            IDesignContext currentContext = window.GetActiveContext<IDesignContext>();
            if (currentContext != null)
            {
                // Keeps only objects for which Part.IsInModelSpaceOfPartOrNoneAtAll holds against
                // the context's root part. Nothing is selected when the window has no design
                // context.
                IPart rootPart = currentContext.RootPart;
                List<IEvaluation> inRootPart =
                    new List<IEvaluation>(newSelection.Filter(
                        obj => Part.IsInModelSpaceOfPartOrNoneAtAll(obj, rootPart)));
                
                window.RootContext.Selection = inRootPart;
                // A whole body anywhere in the selection disables delete and repair until the
                // selection changes. Named selection stays enabled.
                foreach(IEvaluation nodeObj in window.RootContext.Selection)
                {
                    if (nodeObj is INominalBody)
                    {
                        deleteFaceButton.Enabled = false;
                        if (repairEntityButton != null)
                        {
                            repairEntityButton.Enabled = false;
                        }
                    }
                }

                // Zooms only when the check box is on and something is still selected after
                // filtering.
                if (inRootPart.Count > 0 && zoomToFitCheckBox.Checked)
                {
                        ZoomToFitHelper(inRootPart.ToList<IEvaluation>());
                }
            }
        }

        /// <summary>
        /// Repeats the check-box and count checks, then zooms the active window to its extents with
        /// the same flags as a checked box.
        /// </summary>
        private void ZoomToFitHelper(IList<IEvaluation> currentSelection)
        {
            if (zoomToFitCheckBox.Checked && currentSelection.Count > 0)
            {
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
            }
        }

        private void CheckGeometryForm_SizeChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, if present, only when called from Dispose rather
            // than from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form stuff
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rightTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.leftListView = new System.Windows.Forms.ListView();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.closeButton = new DevComponents.DotNetBar.ButtonX();
            this.deleteFaceButton = new DevComponents.DotNetBar.ButtonX();
            if (IncubatorOptions.ParasolidBodyShopChecker)
            {
                this.repairEntityButton = new DevComponents.DotNetBar.ButtonX();
                this.switchIssueSortingButton = new DevComponents.DotNetBar.ButtonX();
            }
            this.refreshButton = new DevComponents.DotNetBar.ButtonX();
            this.namedSelectionButton = new DevComponents.DotNetBar.ButtonX();
            this.zoomToFitCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.rightTree)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rightTree
            // 
            this.rightTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.rightTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rightTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.rightTree.BackgroundStyle.Class = "TreeBorderKey";
            this.rightTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rightTree.DragDropEnabled = false;
            this.rightTree.DragDropNodeCopyEnabled = false;
            this.rightTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.rightTree.Location = new System.Drawing.Point(320, 3);
            this.rightTree.Margin = new Padding(6, 3, 3, 3);
            this.rightTree.MultiSelect = true;
            this.rightTree.Name = "rightTree";
            this.rightTree.NodesConnector = this.nodeConnector2;
            this.rightTree.NodeStyle = this.elementStyle2;
            this.rightTree.PathSeparator = ";";
            this.rightTree.Size = new System.Drawing.Size(306, 343);
            this.rightTree.Styles.Add(this.elementStyle2);
            this.rightTree.TabIndex = 0;
            this.rightTree.Text = "rightTree";
            this.rightTree.SelectionChanged += new System.EventHandler(this.rightTree_SelectionChanged);
            
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;


            //
            //tableLayout1
            //
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.leftListView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rightTree, 1, 0);
            this.tableLayoutPanel1.Location = new Point(10, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 349F));
            this.tableLayoutPanel1.Size = new Size(629, 349);
            this.tableLayoutPanel1.TabIndex = 6;

            // 
            // leftListView
            // 
            this.leftListView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.leftListView.AllowDrop = true;
            this.leftListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.leftListView.BackColor = System.Drawing.SystemColors.Window;
            this.leftListView.FullRowSelect = true;
            this.leftListView.HideSelection = false;
            this.leftListView.Location = new System.Drawing.Point(3, 3);
            this.leftListView.MultiSelect = false;
            this.leftListView.Name = "leftListView";
            this.leftListView.Size = new System.Drawing.Size(306, 343);
            this.leftListView.TabIndex = 0;
            this.leftListView.UseCompatibleStateImageBehavior = false;
            this.leftListView.View = View.Details;
            this.leftListView.ColumnClick += new ColumnClickEventHandler(leftListView_ColumnClick);
            this.leftListView.SelectedIndexChanged += new System.EventHandler(this.leftListView_SelectedIndexChanged);

            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // closeButton
            // 
            int buttonWidth = 95;
            int buttonHeight = 23;
            int buttonBankTop = 385; //how far down the buttons appear
            int xBase = 550;
            int tabStop = 7;
            this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(xBase, buttonBankTop);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.closeButton.TabIndex = tabStop++;
            this.closeButton.Text = Properties.Resources.CheckDialogClose;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            if (switchIssueSortingButton != null)
            {
                this.switchIssueSortingButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                this.switchIssueSortingButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
                this.switchIssueSortingButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                this.switchIssueSortingButton.Location = new System.Drawing.Point(xBase, buttonBankTop - (int)(buttonHeight * 1.25f));
                this.switchIssueSortingButton.Name = "switchIssueSortingButton";
                this.switchIssueSortingButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                this.switchIssueSortingButton.TabIndex = tabStop++;
                this.switchIssueSortingButton.Text = "Toggle Sorting";
                this.switchIssueSortingButton.Click += new System.EventHandler(this.switchIssueSorting_Clicked);
            }
            xBase = xBase - buttonWidth - 25;
            // 
            // deleteFaceButton
            // 
            this.deleteFaceButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.deleteFaceButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.deleteFaceButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.deleteFaceButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.deleteFaceButton.Name = "deleteFaceButton";
            this.deleteFaceButton.Location = new System.Drawing.Point(xBase, buttonBankTop);
            this.deleteFaceButton.Enabled = false;
            this.deleteFaceButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.deleteFaceButton.TabIndex = tabStop++;
            this.deleteFaceButton.Text = Properties.Resources.CheckDialogDeleteFace;
            this.deleteFaceButton.Click += new System.EventHandler(this.deleteFaceButton_Click);

            // 
            // repairEntityButton
            // 
            if (IncubatorOptions.ParasolidBodyShopChecker)
            {
                xBase = xBase - buttonWidth - 25;
                this.repairEntityButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                this.repairEntityButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
                this.repairEntityButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                this.repairEntityButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.repairEntityButton.Name = "repairEntityButton";
                this.repairEntityButton.Location = new System.Drawing.Point(xBase, buttonBankTop);
                this.repairEntityButton.Enabled = false;
                this.repairEntityButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                this.repairEntityButton.TabIndex = tabStop++;
                this.repairEntityButton.Text = Properties.Resources.CheckDialogRepairFault;
                this.repairEntityButton.Click += new System.EventHandler(this.repairEntityButton_Click);
            }
            xBase = xBase - buttonWidth - 25;
            // 
            // namedSelectionButton
            // 
            this.namedSelectionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.namedSelectionButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.namedSelectionButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.namedSelectionButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.namedSelectionButton.Name = "namedSelectionButton";
            this.namedSelectionButton.Location = new System.Drawing.Point(xBase, buttonBankTop);
            this.namedSelectionButton.Enabled = true;
            this.namedSelectionButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.namedSelectionButton.TabIndex = tabStop++;
            this.namedSelectionButton.Text = Properties.Resources.CheckDialogNamedSelection;
            this.namedSelectionButton.Click += new System.EventHandler(this.namedSelectionButton_Click);
            xBase = xBase - buttonWidth - 25;
            // 
            // refreshButton
            // 
            this.refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.refreshButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.refreshButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.refreshButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Location = new System.Drawing.Point(xBase, buttonBankTop);
            this.refreshButton.Enabled = true;
            this.refreshButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            this.refreshButton.TabIndex = tabStop++;
            this.refreshButton.Text = Properties.Resources.CheckDialogRefresh;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            

            // 
            // zoomToFitCheckBox
            // 
            this.zoomToFitCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.zoomToFitCheckBox.AutoSize = true;
            this.zoomToFitCheckBox.Location = new System.Drawing.Point(13, 367);
            this.zoomToFitCheckBox.Name = "zoomToFitCheckBox";
            this.zoomToFitCheckBox.Size = new System.Drawing.Size(121, 17);
            this.zoomToFitCheckBox.TabIndex = tabStop++;
            this.zoomToFitCheckBox.Text = Properties.Resources.CheckDialogZoomToSelection;
            this.zoomToFitCheckBox.UseVisualStyleBackColor = true;
            this.zoomToFitCheckBox.CheckedChanged += new System.EventHandler(this.zoomToFitCheckBox_CheckedChanged);
            // 
            // CheckGeometryForm
            // 
            this.AcceptButton = this.closeButton; //default return action
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 420);
            


            this.ControlBox = false;
            this.Controls.Add(zoomToFitCheckBox);
            if (switchIssueSortingButton != null)
            {
                this.Controls.Add(switchIssueSortingButton);
            }
            this.Controls.Add(closeButton);
            this.Controls.Add(deleteFaceButton);
            if (repairEntityButton != null)
            {
                this.Controls.Add(repairEntityButton);
            }
            this.Controls.Add(refreshButton);
            this.Controls.Add(namedSelectionButton);
            this.Controls.Add(tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "CheckGeometryTreeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = Properties.Resources.CheckDialogCheckGeometry;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckGeometryForm_FormClosing);
            this.SizeChanged += new System.EventHandler(this.CheckGeometryForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.rightTree)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void leftListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            
        }


        /// <summary>
        /// Orders by error count, descending, then by body name. Any object that is not a BodyNode
        /// compares as smaller, so BodyNodes sort after it.
        /// </summary>
        class BodyNode : Node, IComparable
        {
            #region IComparable Members
            int IComparable.CompareTo(object obj)
            {
                BodyNode node = obj as BodyNode;
                if (node == null)
                {
                    return 1;
                }
                if (node.Result.ErrorCount != Result.ErrorCount)
                {
                    // The difference gives the order. With five errors here and two in the other
                    // node it yields 2 − 5 = −3, so this node sorts first.
                    return node.Result.ErrorCount - Result.ErrorCount;
                }
                string name = CaptionHelper.GetName(Result.Body, true);
                string oName = CaptionHelper.GetName(node.Result.Body, true);
                // Equal error counts fall back to the culture-sensitive comparison of
                // string.CompareTo.
                return name.CompareTo(oName);
            }
            #endregion

            BodyCheckResult result;
            public BodyCheckResult Result
            {
                get { return result; }
            }
        }

        /// <summary>
        /// Tree node for a single check detail. Its caption is the detail's DisplayText, and
        /// selection, hover and repair read the detail back through Detail.
        /// </summary>
        class DetailNode : Node
        {
            public DetailNode(BodyCheckResultDetail detail)
                : base(detail.DisplayText)
            {
                this.detail = detail;
            }

            BodyCheckResultDetail detail;
            public BodyCheckResultDetail Detail
            {
                get { return detail; }
            }
        }

        class DetailIDNode : Node
        {
            /// <summary>
            /// Heads the details of one message ID; its text is that message's text.
            /// </summary>
            public DetailIDNode(BodyCheckResultDetail detail)
                : base(detail.DisplayText)
            {
                // Only the ID is stored. The group's details are reached through its
                // DetailEntityNode children, as selection, hover and repair do.
                this.detail = detail.checkMessage.MessageID;
            }

            CheckMessageID detail;
            public CheckMessageID MessageID
            {
                get { return detail; }
            }
        }

        class DetailEntityNode : Node
        {
            /// <summary>
            /// Shows the entity the detail refers to. expanded opens the node on its details.
            /// </summary>
            public DetailEntityNode(BodyCheckResultDetail detail, bool expanded)
            {
                this.detail = detail;
                IEvaluation entity = Entity;
                // Uses the entity's name as the caption. When the detail references no object, it
                // falls back to the detail's DisplayText.
                Text = entity != null ? CaptionHelper.GetName(entity, true) : detail.DisplayText;
                Expanded = expanded;
            }

            BodyCheckResultDetail detail;
            public BodyCheckResultDetail Detail
            {
                get { return detail; }
            }
            /// <summary>
            /// Recomputed from the detail on every access and not cached.
            /// </summary>
            public IEvaluation Entity
            {
                get { return detail.GetReferencedObjects().GetFirstMember(); }
            }
        }

    }


}
