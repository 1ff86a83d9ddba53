// Stand-in for DevComponents.AdvTree.AdvTreeNodeEventArgs (tree control of the ribbon suite, no registry serves it): a
// node action and what caused it.
using System;

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(eTreeAction action, Node node)
        {
            Action = action;
            Node = node;
        }

        public eTreeAction Action { get; }

        public Node Node { get; }
    }
}
