using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Repairs the dihedral angle at the selected edges (the break between the two faces the
    /// dihedral analysis shows): at each edge the two faces are replaced with a single face tangent
    /// to the faces around them, as FixTangencyCommand does.
    /// </summary>
    public sealed class DihedralRepairCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalEdge> edges;

        private DihedralRepairCommand(IInteractionWindow window, ICollection<INominalEdge> edges)
            : base(window)
        {
            this.edges = edges;
        }

        /// <summary>
        /// The command for the edges of the selection that lie between two faces of an unlocked
        /// body; null when there are none.
        /// </summary>
        public static DihedralRepairCommand TryCreate(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            if (window == null || selection == null)
                return null;
            List<INominalEdge> edges = selection.OfType<INominalEdge>()
                .Where(e => !e.IsDeleted && e.Faces.Count == 2 && !e.Parent.IsLocked).ToList();
            if (edges.Count == 0)
                return null;
            return new DihedralRepairCommand(window, edges);
        }

        public string Name
        {
            get { return "Repair Dihedral Angle"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            FixTangencyCommand.ReplaceWithTangentFaces(Window.RootContext, edges);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
