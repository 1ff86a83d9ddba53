// Stand-in for DevComponents.AdvTree.Node (tree control of the ribbon suite, no registry serves it): a tree node: its
// cells (the first cell holds the node's text), its child nodes, its image and data, and its expanded, selected and
// enabled state; it raises its own mouse events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    [ToolboxItem(false)]
    public class Node : Component
    {
        private NodeCollection nodes;
        private bool expanded;

        public Node() : this("") { }

        public Node(string text)
        {
            Cells = new CellCollection(this);
            Cells.Add(new Cell(text));
        }

        public event EventHandler NodeClick;
        public event EventHandler NodeDoubleClick;
        public event MouseEventHandler NodeMouseMove;
        public event EventHandler NodeMouseLeave;

        public string Name { get; set; }

        /// <summary>The node's text: the text of its first cell.</summary>
        public string Text
        {
            get => Cells[0].Text;
            set
            {
                Cells[0].Text = value;
                TreeControl?.Invalidate();
            }
        }

        public object Tag { get; set; }

        public object DataKey { get; set; }

        public CellCollection Cells { get; }

        public NodeCollection Nodes => nodes ?? (nodes = new NodeCollection(this));

        public Node Parent { get; private set; }

        public bool HasChildNodes => nodes != null && nodes.Count > 0;

        public AdvTree TreeControl { get; private set; }

        public Image Image { get; set; }

        public int ImageIndex { get; set; } = -1;

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public bool DragDropEnabled { get; set; } = true;

        public ButtonItem ContextMenu { get; set; }

        public eNodeExpandVisibility ExpandVisibility { get; set; }

        public ElementStyle Style { get; set; }

        public ElementStyle StyleMouseOver { get; set; }

        public ElementStyle StyleSelected { get; set; }

        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                expanded = value;
                TreeControl?.OnNodeExpanded(this);
            }
        }

        /// <summary>Redraws the node (its tree, which draws its nodes).</summary>
        public void Invalidate() => TreeControl?.Invalidate();

        /// <summary>Lays the node's tree out again (a cell was added or changed its width).</summary>
        public void InvalidateLayout() => TreeControl?.PerformLayout();

        public void Expand() => Expanded = true;

        public void Collapse() => Expanded = false;

        /// <summary>Expands the node and every node under it.</summary>
        public void ExpandAll()
        {
            Expanded = true;
            foreach (Node child in Nodes) child.ExpandAll();
        }

        /// <summary>Takes the node off its parent (or off the tree for a top node).</summary>
        public void Remove()
        {
            if (Parent != null) Parent.Nodes.Remove(this);
            else TreeControl?.Nodes.Remove(this);
        }

        public int Index => Parent != null ? Parent.Nodes.IndexOf(this) : TreeControl?.Nodes.IndexOf(this) ?? -1;

        /// <summary>How deep the node lies: 0 for a top node.</summary>
        public int Level => Parent == null ? 0 : Parent.Level + 1;

        /// <summary>Whether the node shows: it and every parent are visible, and every parent is expanded.</summary>
        public bool IsVisible
        {
            get
            {
                if (!Visible) return false;
                for (Node p = Parent; p != null; p = p.Parent)
                {
                    if (!p.Visible || !p.Expanded) return false;
                }
                return TreeControl != null;
            }
        }

        public bool IsSelected => TreeControl != null && TreeControl.SelectedNodes.Contains(this);

        public Node NextNode => Sibling(1);

        public Node PrevNode => Sibling(-1);

        /// <summary>Where the node's cells are drawn in its tree.</summary>
        public Rectangle CellsBounds { get; internal set; }

        /// <summary>Where the node is drawn in its tree: its row from its image to its last cell.</summary>
        public Rectangle Bounds => CellsBounds;

        private Node Sibling(int offset)
        {
            NodeCollection siblings = Parent?.Nodes ?? TreeControl?.Nodes;
            if (siblings == null) return null;
            int i = siblings.IndexOf(this) + offset;
            return i >= 0 && i < siblings.Count ? siblings[i] : null;
        }

        internal void SetOwner(Node parent, AdvTree tree)
        {
            Parent = parent;
            SetTree(tree);
        }

        private void SetTree(AdvTree tree)
        {
            TreeControl = tree;
            if (nodes == null) return;
            foreach (Node child in nodes) child.SetTree(tree);
        }

        internal void RaiseClick() => NodeClick?.Invoke(this, EventArgs.Empty);

        internal void RaiseDoubleClick() => NodeDoubleClick?.Invoke(this, EventArgs.Empty);

        internal void RaiseMouseMove(MouseEventArgs e) => NodeMouseMove?.Invoke(this, e);

        internal void RaiseMouseLeave() => NodeMouseLeave?.Invoke(this, EventArgs.Empty);

        public override string ToString() => Text;
    }
}
