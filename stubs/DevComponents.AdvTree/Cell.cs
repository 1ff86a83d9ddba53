// Stand-in for DevComponents.AdvTree.Cell (tree control of the ribbon suite, no registry serves it): one cell of a tree
// node: its text, or a control or item it hosts, and its style.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    [ToolboxItem(false)]
    public class Cell : Component
    {
        public Cell() : this("") { }

        public Cell(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; set; }

        public Control HostedControl { get; set; }

        public BaseItem HostedItem { get; set; }

        public ElementStyle StyleNormal { get; set; }

        public Node Parent { get; internal set; }

        /// <summary>Where the cell is drawn in its tree.</summary>
        public System.Drawing.Rectangle Bounds { get; internal set; }

        public override string ToString() => Text;
    }
}
