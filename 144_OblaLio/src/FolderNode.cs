/*
 * Tree group node with a fixed label and folder icon whose child group nodes carry evaluations in
 * their Tag. The constructor sets its text, icon and extra cell through Update(bool). The
 * protected Update(IList) reconciles the children with a new list: it orders them by existing
 * position, drops children whose evaluation is marked deleted, and then either refreshes the
 * children in place or replaces them. Dispose disposes any disposable children and releases the
 * context.
 */
namespace OblaLio
{
    using DevComponents.AdvTree;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    internal class FolderNode : GroupNode
    {
        private OblaLio.UserInterface.IInteractionContext context;
        private readonly string label;

        public FolderNode(OblaLio.UserInterface.IInteractionContext context, string label)
        {
            this.context = context;
            this.label = label;
            this.Update(true);
        }

        public OblaLio.UserInterface.IInteractionContext Context =>
            this.context;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.context = null;
                // Disposable children are disposed before Clear removes them from the collection.
                foreach (IDisposable disposable in base.Nodes.OfType<IDisposable>())
                {
                    disposable.Dispose();
                }
                base.Nodes.Clear();
            }
            base.Dispose(disposing);
        }

        public override void Highlight()
        {
        }

        public override void Select(OblaLio.UserInterface.IInteractionWindow window, OblaLio.UserInterface.IInteractionContext context, bool add)
        {
        }

        public override void Update(bool updateChildren)
        {
            base.Text = this.label;
            base.Image = ImageResources.FolderIcon;
            base.DragDropEnabled = false;
            // A second cell is added only when exactly one exists, so repeated Update calls do not
            // keep adding cells.
            if (base.Cells.Count == 1)
            {
                base.Cells.Add(new Cell());
            }
        }

        /// <summary>
        /// Every Tag involved must be non-null, because it is used as a dictionary key. Existing
        /// children's Tags must also be IEvaluation and IDeleteStateProvider, or the casts throw.
        /// </summary>
        protected void Update(IList<GroupNode> newNodes)
        {
            // Existing tags [A,B] and a new list [C,B,A] give [A,B,C]: tags already shown keep
            // their order and new tags are appended. The result always holds the new node objects
            // and at most one node per tag.
            if ((base.Nodes.Count > 0) && (newNodes.Count > 0))
            {
                Dictionary<object, GroupNode> dictionary = new Dictionary<object, GroupNode>();
                foreach (GroupNode newNode in newNodes)
                {
                    dictionary[newNode.Tag] = newNode;
                }
                List<GroupNode> list = new List<GroupNode>();
                foreach (GroupNode existingNode in base.Nodes)
                {
                    if (dictionary.ContainsKey(existingNode.Tag))
                    {
                        list.Add(dictionary[existingNode.Tag]);
                        dictionary.Remove(existingNode.Tag);
                    }
                }
                foreach (GroupNode newNode in newNodes)
                {
                    if (dictionary.ContainsKey(newNode.Tag))
                    {
                        list.Add(newNode);
                        dictionary.Remove(newNode.Tag);
                    }
                }
                newNodes = list;
            }
            List<IEvaluation> evaluations = new List<IEvaluation>();
            // The children are copied to an array first, so removing nodes inside the loop does
            // not disturb the iteration.
            GroupNode[] source = base.Nodes.OfType<GroupNode>().ToArray<GroupNode>();
            GroupNode[] deletedNodes = source.Where<GroupNode>(n => ((IDeleteStateProvider)((IEvaluation)n.Tag)).IsDeleted).ToArray<GroupNode>();
            JournalAdvTree tree = base.TreeControl as JournalAdvTree;
            foreach (GroupNode existingNode in source)
            {
                IEvaluation evaluation = (IEvaluation)existingNode.Tag;
                if (((IDeleteStateProvider)evaluation).IsDeleted)
                {
                    // The second argument is false only for the last deleted node; for deleted
                    // nodes D1, D2 and D3 it is true, true, false.
                    using (new SetFlag(tree.DisableWriteToJournal, existingNode != deletedNodes.Last<GroupNode>(), true))
                    {
                        base.Nodes.Remove(existingNode);
                        continue;
                    }
                }
                evaluations.Add(evaluation);
            }
            // If the remaining evaluations match the new list, the current children are kept and
            // each is refreshed; otherwise all children are replaced by the new nodes.
            if (OblaLio.Collections.ListHelper.Equals<IEvaluation, IEvaluation>(evaluations, (from node in newNodes select (IEvaluation) node.Tag).ToArray<IEvaluation>(), null))
            {
                foreach (GroupNode childNode in base.Nodes.OfType<GroupNode>())
                {
                    childNode.Update(true);
                }
            }
            else
            {
                base.Nodes.Clear();
                base.Nodes.AddRange(newNodes.Cast<Node>().ToArray<Node>());
            }
        }
    }
}
