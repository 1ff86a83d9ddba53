using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes inexact (tolerant) edges: the picked edges, and the edges at picked tolerant vertices,
    /// are tightened to their faces.
    /// </summary>
    public sealed class FixTolerantEdgesCommand : FixCommand
    {
        private readonly ICollection<IEvaluation> targets;

        /// <summary>The command for the edges and edge points the selection points name.</summary>
        public FixTolerantEdgesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            targets = selectionPoints == null ? new List<IEvaluation>() : SelectionPoint.Evaluations(selectionPoints);
        }

        public override string NameSingular
        {
            get { return "Fix Inexact Edge"; }
        }

        public override string NamePlural
        {
            get { return "Fix Inexact Edges"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing inexact edges..."; }
        }

        public override void Apply()
        {
            var edges = new List<INominalEdge>();
            foreach (IEvaluation target in targets)
            {
                if (target == null || target.IsDeleted)
                    continue;
                var edge = target as INominalEdge;
                var edgePoint = target as IEdgePoint;
                if (edge != null)
                    edges.AddUnique(edge);
                else if (edgePoint != null && edgePoint.AdjacentEdges != null)
                    edges.AddUnique(edgePoint.AdjacentEdges.OfType<INominalEdge>());
            }

            foreach (IGrouping<INominalBody, INominalEdge> group in edges.Select(e => Occurrence.GetMaster(e)).Distinct().GroupBy(e => e.Parent).ToList())
            {
                if (group.Key.IsDeleted)
                    continue;
                using (Transaction trans = new Transaction())
                {
                    if (group.Key.Form.Body.TightenEdges(group.Select(e => e.ModelerEdge).ToList()))
                        trans.Commit();
                }
            }
        }
    }
}
