using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits a mesh by other meshes: the mesh modeler cuts the first mesh (the target) with each
    /// of the others (the cutters) in turn, each where it stands, capping the cuts with cap. The
    /// piece the modeler keeps takes the place of the target and each piece cut off becomes a mesh
    /// beside it; the cutters stay.
    /// </summary>
    public sealed class MeshSplitCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly bool cap;

        /// <summary>The first mesh the selection points name is the target, the others the cutters.</summary>
        public MeshSplitCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, bool cap)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().Distinct().ToList();
            this.cap = cap;
        }

        /// <summary>The pieces of the target, once the command has run; null when nothing was split.</summary>
        public ICollection<IMesh> ResultMesh { get; private set; }

        public string Name
        {
            get { return "Split Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IMesh> alive = meshes.Where(m => !m.IsDeleted).ToList();
            if (alive.Count < 2)
                return;

            IMesh target = alive[0];
            Matrix worldToTarget = MeshBodyHelper.GetMasterToGlobal(target).Inverse;
            List<ConnectedMesh> pieces = new List<ConnectedMesh>();
            using (IMeshModel meshModel = DefaultModeler.MeshModeler.CreateModel())
            using (IMeshBody meshBody = MeshBodyHelper.CreateMeshBody(meshModel, target, Matrix.Identity))
            {
                if (meshBody == null)
                    return;
                foreach (IMesh cutter in alive.Skip(1))
                {
                    using (IMeshBody cutterBody = MeshBodyHelper.CreateMeshBody(meshModel, cutter, worldToTarget * MeshBodyHelper.GetMasterToGlobal(cutter)))
                    {
                        IMeshBody other;
                        if (cutterBody == null || MeshBodyHelper.Failed(meshBody.Split(cutterBody, null, cap, null, out other)))
                            throw CommandException.Create(Name);
                        if (other != null)
                        {
                            ConnectedMesh piece = MeshBodyHelper.CreateConnectedMesh(other);
                            other.Dispose();
                            if (piece != null)
                                pieces.Add(piece);
                        }
                    }
                }
                if (pieces.Count == 0)
                    return;
                ConnectedMesh kept = MeshBodyHelper.CreateConnectedMesh(meshBody);
                if (kept == null)
                    return;

                List<IMesh> result = new List<IMesh>();
                foreach (ConnectedMesh piece in pieces)
                    result.Add(MeshBodyHelper.AddMesh(target, piece));
                result.Insert(0, MeshBodyHelper.ReplaceMesh(target, kept));
                ResultMesh = result;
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
