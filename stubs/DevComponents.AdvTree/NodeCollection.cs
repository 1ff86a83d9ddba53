// Stand-in for DevComponents.AdvTree.NodeCollection (tree control of the ribbon suite, no registry serves it): the
// child nodes of a tree or a node, in order; adding a node makes the owner its parent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.AdvTree
{
    public class NodeCollection : CollectionBase
    {
        private readonly Node ownerNode;
        private readonly AdvTree ownerTree;

        public NodeCollection() { }

        internal NodeCollection(Node owner)
        {
            ownerNode = owner;
        }

        internal NodeCollection(AdvTree owner)
        {
            ownerTree = owner;
        }

        public Node this[int index] => (Node)List[index];

        public int Add(Node node) => List.Add(node);

        public void AddRange(Node[] nodes)
        {
            foreach (Node node in nodes) Add(node);
        }

        public void Insert(int index, Node node) => List.Insert(index, node);

        public void Remove(Node node)
        {
            if (List.Contains(node)) List.Remove(node);
        }

        public bool Contains(Node node) => List.Contains(node);

        public int IndexOf(Node node) => List.IndexOf(node);

        /// <summary>Sorts the nodes by their text.</summary>
        public void Sort() => Sort(Comparer<Node>.Create((a, b) => string.Compare(a.Text, b.Text, StringComparison.CurrentCulture)));

        public void CopyTo(Node[] array, int index) => List.CopyTo(array, index);

        public void CopyTo(Node[] array) => List.CopyTo(array, 0);

        /// <summary>Sorts the nodes with the given comparer.</summary>
        public void Sort(IComparer comparer)
        {
            InnerList.Sort(comparer);
            ownerTree?.Invalidate();
            ownerNode?.TreeControl?.Invalidate();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Node node = (Node)value;
            if (ownerNode == null && ownerTree == null) return;
            if (node.Parent != null && node.Parent != ownerNode) node.Parent.Nodes.Remove(node);
            node.SetOwner(ownerNode, ownerTree ?? ownerNode?.TreeControl);
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Node node = (Node)value;
            if (ownerNode == null && ownerTree == null) return;
            if (node.Parent == ownerNode) node.SetOwner(null, null);
            Changed();
        }

        protected override void OnClear()
        {
            if (ownerNode == null && ownerTree == null) return;
            foreach (Node node in InnerList) node.SetOwner(null, null);
        }

        protected override void OnClearComplete() => Changed();

        private void Changed()
        {
            (ownerTree ?? ownerNode?.TreeControl)?.Invalidate();
        }
    }
}
