using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mends the over-connections of meshes: edges shared by more than two facets are split by the
    /// mesh modeler so that each joins two facets. Each mesh mended is replaced by a new mesh of
    /// the mended facets.
    /// </summary>
    public sealed class MeshFixNonManifoldEdgesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;

        /// <summary>Mends the meshes the selection points name (a mesh, or a point of a mesh).</summary>
        public MeshFixNonManifoldEdgesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints)
            : base(window)
        {
            meshes = SelectionPoint.Evaluations(selectionPoints ?? new List<SelectionPoint>())
                .Select(e => e as IMesh ?? (e as IMeshPoint)?.Parent).Where(m => m != null).Distinct().ToList();
            FixedMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes mended, once the command has run.</summary>
        public ICollection<IMesh> FixedMeshes { get; private set; }

        public string Name
        {
            get { return "Fix Over Connections"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
            {
                IMesh fixedMesh = MeshBodyHelper.ApplyToMeshBody(mesh, meshBody => !MeshBodyHelper.Failed(meshBody.FixNonManifoldEdges()));
                if (fixedMesh != null)
                    FixedMeshes.Add(fixedMesh);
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
