// Stand-in for DevComponents.DotNetBar.Controls.ComboTree (ribbon suite, no registry serves it; it sits with the tree
// control it drops down): a combo box that drops down a tree. Given a data source, it makes a node for each item (under
// a group node per value of the grouping member), shows the display members in the node's cells (an image member as the
// node's image), and gives the value member of the selected item as SelectedValue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Editors;

namespace DevComponents.DotNetBar.Controls
{
    public class ComboTree : Control
    {
        private readonly ToolStripDropDown popup = new ToolStripDropDown { AutoClose = true };
        private readonly List<Node> itemNodes = new List<Node>();
        private object dataSource;

        public ComboTree()
        {
            Height = 21;
            AdvTree = new AdvTree.AdvTree { Width = 250, Height = 300 };
            popup.Items.Add(new ToolStripControlHost(AdvTree) { AutoSize = false, Size = AdvTree.Size });
            popup.Closed += (s, e) => PopupClose?.Invoke(this, EventArgs.Empty);
            AdvTree.SelectionChanged += (s, e) =>
            {
                Invalidate();
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                if (popup.Visible && AdvTree.SelectedNode != null && AdvTree.SelectedNode.Nodes.Count == 0) popup.Close();
            };
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler PopupClose;

        /// <summary>The tree the combo drops down.</summary>
        public AdvTree.AdvTree AdvTree { get; }

        public NodeCollection Nodes => AdvTree.Nodes;

        public ColumnHeaderCollection Columns => AdvTree.Columns;

        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();

        public bool ColumnsVisible { get; set; } = true;

        public bool GridColumnLines { get; set; } = true;

        public bool FormattingEnabled { get; set; }

        public ElementStyle GroupNodeStyle { get; set; }

        /// <summary>The member whose value groups the items, or empty for none.</summary>
        public string GroupingMembers { get; set; } = "";

        /// <summary>The members shown in the node's cells, comma separated.</summary>
        public string DisplayMembers { get; set; } = "";

        public string ValueMember { get; set; } = "";

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                Bind();
            }
        }

        /// <summary>The index of the selected item among the data source's items; -1 when none (or a group) is selected.</summary>
        public int SelectedIndex
        {
            get => AdvTree.SelectedNode == null ? -1 : itemNodes.IndexOf(AdvTree.SelectedNode);
            set => AdvTree.SelectedNode = value >= 0 && value < itemNodes.Count ? itemNodes[value] : null;
        }

        /// <summary>The value member of the selected item (the item itself when no value member is set), or null.</summary>
        public object SelectedValue
        {
            get
            {
                Node node = AdvTree.SelectedNode;
                if (node == null || !itemNodes.Contains(node)) return null;
                return string.IsNullOrEmpty(ValueMember) ? node.DataKey : Member(node.DataKey, ValueMember);
            }
        }

        private static object Member(object item, string name) => TypeDescriptor.GetProperties(item)[name]?.GetValue(item);

        private void Bind()
        {
            AdvTree.BeginUpdate();
            AdvTree.Nodes.Clear();
            AdvTree.Columns.Clear();
            itemNodes.Clear();
            string[] members = DisplayMembers.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim()).ToArray();
            var groups = new Dictionary<object, Node>();
            if (dataSource is IEnumerable items)
            {
                foreach (object item in items)
                {
                    var node = new Node { DataKey = item };
                    bool first = true;
                    foreach (string member in members)
                    {
                        object v = Member(item, member);
                        if (v is Image image)
                        {
                            node.Image = image;
                            continue;
                        }
                        if (first) node.Text = v?.ToString() ?? "";
                        else node.Cells.Add(new Cell(v?.ToString() ?? ""));
                        first = false;
                    }
                    if (first) node.Text = item?.ToString() ?? "";
                    itemNodes.Add(node);
                    object key = string.IsNullOrEmpty(GroupingMembers) ? null : Member(item, GroupingMembers);
                    if (key == null)
                    {
                        AdvTree.Nodes.Add(node);
                        continue;
                    }
                    if (!groups.TryGetValue(key, out Node group))
                    {
                        group = new Node(key.ToString()) { Expanded = true };
                        groups.Add(key, group);
                        AdvTree.Nodes.Add(group);
                    }
                    group.Nodes.Add(node);
                }
            }
            foreach (string member in members) AdvTree.Columns.Add(new AdvTree.ColumnHeader(member));
            AdvTree.EndUpdate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (popup.Visible) popup.Close();
            else popup.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            TextRenderer.DrawText(e.Graphics, AdvTree.SelectedNode?.Text ?? Text, Font, new Rectangle(2, 0, Width - 20, Height), ForeColor, TextFormatFlags.VerticalCenter);
            if (ButtonDropDown.Visible) ControlPaint.DrawComboButton(e.Graphics, Width - 18, 1, 17, Height - 2, ButtonState.Normal);
        }
    }
}
