// Stand-in for DevComponents.AdvTree.TreeDragDropEventArgs (tree control of the ribbon suite, no registry serves it): a
// tree node dragged from one parent to another (null for the top); a BeforeNodeDrop handler may cancel it.
using System;

namespace DevComponents.AdvTree
{
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);

    public class TreeDragDropEventArgs : EventArgs
    {
        public TreeDragDropEventArgs(Node node, Node oldParentNode, Node newParentNode, bool isCopy)
        {
            Node = node;
            OldParentNode = oldParentNode;
            NewParentNode = newParentNode;
            IsCopy = isCopy;
        }

        public Node Node { get; }

        public Node OldParentNode { get; }

        public Node NewParentNode { get; }

        public bool IsCopy { get; }

        public bool Cancel { get; set; }
    }
}
