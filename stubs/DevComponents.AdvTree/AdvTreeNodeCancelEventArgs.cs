// Stand-in for DevComponents.AdvTree.AdvTreeNodeCancelEventArgs (tree control of the ribbon suite, no registry serves
// it): a node action (such as a selection) about to happen, and what caused it; a handler may cancel it.
namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeCancelEventHandler(object sender, AdvTreeNodeCancelEventArgs e);

    public class AdvTreeNodeCancelEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeNodeCancelEventArgs(eTreeAction action, Node node) : base(action, node) { }

        public bool Cancel { get; set; }
    }
}
