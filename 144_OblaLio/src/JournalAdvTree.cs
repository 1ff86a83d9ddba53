using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// A tree whose user actions (selecting nodes with the mouse, hovering a node, clicking a link
    /// in a node's text, renaming a node in place) are written to the journal as steps of the
    /// control named in <see cref="Initialize"/>, and reach listeners through the Journal events,
    /// both when the user acts and when a journal replays the step. Nodes are named in the steps by
    /// their index path from the top.
    /// </summary>
    public class JournalAdvTree : AdvTree
    {
        private string typeName;
        private Node clickedNode;
        private bool selectionPending;
        private TextBox editBox;
        private Node editNode;

        /// <summary>
        /// With Ctrl and Shift held, a click adds the range from the last selected node to the
        /// clicked one to the selection, so several ranges can be selected at once.
        /// </summary>
        protected bool allowMultiRangeSelect;

        /// <summary>
        /// While set, the tree's actions are not written to the journal.
        /// </summary>
        public Flag DisableWriteToJournal = false;

        public JournalAdvTree()
        {
            NodeClick += JournalAdvTree_NodeClick;
            NodeMouseHover += JournalAdvTree_NodeMouseHover;
        }

        /// <summary>
        /// Set while the program closes: the trees then write no steps and raise no journal events.
        /// </summary>
        public static bool IsClosed { get; set; }

        /// <summary>
        /// Raised after the user changed the selection with the mouse, or a journal replayed it.
        /// </summary>
        public event MouseEventHandler JournalSelect;

        public event EventHandler<JournalAdvTreeEventArgs> JournalMouseHover;

        /// <summary>
        /// Raised when a link in a node was given a value. Without a listener the value is set on the
        /// node itself (an <see cref="IHyperlinkNode"/>).
        /// </summary>
        public event EventHandler<JournalAdvTreeHyperlinkClickEventArgs> JournalHyperlinkClick;

        /// <summary>
        /// Names the control in the journal steps it writes.
        /// </summary>
        public void Initialize(string name)
        {
            typeName = name;
        }

        /// <summary>
        /// Starts editing the node's text in place, whatever the node allows for mouse or keyboard.
        /// </summary>
        public void ForceEditNode(Node node)
        {
            BeginEdit(node);
        }

        /// <summary>
        /// Takes every node off the tree.
        /// </summary>
        public void Clear()
        {
            EndEdit(false);
            clickedNode = null;
            selectionPending = false;
            SelectedNodes.Clear();
            Nodes.Clear();
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            var previousSelection = new List<Node>();
            foreach (Node node in SelectedNodes)
                previousSelection.Add(node);
            Node anchor = previousSelection.Count > 0 ? previousSelection[previousSelection.Count - 1] : null;

            clickedNode = null;
            base.OnMouseDown(e);
            if (clickedNode == null)
                return;

            if (allowMultiRangeSelect && MultiSelect && anchor != null
                && (ModifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift))
            {
                SelectedNodes.Clear();
                foreach (Node node in previousSelection)
                    SelectedNodes.Add(node);
                foreach (Node node in GetRange(anchor, clickedNode))
                {
                    if (!SelectedNodes.Contains(node))
                        SelectedNodes.Add(node);
                }
                Invalidate();
            }
            // The step is written on mouse up, after subclasses have finished changing the
            // selection in their own OnMouseDown.
            selectionPending = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!selectionPending)
                return;
            selectionPending = false;
            if (IsClosed)
                return;

            var paths = new List<string>();
            foreach (Node node in SelectedNodes)
                paths.Add(GetIndexPath(node));
            OnJournalStepSelect(paths.ToArray());
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Node node = SelectedNode;
            var editable = node as IEditableNode;
            if (editable != null && editable.AllowEdit(eTreeAction.Mouse))
                BeginEdit(node);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode != Keys.F2)
                return;
            Node node = SelectedNode;
            var editable = node as IEditableNode;
            if (editable != null && editable.AllowEdit(eTreeAction.Keyboard))
            {
                BeginEdit(node);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A link clicked in a node's text: the node asks the user for the link's value, and the
        /// value is journaled and set.
        /// </summary>
        protected override void OnMarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            base.OnMarkupLinkClick(sender, e);
            if (IsClosed)
                return;

            Cell cell = sender as Cell;
            Node node = cell != null ? cell.Parent : sender as Node;
            var hyperlinkNode = node as IHyperlinkNode;
            string value;
            if (hyperlinkNode == null || !hyperlinkNode.TryGetInputValue(e.HRef, out value))
                return;

            OnJournalStepHyperlinkClick(GetIndexPath(node), e.HRef, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                NodeClick -= JournalAdvTree_NodeClick;
                NodeMouseHover -= JournalAdvTree_NodeMouseHover;
                if (editBox != null)
                {
                    editBox.Dispose();
                    editBox = null;
                }
                editNode = null;
                clickedNode = null;
            }
            base.Dispose(disposing);
        }

        [JournalMethod("Select")]
        protected void OnJournalStepSelect(string[] nodePaths)
        {
            try
            {
                WriteJournalStep("Select", nodePaths);

                var nodes = new List<Node>();
                foreach (string path in nodePaths)
                {
                    Node node = FindNodeByIndexPath(path);
                    if (node != null)
                        nodes.Add(node);
                }
                // A replayed step sets the recorded selection; a live one finds it already set.
                if (!SameNodes(nodes))
                {
                    SelectedNodes.Clear();
                    foreach (Node node in nodes)
                        SelectedNodes.Add(node);
                    Invalidate();
                }

                if (JournalSelect != null)
                    JournalSelect(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
            }
        }

        [JournalMethod("MouseHover")]
        protected void OnJournalStepMouseHover(string nodePath)
        {
            try
            {
                WriteJournalStep("MouseHover", nodePath);
                Node node = FindNodeByIndexPath(nodePath);
                if (node != null && JournalMouseHover != null)
                    JournalMouseHover(this, new JournalAdvTreeEventArgs(node));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
            }
        }

        /// <summary>
        /// False when the node is not found or does not take the value.
        /// </summary>
        [JournalMethod("HyperlinkClick")]
        protected bool OnJournalStepHyperlinkClick(string nodePath, string hyperlinkName, string value)
        {
            try
            {
                WriteJournalStep("HyperlinkClick", nodePath, hyperlinkName, value);
                Node node = FindNodeByIndexPath(nodePath);
                if (node == null)
                    return false;

                if (JournalHyperlinkClick != null)
                {
                    JournalHyperlinkClick(this, new JournalAdvTreeHyperlinkClickEventArgs(node, hyperlinkName, value));
                    return true;
                }
                var hyperlinkNode = node as IHyperlinkNode;
                return hyperlinkNode != null && hyperlinkNode.TrySetValue(hyperlinkName, value);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
            }
            return true;
        }

        [JournalMethod("EditNode")]
        protected bool OnJournalStepEditNode(string nodePath, string newText)
        {
            try
            {
                WriteJournalStep("EditNode", nodePath, newText);
                var editable = FindNodeByIndexPath(nodePath) as IEditableNode;
                if (editable == null)
                    return false;
                editable.SetName(newText);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("({0}): {1}", ex.GetType().Name, ex.Message));
            }
            return true;
        }

        private void JournalAdvTree_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            clickedNode = e.Node;
        }

        private void JournalAdvTree_NodeMouseHover(object sender, TreeNodeMouseEventArgs e)
        {
            if (IsClosed || e.Node == null)
                return;
            OnJournalStepMouseHover(GetIndexPath(e.Node));
        }

        private void WriteJournalStep(string stepName, params object[] values)
        {
            if (IsClosed || DisableWriteToJournal || string.IsNullOrEmpty(typeName))
                return;
            JournalManager.Instance.WriteJournalStepLine(string.Empty, "WC=" + typeName + ",CLICK=" + stepName, values);
        }

        private bool SameNodes(List<Node> nodes)
        {
            if (nodes.Count != SelectedNodes.Count)
                return false;
            foreach (Node node in nodes)
            {
                if (!SelectedNodes.Contains(node))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The node's index path from the top, the indices joined by <see cref="AdvTree.PathSeparator"/>
        /// ("0;2;1").
        /// </summary>
        public string GetIndexPath(Node node)
        {
            var indices = new List<string>();
            for (Node current = node; current != null; current = current.Parent)
                indices.Insert(0, current.Index.ToString(CultureInfo.InvariantCulture));
            return string.Join(PathSeparator, indices.ToArray());
        }

        /// <summary>
        /// The texts of the node and its parents from the top, joined by <see cref="AdvTree.PathSeparator"/>.
        /// </summary>
        public string GetNamePath(Node node)
        {
            var names = new List<string>();
            for (Node current = node; current != null; current = current.Parent)
                names.Insert(0, current.Text);
            return string.Join(PathSeparator, names.ToArray());
        }

        /// <summary>
        /// The node at the index path, or null when the tree has no such node.
        /// </summary>
        public Node FindNodeByIndexPath(string indexPath)
        {
            if (string.IsNullOrEmpty(indexPath))
                return null;
            NodeCollection nodes = Nodes;
            Node node = null;
            foreach (string part in indexPath.Split(new[] { PathSeparator }, StringSplitOptions.None))
            {
                int index;
                if (!int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                    || index < 0 || index >= nodes.Count)
                    return null;
                node = nodes[index];
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// The shown nodes from one node to the other, top to bottom, both included.
        /// </summary>
        private List<Node> GetRange(Node from, Node to)
        {
            var visible = new List<Node>();
            AddVisibleNodes(Nodes, visible);
            int start = visible.IndexOf(from);
            int end = visible.IndexOf(to);
            if (start < 0 || end < 0)
                return new List<Node> { to };
            if (start > end)
            {
                int swap = start;
                start = end;
                end = swap;
            }
            return visible.GetRange(start, end - start + 1);
        }

        private static void AddVisibleNodes(NodeCollection nodes, List<Node> visible)
        {
            foreach (Node node in nodes)
            {
                if (!node.Visible)
                    continue;
                visible.Add(node);
                if (node.Expanded)
                    AddVisibleNodes(node.Nodes, visible);
            }
        }

        /// <summary>
        /// Opens a text box over the node's text; Enter or leaving it takes the text, Escape drops it.
        /// </summary>
        private void BeginEdit(Node node)
        {
            if (node == null || node.TreeControl != this)
                return;
            EndEdit(true);

            if (editBox == null)
            {
                editBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };
                editBox.KeyDown += EditBox_KeyDown;
                editBox.LostFocus += EditBox_LostFocus;
                Controls.Add(editBox);
            }
            editNode = node;
            editBox.Bounds = node.CellsBounds;
            editBox.Text = node.Text;
            editBox.Visible = true;
            editBox.Focus();
            editBox.SelectAll();
        }

        private void EndEdit(bool commit)
        {
            if (editNode == null)
                return;
            Node node = editNode;
            editNode = null;
            editBox.Visible = false;
            if (commit && editBox.Text != node.Text && !IsClosed)
                OnJournalStepEditNode(GetIndexPath(node), editBox.Text);
        }

        private void EditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndEdit(e.KeyCode == Keys.Enter);
                e.Handled = e.SuppressKeyPress = true;
                Focus();
            }
        }

        private void EditBox_LostFocus(object sender, EventArgs e)
        {
            EndEdit(true);
        }
    }
}
