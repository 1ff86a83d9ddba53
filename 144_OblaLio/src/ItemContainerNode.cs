using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Container for groups of inferred items, providing a mechanism to provide an extended list, e.g. mates to an occurrence
    /// </summary>
    internal class ItemContainerNode : Node, IPowerSelectionNode
    {
        #region data members

        private readonly ICollection<IEvaluation> seedInfo;
        private readonly ICollection<InferredGroupItem> items;
        private bool expanded = false;

        #endregion

        #region constructors

        /// <summary>
        /// Both collections are stored as given, so later changes made by the caller show up in the
        /// node's text, selection and children.
        /// </summary>
        public ItemContainerNode(ICollection<InferredGroupItem> items, ICollection<IEvaluation> seedInfo)
        {
            this.items = items;
            this.seedInfo = seedInfo;
        }

        #endregion


        #region methods

        /// <summary>
        /// Update the information shown for this node
        /// </summary>
        public void Update(bool updateChildren)
        {
            // GetFirstMember is used on items without a count check, so the container needs at
            // least one item; the first item's relation supplies the group name and image for the
            // whole node.
            InferredGroupItem first = CollectionHelper.GetFirstMember(items);

            string groupText = first.InferredRelation.GroupName;
            Text = groupText;

            Image = PowerSelectionPanel.GetImage(first);

            if (updateChildren)
            {
                // Children are built only once; later updates keep the existing child nodes even
                // if items has changed since.
                if (!expanded)
                {
                    Nodes.Clear();
                    // add each item as a child
                    foreach (InferredGroupItem item in items)
                    {
                        ItemNode node = new ItemNode(item);
                        node.Update(true);
                        Nodes.Add(node);

                        // The flag is set inside the loop, so an empty items collection leaves it
                        // false and the next update clears and retries.
                        expanded = true; // children have been populated
                    }
                }
            }
        }

        #endregion

        #region selection

        /// <summary>
        /// Selection under this node
        /// </summary>
        ICollection<IEvaluation> IPowerSelectionNode.Selection
        {
            get
            {
                return InferredSelectionHelper.GetSelection(items);
            }
        }

        /// <summary>
        /// Hang onto the seed information in case it's needed
        /// </summary>
        public ICollection<IEvaluation> SeedInfo
        {
            get
            {
                return seedInfo;
            }
        }

        void IPowerSelectionNode.Highlight(IInteractionContext context, IEvalContext evalContext)
        {
            InferredSelectionHelper.Highlight(context, evalContext, items);
        }

        /// <summary>
        /// A container stands for a group rather than one item, so it reports no single item.
        /// </summary>
        InferredGroupItem IPowerSelectionNode.Item
        {
            get { return null; }
        }

        /// <summary>
        /// Collection of items
        /// </summary>
        public ICollection<InferredGroupItem> Items
        {
            get { return items; }
        }

        #endregion
    }
}
