/*
 * Reorders the children of one folder node by their text, ascending or descending, and invalidates
 * the folder so it repaints. Apply takes the direction from the arrange type given to the
 * constructor, and Complete then registers an undo action for the same folder with the shared undo
 * manager. The static Sort does the work: it copies the children out, sorts them with the nested
 * comparer, clears the collection and adds them back in the new order. Prepare and Finally do
 * nothing.
 */
namespace OblaLio
{
    using Commands;
    using DevComponents.AdvTree;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class ArrangeNamedSelectionTreeCommand : ICommand, ICommandBase
    {
        /// <summary>
        /// Only SortAscending and SortDescending have an effect; any other value makes Apply do
        /// nothing and Name return an empty string.
        /// </summary>
        private readonly ArrangeNamedSelectionTreeType arrangeType;
        private readonly OblaLio.FolderNode folderNode;
        private readonly string name;

        public ArrangeNamedSelectionTreeCommand(OblaLio.FolderNode folderNode, ArrangeNamedSelectionTreeType arrangeType, string name)
        {
            this.folderNode = folderNode;
            this.arrangeType = arrangeType;
            this.name = name;
        }

        public void Apply()
        {
            switch (this.arrangeType)
            {
                case ArrangeNamedSelectionTreeType.SortAscending:
                    // Sort as written returns true on every path, so the folder is invalidated
                    // after every sort.
                    if (this.Sort(true))
                    {
                        this.folderNode.Invalidate();
                    }
                    break;

                case ArrangeNamedSelectionTreeType.SortDescending:
                    if (this.Sort(false))
                    {
                        this.folderNode.Invalidate();
                    }
                    break;
            }
        }

        public void Complete()
        {
            // The undo action keeps only the folder reference, not the order the children had
            // before.
            UndoManagerBase.Instance.AddUndoAction(new ArrangeNamedSelectionTreeCommandUndoAction(this.folderNode), UndoActionType.Ignore);
        }

        private bool Sort(bool ascending)
        {
            return Sort(this.folderNode, ascending);
        }

        /// <summary>
        /// With fewer than two children it returns true without touching the collection. For
        /// example, children "b", "a", "c" sorted ascending come back as "a", "b", "c".
        /// </summary>
        public static bool Sort(OblaLio.FolderNode fn, bool ascending)
        {
            if (fn.Nodes.Count < 2)
            {
                return true;
            }
            Node[] array = new Node[fn.Nodes.Count];
            fn.Nodes.CopyTo(array);
            List<Node> list = new List<Node>(array);
            list.Sort(new NodeNameComparer(ascending));
            list.CopyTo(array);
            // The collection is cleared before AddRange so that every node appears once, in its
            // sorted position.
            fn.Nodes.Clear();
            fn.Nodes.AddRange(array);
            return true;
        }

        public void Finally(bool succeeded)
        {
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Both sort types return the name given to the constructor.
        /// </summary>
        public string Name
        {
            get
            {
                switch (this.arrangeType)
                {
                    case ArrangeNamedSelectionTreeType.SortAscending:
                        return this.name;

                    case ArrangeNamedSelectionTreeType.SortDescending:
                        return this.name;
                }
                return string.Empty;
            }
        }

        public bool IsAborted =>
            false;

        /// <summary>
        /// Descending order swaps the operands instead of negating the result. For "a" and "b",
        /// descending evaluates "b".CompareTo("a"), which is greater than zero, so "b" is placed
        /// first.
        /// </summary>
        private class NodeNameComparer : IComparer<Node>
        {
            private readonly bool ascending;

            public NodeNameComparer(bool ascending)
            {
                this.ascending = ascending;
            }

            public int Compare(Node a, Node b) => 
                this.ascending ? a.Text.CompareTo(b.Text) : b.Text.CompareTo(a.Text);

            public int Compare(object a, object b)
            {
                Node node = a as Node;
                Node node2 = b as Node;
                // Arguments that are not Nodes compare as equal (0) rather than throwing.
                return ((node == null) || (node2 == null)) ? 0 : this.Compare(node, node2);
            }
        }
    }
}
