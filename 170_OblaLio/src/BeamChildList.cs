/*
 * Splits a folder's beams into a first page of at most 50 or the full list, keyed by the IBeam
 * expansion index that the tree keeps per child type. BeamsFolderNode calls GetExpandedChildren to
 * learn whether the list is longer than a page, then GetMaxChildren for the nodes to show, and
 * GetExpansionNode for the "more beams" node.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    class BeamChildList : ChildEvaluationList
    {
        public BeamChildList(ICollection<IEvaluation> children)
            : base(children)
        {
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<System.Type, int> states)
        {
            int index = GetIndex<IBeam>(states);
            List<IEvaluation> beams = new List<IEvaluation>();
            // At index 0 with, say, 60 beams, the 9 beams after the 50th are returned, and with 50
            // or fewer the whole list is. The result is shorter than the list only when there are
            // more than 50 beams.
            if (index == 0)
            {
                List<IEvaluation> otherBeams = new List<IEvaluation>();
                int count = 50;
                foreach (IBeam beam in this)
                {
                    beams.Add(beam);
                    if (beams.Count > count)
                        otherBeams.Add(beam);
                }

                if (otherBeams.Count > 0)
                {
                    return otherBeams;
                }
                return beams;
            }

            // Any nonzero index returns every beam.
            foreach (IBeam beam in this)
                beams.Add(beam);

            return beams;
        }

        public ICollection<IEvaluation> GetMaxChildren(IDictionary<System.Type, int> states)
        {
            int index = GetIndex<IBeam>(states);
            List<IEvaluation> beams = new List<IEvaluation>();
            if (index == 0)
            {
                int countMax = 50;
                foreach (IBeam beam in this)
                {
                    if (beams.Count < countMax)
                        beams.Add(beam);
                }
                return beams;
            }
            else
            {
                foreach (IBeam beam in this)
                    beams.Add(beam);

                return beams;
            }
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<System.Type, int> states)
        {
            int index = GetIndex<IBeam>(states);
            return new ExpansionNode<TParent, IBeam>(treeView, index) { Text = Properties.Resources.MoreBeams, ToolTipText = Properties.Resources.BeamSubFolderTooltip };
        }
    }
}
