// Stand-in for DevComponents.AdvTree.TreeNodeMouseEventArgs (tree control of the ribbon suite, no registry serves it):
// a mouse event over a tree node.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y)
            : base(button, clicks, x, y, delta)
        {
            Node = node;
        }

        public Node Node { get; }
    }
}
