// Stand-in for DevComponents.AdvTree.AdvTree (tree control of the ribbon suite, no registry serves it): a tree of
// nodes under column headers: it draws the visible nodes one a row (indented by level, cells in their columns),
// selects a node on click (one, or several with MultiSelect), raises the node's events, and moves nodes dropped
// onto others after asking BeforeNodeDrop.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : Control, ISupportInitialize
    {
        private const int Indent = 16;
        private int updating;
        private Node mouseOverNode;
        private Node dragNode;

        public AdvTree()
        {
            Nodes = new NodeCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler SelectionChanged;
        public event MarkupLinkClickEventHandler MarkupLinkClick;
        public event AdvTreeNodeCancelEventHandler BeforeNodeSelect;
        public event AdvTreeNodeEventHandler AfterExpand;
        public event TreeNodeMouseEventHandler NodeMouseHover;
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;

        public NodeCollection Nodes { get; }

        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();

        public ElementStyleCollection Styles { get; } = new ElementStyleCollection();

        /// <summary>The selected nodes, in the order they were selected.</summary>
        public NodeCollection SelectedNodes { get; } = new NodeCollection();

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        public ElementStyle NodeStyle { get; set; }

        public ElementStyle NodeStyleMouseOver { get; set; }

        public ElementStyle NodeStyleSelected { get; set; }

        public ElementStyle ColumnStyleNormal { get; set; }

        public NodeConnector NodesConnector { get; set; }

        public ContextMenuBar ContextMenuBar { get; set; }

        public ImageList ImageList { get; set; }

        public string LicenseKey { get; set; }

        public string PathSeparator { get; set; } = ";";

        public bool MultiSelect { get; set; }

        public eMultiSelectRule MultiSelectRule { get; set; }

        public bool DragDropEnabled { get; set; } = true;

        public bool DragDropNodeCopyEnabled { get; set; } = true;

        public int DropAsChildOffset { get; set; } = 10;

        public Color ExpandBackColor { get; set; } = Color.Empty;

        public bool GridRowLines { get; set; }

        public bool GridColumnLines { get; set; } = true;

        /// <summary>Whether cells may be edited in place.</summary>
        public bool CellEdit { get; set; }

        public ElementStyle CellStyleMouseOver { get; set; }

        public bool IsCellEditing { get; private set; }

        /// <summary>The node under the mouse, or null.</summary>
        public Node MouseOverNode => mouseOverNode;

        public Node SelectedNode
        {
            get => SelectedNodes.Count > 0 ? SelectedNodes[0] : null;
            set => Select(value, eTreeAction.Code, false);
        }

        /// <summary>The index of the selected node among the top nodes; setting it selects that top node.</summary>
        public int SelectedIndex
        {
            get => SelectedNode == null ? -1 : Nodes.IndexOf(SelectedNode);
            set => SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] : null;
        }

        /// <summary>Selects a node (adding to the selection when asked and MultiSelect is on) unless a BeforeNodeSelect
        /// handler cancels; null clears the selection.</summary>
        internal void Select(Node node, eTreeAction action, bool add)
        {
            if (node != null && !node.Enabled) return;
            var args = new AdvTreeNodeCancelEventArgs(action, node);
            BeforeNodeSelect?.Invoke(this, args);
            if (args.Cancel) return;
            if (!(add && MultiSelect)) SelectedNodes.Clear();
            if (node != null && !SelectedNodes.Contains(node)) SelectedNodes.Add(node);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void BeginUpdate() => updating++;

        public void EndUpdate()
        {
            if (updating > 0 && --updating == 0) Invalidate();
        }

        /// <summary>Ends an update; the tree is laid out and repainted only when asked.</summary>
        public void EndUpdate(bool performLayoutAndRefresh)
        {
            if (updating > 0 && --updating == 0 && performLayoutAndRefresh)
            {
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Holds the layout and painting while the designer code sets the tree up; EndInit lays it out.</summary>
        public void BeginInit()
        {
            SuspendLayout();
            BeginUpdate();
        }

        public void EndInit()
        {
            ResumeLayout(false);
            EndUpdate(true);
        }

        public void ExpandAll()
        {
            foreach (Node node in Nodes) node.ExpandAll();
        }

        /// <summary>Takes every node off the tree and disposes it.</summary>
        public void ClearAndDisposeAllNodes()
        {
            var all = new List<Node>();
            foreach (Node node in Nodes) all.Add(node);
            SelectedNodes.Clear();
            Nodes.Clear();
            foreach (Node node in all) node.Dispose();
            Invalidate();
        }

        /// <summary>Moves a node under a new parent (null for the top) unless a BeforeNodeDrop handler cancels.</summary>
        internal void DropNode(Node node, Node newParent, bool copy)
        {
            var args = new TreeDragDropEventArgs(node, node.Parent, newParent, copy);
            BeforeNodeDrop?.Invoke(this, args);
            if (args.Cancel) return;
            node.Remove();
            (newParent?.Nodes ?? Nodes).Add(node);
            AfterNodeDrop?.Invoke(this, args);
        }

        internal void OnNodeExpanded(Node node)
        {
            AfterExpand?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Code, node));
            Invalidate();
        }

        public new void Invalidate()
        {
            if (updating == 0) base.Invalidate();
        }

        private int RowHeight => Font.Height + 4;

        private int HeaderHeight => Columns.Count > 0 ? RowHeight : 0;

        /// <summary>The visible nodes top to bottom.</summary>
        private IEnumerable<Node> VisibleNodes(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                if (!node.Visible) continue;
                yield return node;
                if (node.Expanded)
                {
                    foreach (Node child in VisibleNodes(node.Nodes)) yield return child;
                }
            }
        }

        /// <summary>The node drawn at a point of the tree, or null.</summary>
        public Node GetNodeAt(int x, int y) => NodeAt(new Point(x, y));

        /// <summary>The cell drawn at a point of the tree, or null.</summary>
        public Cell GetCellAt(int x, int y)
        {
            Node node = GetNodeAt(x, y);
            if (node == null) return null;
            foreach (Cell cell in node.Cells)
            {
                if (cell.Bounds.Contains(x, y)) return cell;
            }
            return null;
        }

        /// <summary>Called when the mouse starts dragging the selected node (the sender) with DragDropEnabled.</summary>
        protected virtual void OnNodeDragStart(object sender, EventArgs e) { }

        private Node NodeAt(Point p)
        {
            int row = (p.Y - HeaderHeight) / RowHeight;
            if (p.Y < HeaderHeight || row < 0) return null;
            int i = 0;
            foreach (Node node in VisibleNodes(Nodes))
            {
                if (i++ == row) return node;
            }
            return null;
        }

        /// <summary>Raises MarkupLinkClick for a link clicked in a cell (the sender).</summary>
        protected virtual void OnMarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            MarkupLinkClick?.Invoke(sender, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!BackgroundStyle.BackColor.IsEmpty)
            {
                using (var brush = new SolidBrush(BackgroundStyle.BackColor)) e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            int y = 0;
            if (Columns.Count > 0)
            {
                int x = 0;
                foreach (ColumnHeader column in Columns)
                {
                    int w = column.Width.GetWidth(ClientSize.Width);
                    TextRenderer.DrawText(e.Graphics, column.Text, Font, new Rectangle(x, 0, w, RowHeight), ForeColor, TextFormatFlags.VerticalCenter);
                    x += w;
                }
                y = HeaderHeight;
            }
            foreach (Node node in VisibleNodes(Nodes))
            {
                int left = node.Level * Indent + Indent;
                var row = new Rectangle(left, y, Math.Max(0, ClientSize.Width - left), RowHeight);
                if (node.IsSelected) e.Graphics.FillRectangle(SystemBrushes.Highlight, row);
                if (node.Nodes.Count > 0) TextRenderer.DrawText(e.Graphics, node.Expanded ? "-" : "+", Font, new Point(left - Indent, y + 2), ForeColor);
                Image image = node.Image ?? (ImageList != null && node.ImageIndex >= 0 && node.ImageIndex < ImageList.Images.Count ? ImageList.Images[node.ImageIndex] : null);
                int x = left;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, x, y + (RowHeight - Math.Min(image.Height, RowHeight)) / 2, Math.Min(image.Width, RowHeight), Math.Min(image.Height, RowHeight));
                    x += RowHeight + 2;
                }
                Color fore = node.IsSelected ? SystemColors.HighlightText : node.Enabled ? ForeColor : SystemColors.GrayText;
                for (int c = 0; c < node.Cells.Count; c++)
                {
                    int w = c < Columns.Count ? Columns[c].Width.GetWidth(ClientSize.Width) - (c == 0 ? x : 0) : ClientSize.Width - x;
                    Cell cell = node.Cells[c];
                    var r = new Rectangle(x, y, Math.Max(0, w), RowHeight);
                    if (cell.HostedControl != null)
                    {
                        if (cell.HostedControl.Parent != this) Controls.Add(cell.HostedControl);
                        cell.HostedControl.Bounds = r;
                    }
                    cell.Bounds = r;
                    if (cell.HostedControl == null)
                    {
                        TextRenderer.DrawText(e.Graphics, System.Text.RegularExpressions.Regex.Replace(cell.Text ?? "", "<[^>]*>", ""), Font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    x += w;
                }
                node.CellsBounds = Rectangle.FromLTRB(left, y, x, y + RowHeight);
                y += RowHeight;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Node node = NodeAt(e.Location);
            if (node == null) return;
            if (node.Nodes.Count > 0 && e.X < node.Level * Indent + Indent)
            {
                node.Expanded = !node.Expanded;
                return;
            }
            Select(node, eTreeAction.Mouse, (ModifierKeys & Keys.Control) != 0);
            dragNode = e.Button == MouseButtons.Left ? node : null;
            node.RaiseClick();
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            NodeAt(e.Location)?.RaiseDoubleClick();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Node node = NodeAt(e.Location);
            if (dragNode != null && e.Button == MouseButtons.Left && node != dragNode && DragDropEnabled)
            {
                OnNodeDragStart(dragNode, EventArgs.Empty);
                dragNode = null;
            }
            if (node != mouseOverNode)
            {
                mouseOverNode?.RaiseMouseLeave();
                mouseOverNode = node;
                if (node != null) NodeMouseHover?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.Delta, e.X, e.Y));
            }
            node?.RaiseMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseOverNode?.RaiseMouseLeave();
            mouseOverNode = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var visible = new List<Node>(VisibleNodes(Nodes));
            int i = SelectedNode == null ? -1 : visible.IndexOf(SelectedNode);
            if (e.KeyCode == Keys.Down && i + 1 < visible.Count) Select(visible[i + 1], eTreeAction.Keyboard, false);
            else if (e.KeyCode == Keys.Up && i > 0) Select(visible[i - 1], eTreeAction.Keyboard, false);
        }

        /// <summary>Whether the vertical scroll bar may show (this stand-in draws no scroll bars; the flag is kept).</summary>
        public bool VScrollBarVisible { get; set; } = true;

        /// <summary>Whether the horizontal scroll bar may show (this stand-in draws no scroll bars; the flag is kept).</summary>
        public bool HScrollBarVisible { get; set; } = true;

        /// <summary>Lays the tree out again and repaints it.</summary>
        public void RecalcLayout()
        {
            PerformLayout();
            Invalidate();
        }
    }
}
