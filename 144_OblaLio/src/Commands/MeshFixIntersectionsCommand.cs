using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mends the self-intersections of meshes: the mesh modeler cuts the facets where they cross
    /// and takes away what is left inside. Each mesh mended is replaced by a new mesh of the
    /// mended facets.
    /// </summary>
    public sealed class MeshFixIntersectionsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;

        /// <summary>Mends the meshes the selection points name (a mesh, or a point of a mesh).</summary>
        public MeshFixIntersectionsCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target)
                .Select(e => e as IMesh ?? (e as IMeshPoint)?.Parent).Where(m => m != null).Distinct().ToList();
            FixedMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes mended, once the command has run.</summary>
        public ICollection<IMesh> FixedMeshes { get; private set; }

        public string Name
        {
            get { return "Fix Intersections"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
            {
                IMesh fixedMesh = MeshBodyHelper.ApplyToMeshBody(mesh, meshBody => !MeshBodyHelper.Failed(meshBody.FixSelfIntersections(null)));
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
