using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes short edges: the edges shorter than the tolerance are removed from their bodies, the
    /// faces around them closing over the place they leave. The short edges are the picked edges
    /// and the edges of picked faces; the tolerance is raised to the longest picked edge, so every
    /// picked edge is taken.
    /// </summary>
    public sealed class FixShortEdgesCommand : FixCommand
    {
        private readonly ICollection<IEvaluation> targets;

        /// <summary>The command for the edges and faces the selection points name.</summary>
        public FixShortEdgesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, double tolerance)
            : base(window)
        {
            targets = selectionPoints == null ? new List<IEvaluation>() : SelectionPoint.Evaluations(selectionPoints);
            Tolerance = tolerance;
        }

        /// <summary>The length below which an edge is short.</summary>
        public double Tolerance { get; private set; }

        public override string NameSingular
        {
            get { return Resources.FixShortEdgeCommandName; }
        }

        public override string NamePlural
        {
            get { return Resources.FixShortEdgesCommandName; }
        }

        public override string ProgressMessage
        {
            get { return Resources.FixShortEdgesProgressMessage; }
        }

        public override void Apply()
        {
            var byBody = new Dictionary<INominalBody, double>();
            foreach (IEvaluation target in targets)
            {
                if (target == null || target.IsDeleted)
                    continue;
                var edge = target as INominalEdge;
                var face = target as INominalFace;
                if (edge != null)
                {
                    INominalEdge master = Occurrence.GetMaster(edge);
                    Note(byBody, master.Parent, master.ModelerEdge.Length);
                }
                else if (face != null)
                {
                    INominalFace master = Occurrence.GetMaster(face);
                    Note(byBody, master.Parent, 0);
                }
            }

            foreach (KeyValuePair<INominalBody, double> pair in byBody)
            {
                if (pair.Key.IsDeleted)
                    continue;
                using (Transaction trans = new Transaction())
                {
                    if (pair.Key.Form.Body.RemoveTinyEdges(pair.Value, new BodyTracker(pair.Key)))
                        trans.Commit();
                }
            }
        }

        /// <summary>The body's tolerance: the command's, or more where a longer edge of it is picked.</summary>
        private void Note(Dictionary<INominalBody, double> byBody, INominalBody body, double edgeLength)
        {
            double tolerance;
            if (!byBody.TryGetValue(body, out tolerance))
                tolerance = Tolerance;
            if (edgeLength * 1.1 > tolerance)
                tolerance = edgeLength * 1.1;
            byBody[body] = tolerance;
        }
    }
}
