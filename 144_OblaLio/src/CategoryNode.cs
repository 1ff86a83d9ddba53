/*
 * A tree node for a category that shows a fixed label and image and joins power selection without
 * adding anything: its selection is always empty, highlighting does nothing and it has no inferred
 * item.
 */
using System.Collections.Generic;
using DevComponents.AdvTree;
using OblaLio.Inference;
using OblaLio.UserInterface;

namespace OblaLio
{
    using OblaLio;
    internal class CategoryNode : Node, IPowerSelectionNode
    {
        private readonly string label;
        private readonly System.Drawing.Image image;

        public CategoryNode(string label, System.Drawing.Image image)
        {
            this.label = label;
            this.image = image;
        }

        /// <summary>
        /// The constructor sets neither text nor image, so the node stays blank until this copies
        /// them over; it also expands the node.
        /// </summary>
        public void Update(bool updateChildren)
        {
            this.Text = this.label;
            this.Image = this.image;
            this.Expand();
        }

        #region IPowerSelectionNode Members

        ICollection<IEvaluation> IPowerSelectionNode.Selection
        {
            get { return Collections.EmptyCollection<IEvaluation>.Default; }
        }

        void IPowerSelectionNode.Highlight(IInteractionContext context, IEvalContext evalContext)
        {
        }

        InferredGroupItem IPowerSelectionNode.Item
        {
            get { return null; }
        }

        #endregion
    }
}
