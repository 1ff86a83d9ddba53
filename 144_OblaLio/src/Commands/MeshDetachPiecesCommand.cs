using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Detaches the pieces of a mesh: each connected piece (shell) becomes a mesh of its own beside
    /// it, and the mesh is deleted. With manifold, pieces touching only at a vertex or at an
    /// over-connected edge are parted too. A mesh of one piece is left as it is.
    /// </summary>
    public sealed class MeshDetachPiecesCommand : WindowCommand, ICommand
    {
        private readonly IMesh mesh;
        private readonly bool manifold;

        /// <summary>Detaches the pieces of the mesh the selection point names (a mesh, or a point of a mesh).</summary>
        public MeshDetachPiecesCommand(IInteractionWindow window, ISelectionPoint selectionPoint, bool manifold)
            : this(window, selectionPoint.Target as IMesh ?? (selectionPoint.Target as IMeshPoint)?.Parent, manifold)
        {
        }

        public MeshDetachPiecesCommand(IInteractionWindow window, IMesh mesh, bool manifold = true)
            : base(window)
        {
            Argument.IsNotNull("mesh", mesh);
            this.mesh = mesh;
            this.manifold = manifold;
            CreatedMeshes = new List<IMesh>();
        }

        /// <summary>Whether a mesh the modeler can't part fails the command, rather than being left as it is.</summary>
        public bool StopOnError { get; set; }

        /// <summary>The meshes of the pieces, once the command has run.</summary>
        public ICollection<IMesh> CreatedMeshes { get; private set; }

        public string Name
        {
            get { return "Separate Pieces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (mesh.IsDeleted)
                return;
            bool parted;
            CreatedMeshes = DetachPieces(mesh, manifold, out parted);
            if (!parted && StopOnError)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Makes a mesh of each piece of the mesh beside it and deletes the mesh; nothing when it is
        /// of one piece. parted is false when the mesh could not be parted (no facets shown, or the
        /// shell could not be taken out).
        /// </summary>
        internal static ICollection<IMesh> DetachPieces(IMesh mesh, bool manifold, out bool parted)
        {
            List<IMesh> created = new List<IMesh>();
            parted = false;
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return created;

            ConnectedMesh rest = connectedMesh.Clone(true);
            List<ConnectedMesh> shells = new List<ConnectedMesh>();
            while (rest.FaceCount() > 0)
            {
                ConnectedMesh shell;
                int[] facets;
                if (!rest.ExtractShell(0, manifold, true, null, out shell, out facets) || shell == null || shell.FaceCount() == 0)
                    return created;
                shells.Add(shell);
            }
            parted = true;
            if (shells.Count < 2)
                return created;

            foreach (ConnectedMesh shell in shells)
                created.Add(MeshBodyHelper.AddMesh(mesh, shell));
            mesh.GetMaster().Delete();
            return created;
        }
    }
}
