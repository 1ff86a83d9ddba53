/*
 * Builds the list of image children for a structure-tree folder in pages of 1000.
 * GetExpandedChildren reads a per-type expansion index from the states dictionary and returns up
 * to (index + 1) * 1000 images, putting captioned images ahead of uncaptioned ones.
 * GetExpansionNode makes the node that carries that index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio.Annotations {
    internal class ImageChildList : ChildEvaluationList {
        private readonly bool extraLevel;
        private const int maxNodes = 1000;

        public ImageChildList(ICollection<IRefImage> children, bool extraLevel)
          : base(CollectionHelper.ToArray(children)) {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states) {
            int state = GetIndex<IRefImage>(states);
            // With extraLevel, index 0 becomes -1, so no children are returned until the node has
            // been expanded once.
            if (extraLevel)
                --state;

            if (state < 0)
                return EmptyCollection<IEvaluation>.Default;

            List<IEvaluation> result = new List<IEvaluation>();
            List<IEvaluation> notes = new List<IEvaluation>();
            // For example, state 0 allows 1000 items and state 2 allows 3000.
            int maxCount = (state + 1) * maxNodes;
            foreach (IRefImage item in this) {
                if (CaptionHelper.GetCaption(item) != null) {
                    result.Add(item);
                }
                else {
                    notes.Add(item);
                }
                // Captioned items fill the list first, and the scan stops as soon as the cap is
                // reached.
                if (result.Count == maxCount) {
                    return result;
                }
            }

            // On the first page, any captioned image causes all uncaptioned ones to be left out.
            if (state == 0 && result.Count > 0) {
                return result;
            }

            // Otherwise, uncaptioned images fill the remaining slots in their original order.
            while (result.Count < maxCount && notes.Count > 0) {
                IEvaluation item = notes[0];
                notes.RemoveAt(0);
                result.Add(item);
            }

            return result;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states) {
            int state = GetIndex<IRefImage>(states);
            ExpansionNode node = new ExpansionNode<TParent, IRefImage>(treeView, state);
            node.Text = (extraLevel && state == 0) ? Resources.Images : Resources.MoreImages;
            node.ToolTipText = Resources.ImageSubFolderTooltip;
            return node;
        }

    }
}
