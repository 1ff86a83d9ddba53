/*
 * Pages a node's bodies for the structure tree in steps of 100, listing captioned bodies ahead of
 * uncaptioned ones. The per-type fold index read from the states dictionary sets how many pages
 * are shown. GetExpansionNode builds the node that labels and expands the next step.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Structure;
using OblaLio.Structure.Children;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Structure.Children
{
    class BodyChildren : ChildEvaluationList
    {
        #region Private fields

        private readonly bool extraLevel;

        /// <summary>
        /// Page size: fold index n shows up to (n + 1) * 100 bodies.
        /// </summary>
        private const int maxBodies = 100;

        #endregion

        public BodyChildren(ICollection<IDesignBody> children, bool extraLevel) : base(children.ToArray())
        {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<System.Type, int> states)
        {
            int foldIndex = GetIndex<IDesignBody>(states);

            // With an extra level, fold index 0 stands for the collapsed Bodies folder, so it maps
            // to -1 and shows nothing.
            if (extraLevel)
                --foldIndex;

            if (foldIndex < 0)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            List<IEvaluation> captioned = new List<IEvaluation>();
            List<IEvaluation> uncaptioned = new List<IEvaluation>();

            int numBodies = (foldIndex + 1) * maxBodies;
            foreach (var body in this)
            {
                if (CaptionHelper.GetCaption(body) != null)
                    captioned.Add(body);
                else
                    uncaptioned.Add(body);

                // Stops as soon as enough captioned bodies are found; e.g. at fold 0 it returns
                // once 100 captioned bodies are collected, without visiting later bodies.
                if (captioned.Count == numBodies)
                    return captioned;
            }

            // On the first page, only captioned bodies are shown when any exist, and uncaptioned
            // ones stay hidden.
            if (foldIndex == 0 && captioned.Count > 0)
            {
                return captioned;
            }

            // Otherwise uncaptioned bodies fill the remaining slots in their original order; e.g.
            // fold 1 with 30 captioned and 500 uncaptioned bodies gives 30 + 170 = 200.
            while (captioned.Count < numBodies && uncaptioned.Count > 0)
            {
                IEvaluation item = uncaptioned[0];
                uncaptioned.RemoveAt(0);
                captioned.Add(item);
            }

            return captioned;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<System.Type, int> states)
        {
            int expandCount = GetIndex<IDesignBody>(states);

            // The label reads Bodies for the folder itself at the first level, and MoreBodies for
            // later steps.
            return new ExpansionNode<TParent, IDesignBody>(treeView, expandCount) { Text = (extraLevel && expandCount == 0) ? Resources.Bodies : Resources.MoreBodies, ToolTipText = Resources.BodiesSubFolderTooltip };
        }
    }
}
