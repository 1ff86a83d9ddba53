// Stand-in for DevComponents.AdvTree.ColumnHeader (tree control of the ribbon suite, no registry serves it): a column
// of a tree: its header text and width.
using System.ComponentModel;

namespace DevComponents.AdvTree
{
    [ToolboxItem(false)]
    public class ColumnHeader : Component
    {
        public ColumnHeader() : this("") { }

        public ColumnHeader(string text)
        {
            Text = text ?? "";
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public ColumnWidth Width { get; } = new ColumnWidth();
    }
}
