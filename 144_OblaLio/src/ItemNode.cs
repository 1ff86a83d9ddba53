/*
 * Shows one inferred group item as a tree node, with an optional child node per design object, and
 * answers selection, highlight and hyperlink-value requests for that item. The item lives in the
 * node's Tag, and every member reads it back through Item. Selection and highlighting wrap it in a
 * one-element collection and pass it to InferredSelectionHelper, the same path ItemContainerNode
 * takes for a whole group.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Base class for inferred feature nodes
    /// </summary>
    internal class ItemNode : Node, IPowerSelectionNode, IHyperlinkNode
    {
        public ItemNode(InferredGroupItem item)
        {
            // Tag is the only storage for the item, and Item casts it back, so replacing Tag with
            // an object of another type makes every later member throw.
            Tag = item;
        }

        #region methods

        /// <summary>
        /// Update the information shown for this node
        /// </summary>
        public void Update(bool updateChildren)
        {
            InferredGroupItem item = this.Item;

            string itemText = item.ToString();
            Text = itemText;

            Image = PowerSelectionPanel.GetImage(item);

            // Children are rebuilt only when asked and when the relation supports expansion;
            // Nodes.Clear runs first so repeated updates do not stack duplicates, and otherwise
            // existing children stay as they are.
            if (updateChildren && item.InferredRelation.SupportsSingleItemExpansion)
            {
                // clear the children
                Nodes.Clear();

                // create a node per target object
                foreach (IEvaluation target in item.DesignObjects)
                {
                    SingleItemNode node = new SingleItemNode(item, target);
                    node.Update(true);
                    Nodes.Add(node);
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
                return InferredSelectionHelper.GetSelection(CollectionHelper.Create(new[] { Item }));
            }
        }

        void IPowerSelectionNode.Highlight(IInteractionContext context, IEvalContext evalContext)
        {
            InferredSelectionHelper.Highlight(context, evalContext, CollectionHelper.Create(new[] { Item }));
        }


        #endregion

        public InferredGroupItem Item
        {
            get
            {
                return (InferredGroupItem)Tag;
            }
        }

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // Values cannot be written through this node; the call throws instead of returning
            // false.
            throw new NotSupportedException();
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            IParameterizedRelation relation = Item.InferredRelation as IParameterizedRelation;
            
            if (relation == null)
            {
                return TryGetHelper.Failed(out value);
            }

            string key;
            Type type;
            // The relation maps the hyperlink name to a key and a value type, so an unknown name
            // fails before the active window is consulted.
            if (!relation.TryGetValue(hyperlinkName, out key, out type))
            {
                return TryGetHelper.Failed(out value);
            }

            return HyperlinkNodeHelper.TryGetInputValue(InteractionWindow.ActiveWindow, TreeControl, this, key, type, out value);
        }

    }
}
