/*
 * A tree node standing for one inferred group item tied to one evaluation: Tag holds the item, and
 * Update sets the node's text and image from it. Through IPowerSelectionNode the node offers that
 * single evaluation as its selection and highlights it only when the given evaluation context is
 * the evaluation's own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Inference;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SingleItemNode : Node, IPowerSelectionNode
    {
        readonly IEvaluation eval;
        public SingleItemNode(InferredGroupItem item, IEvaluation eval)
        {
            Tag = item;
            this.eval = eval;
        }

        public void Update(bool updateChildren)
        {
            while (true)
            {
                // Tag must hold an InferredGroupItem, which the constructor sets; the cast throws
                // otherwise.
                InferredGroupItem item = (InferredGroupItem)Tag;
                Text = item.InferredRelation.SingleItemName;
                // For these five categories the name is recomputed against eval and replaces the
                // text just set; other categories keep SingleItemName.
                if (item.InferredRelation.Category == SelectionCategory.Body ||
                    item.InferredRelation.Category == SelectionCategory.Profile ||
                    item.InferredRelation.Category == SelectionCategory.Placement ||
                    item.InferredRelation.Category == SelectionCategory.Surface ||
                    item.InferredRelation.Category == SelectionCategory.Curve)
                {
                    Text = item.InferredRelation.UpdateSingleItemName(eval);
                }
                Image = PowerSelectionPanel.GetImage(item);
                return;
            }
        }

        ICollection<IEvaluation> IPowerSelectionNode.Selection
        {
            get { return CollectionHelper.Create(eval); }
        }
        void IPowerSelectionNode.Highlight(IInteractionContext context, IEvalContext evalContext)
        {
            // A call with another context leaves the current highlight unchanged.
            if (eval.Context == evalContext)
                context.Highlight = CollectionHelper.Create(eval);
        }

        public InferredGroupItem Item
        {
            get
            {
                return null;
            }
        }
    }
}
