using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Mends the usual faults of meshes in one go, as far as each mesh needs it: non-manifold
    /// edges and vertices are split, the facets are oriented alike, holes are closed and
    /// self-intersections removed. Each mesh mended is replaced by a new mesh of the mended facets.
    /// </summary>
    public sealed class MeshAutoFixCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;

        /// <summary>Mends the meshes the selection points name.</summary>
        public MeshAutoFixCommand(IInteractionWindow window, IEnumerable<ISelectionPoint> selectionPoints)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().Distinct().ToList();
            FixedMeshes = new List<IMesh>();
        }

        /// <summary>Mends the mesh.</summary>
        public MeshAutoFixCommand(IInteractionWindow window, IMesh mesh)
            : base(window)
        {
            Argument.IsNotNull("mesh", mesh);
            meshes = new List<IMesh> { mesh };
            FixedMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes mended, once the command has run.</summary>
        public ICollection<IMesh> FixedMeshes { get; private set; }

        public string Name
        {
            get { return "Auto Fix Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IMesh mesh in meshes)
            {
                if (mesh.IsDeleted)
                    continue;
                IMesh fixedMesh = MeshBodyHelper.ApplyToMeshBody(mesh, Fix);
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

        /// <summary>
        /// Mends what the mesh body shows to need it; false when it needs nothing or the mesh
        /// modeler fails on a step.
        /// </summary>
        private static bool Fix(IMeshBody meshBody)
        {
            bool changed = false;
            if (!meshBody.IsManifold)
            {
                if (MeshBodyHelper.Failed(meshBody.FixNonManifoldEdges()) || MeshBodyHelper.Failed(meshBody.FixNonManifoldVertices()))
                    return false;
                changed = true;
            }
            if (meshBody.BadOrientation)
            {
                if (MeshBodyHelper.Failed(meshBody.FixOrientation()))
                    return false;
                changed = true;
            }
            if (!meshBody.IsClosed)
            {
                if (MeshBodyHelper.Failed(meshBody.CloseSolid(null)))
                    return false;
                changed = true;
            }
            if (meshBody.IsSelfIntersecting)
            {
                if (MeshBodyHelper.Failed(meshBody.FixSelfIntersections(null)))
                    return false;
                changed = true;
            }
            return changed;
        }
    }
}
