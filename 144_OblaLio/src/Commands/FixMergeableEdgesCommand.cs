using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes extra edges: edges between faces that can be one face (mergeable edges) are removed
    /// from their bodies and the faces on either side merge.
    /// </summary>
    public sealed class FixMergeableEdgesCommand : FixCommand
    {
        private readonly ICollection<INominalEdge> edges;

        /// <summary>The command for the edges the selection points name.</summary>
        public FixMergeableEdgesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            edges = selectionPoints == null
                ? new List<INominalEdge>()
                : SelectionPoint.Evaluations(selectionPoints).OfType<INominalEdge>().ToList();
        }

        public override string NameSingular
        {
            get { return "Fix Extra Edge"; }
        }

        public override string NamePlural
        {
            get { return "Fix Extra Edges"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing extra edges..."; }
        }

        public override void Apply()
        {
            foreach (IGrouping<INominalBody, INominalEdge> group in edges.Where(e => e != null && !e.IsDeleted)
                .Select(e => Occurrence.GetMaster(e)).Distinct().GroupBy(e => e.Parent).ToList())
            {
                if (!group.Key.IsDeleted)
                    RemoveMergeableEdgesHelper.RemoveMergeableEdges(group.Key, group.ToList());
            }
        }
    }
}
