using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits SubD edges: each picked edge of a SubD body's control cage is split by the body
    /// (a new edge loop runs through it), changing the body in place. Picks that are no SubD edge
    /// are left out.
    /// </summary>
    public sealed class SubDSplitEdgeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> selection;

        public SubDSplitEdgeCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window)
        {
            this.selection = (selection ?? new List<IEvaluation>()).Where(e => e != null).ToList();
        }

        public string Name
        {
            get { return "Split SubD Edge"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalEdge> edges = selection.OfType<INominalEdge>().Select(e => Occurrence.GetMaster(e)).Distinct().ToList();
            foreach (INominalEdge edge in edges)
            {
                if (edge.IsDeleted || !(edge.ModelerEdge is ISubDivEdge))
                    continue;
                INominalBody body = edge.Parent;
                ISubDivBody subDivBody = body.Form.Body as ISubDivBody;
                if (subDivBody == null)
                    continue;
                subDivBody.Split(edge.ModelerEdge, new BodyTracker(body));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
