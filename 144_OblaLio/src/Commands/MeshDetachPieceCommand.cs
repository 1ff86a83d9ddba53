using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Detaches the piece of a mesh under a mesh point: the connected piece (shell) holding the
    /// point's facet becomes a mesh of its own, and the rest takes the place of the mesh. With
    /// manifold, a piece touching the rest only at a vertex or an over-connected edge is parted
    /// too. Nothing changes when the piece is the whole mesh.
    /// </summary>
    public sealed class MeshDetachPieceCommand : WindowCommand, ICommand
    {
        private readonly IMeshPoint meshPoint;
        private readonly bool manifold;

        /// <summary>Detaches the piece under the mesh point the selection point names.</summary>
        public MeshDetachPieceCommand(IInteractionWindow window, ISelectionPoint selectionPoint, bool manifold)
            : this(window, selectionPoint.Target as IMeshPoint, manifold)
        {
        }

        public MeshDetachPieceCommand(IInteractionWindow window, IMeshPoint meshPoint, bool manifold = true)
            : base(window)
        {
            Argument.IsNotNull("meshPoint", meshPoint);
            this.meshPoint = meshPoint;
            this.manifold = manifold;
        }

        /// <summary>Whether a piece the modeler can't take out fails the command, rather than being left as it is.</summary>
        public bool StopOnError { get; set; }

        /// <summary>The mesh of the piece, once the command has run; null when nothing was detached.</summary>
        public IMesh CreatedMesh { get; private set; }

        public string Name
        {
            get { return "Separate Piece"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IMesh mesh = meshPoint.Parent;
            ConnectedMesh connectedMesh = mesh == null || mesh.IsDeleted ? null : MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return;

            ConnectedMesh rest = connectedMesh.Clone(true);
            ConnectedMesh shell;
            int[] facets;
            if (!rest.ExtractShell(meshPoint.FacetIndex, manifold, true, null, out shell, out facets) || shell == null)
            {
                if (StopOnError)
                    throw CommandException.Create(Name);
                return;
            }
            if (rest.FaceCount() == 0)
                return;

            CreatedMesh = MeshBodyHelper.AddMesh(mesh, shell);
            MeshBodyHelper.ReplaceMesh(mesh, rest);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
