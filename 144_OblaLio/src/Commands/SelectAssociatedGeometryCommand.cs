using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Selects the design geometry (bodies, faces, edges) that block entities are associated with:
    /// that of each block face, edge and vertex given, and that of the faces of each block volume.
    /// Other objects given are passed over.
    /// </summary>
    public sealed class SelectAssociatedGeometryCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> blockSelection;

        public SelectAssociatedGeometryCommand(IInteractionWindow window, ICollection<IEvaluation> blockSelection)
            : base(window)
        {
            Argument.IsNotNull("blockSelection", blockSelection);
            this.blockSelection = blockSelection.ToList();
        }

        /// <summary>The geometry selected, once the command has run.</summary>
        public ICollection<IEvaluation> AssociatedGeometry { get; private set; }

        public string Name
        {
            get { return "Select Associated Geometry"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var associated = new List<IEvaluation>();
            foreach (IEvaluation eval in blockSelection.Where(e => e != null && !e.IsDeleted))
            {
                IEnumerable<IEvaluation> evals;
                if (eval is IBlockFace face)
                    evals = face.GetAssociatedDesignEvals();
                else if (eval is IBlockEdge edge)
                    evals = edge.GetAssociatedDesignEvals();
                else if (eval is IBlockVertex vertex)
                    evals = vertex.GetAssociatedDesignEvals();
                else if (eval is IBlockVolume volume)
                    evals = volume.BlockFaces.SelectMany(f => f.GetAssociatedDesignEvals());
                else
                    continue;
                foreach (IEvaluation design in evals)
                {
                    if (design != null && !design.IsDeleted && !associated.Contains(design))
                        associated.Add(design);
                }
            }
            AssociatedGeometry = associated;
            ((IHasSelection)Window.RootContext).Selection = associated;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
