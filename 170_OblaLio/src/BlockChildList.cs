/*
 * Pages a folder's blocks in steps of 1000, keyed by the IBlock expansion index, and puts blocks
 * that have a caption before those without one. With extraLevel set, the index is shifted down by
 * one, so index 0 shows nothing and the expansion node is labelled as the blocks folder itself.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class BlockChildList : ChildEvaluationList
    {
        public const int MaxCurves = 1000;
        private readonly bool extraLevel;

        public BlockChildList(ICollection<IEvaluation> children, bool extraLevel)
            : base(children)
        {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<System.Type, int> states)
        {
            int index = GetIndex<IBlock>(states);
            List<IEvaluation> children = new List<IEvaluation>();
            List<IEvaluation> noCaptionChildren = new List<IEvaluation>();
            if (extraLevel)
                --index;
            if (index < 0)
                return EmptyCollection<IEvaluation>.Default;
            // end is the number of entries the page shows: index 0 gives 1000 and index 1 gives
            // 2000.
            int end = (index + 1) * MaxCurves;
            foreach (IBlock child in this)
            {
                // blocks without a caption go to the bottom of the list
                if (CaptionHelper.GetCaption(child) != null)
                {
                    children.Add(child);
                }
                else
                {
                    noCaptionChildren.Add(child);
                }

                if (children.Count == end)
                    return children;
            }

            // On the first page, any captioned blocks hide all uncaptioned ones. Later pages
            // append uncaptioned blocks until end is reached; for example, index 1 with 1500
            // captioned and 800 uncaptioned blocks yields 1500 plus 500.
            if (index == 0 && children.Count > 0)
                return children;

            while (children.Count < end && noCaptionChildren.Count > 0)
            {
                IEvaluation noCaptionChild = noCaptionChildren[0];
                noCaptionChildren.RemoveAt(0);
                children.Add(noCaptionChild);
            }

            return children;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<System.Type, int> states)
        {
            int index = GetIndex<IBlock>(states);
            return new ExpansionNode<TParent,IBlock>(treeView,index)
            {
                Text = (extraLevel && index == 0) ? Properties.Resources.Blocks : Properties.Resources.MoreBlocks, 
                ToolTipText = Properties.Resources.CurveSubFolderTooltip
            };
        }
    }
}
