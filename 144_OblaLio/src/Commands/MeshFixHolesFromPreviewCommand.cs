using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fills the holes of a mesh as the Fill Holes preview showed them, leaving out the regions the
    /// user excluded: every boundary loop of the mesh is patched (each loop on its own), and only the
    /// filled regions whose index is included are added to the mesh's facets. The mesh is replaced by
    /// a new mesh holding its facets and those regions.
    /// </summary>
    public sealed class MeshFixHolesFromPreviewCommand : FixCommand
    {
        private readonly IMesh mesh;
        private readonly ICollection<int> includedIndices;

        public MeshFixHolesFromPreviewCommand(IInteractionWindow window, IMesh mesh, ICollection<int> includedIndices)
            : base(window)
        {
            Argument.IsNotNull("mesh", mesh);
            this.mesh = mesh;
            this.includedIndices = new HashSet<int>(includedIndices ?? new List<int>());
        }

        /// <summary>The mesh made in place of the mesh filled, once the command has run.</summary>
        public IMesh FilledMesh { get; private set; }

        public override string NameSingular
        {
            get { return "Fill Hole"; }
        }

        public override string NamePlural
        {
            get { return "Fill Holes"; }
        }

        public override string ProgressMessage
        {
            get { return "Filling holes"; }
        }

        public override void Apply()
        {
            if (mesh.IsDeleted || includedIndices.Count == 0)
                return;
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            ICollection<Pair<int[], Point3D[]>> loops;
            if (connectedMesh == null || !MeshBodyHelper.GetAllBoundaryLoops(mesh, out loops))
                return;

            IList<int[]> edges = loops.Select(l => l.First).Where(e => e != null && e.Length >= 3).ToList();
            IList<double> vertices = null;
            IList<IList<int>> indices = null;
            if (!connectedMesh.FillHoles2A(edges, new List<ITrimmedCurve>(), false, true, ref vertices, ref indices, null) || indices == null)
                return;

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);
            List<Point3D> corners = new List<Point3D>(triangles.Length);
            foreach (int corner in triangles)
                corners.Add(new Point3D(coordinates[3 * corner], coordinates[3 * corner + 1], coordinates[3 * corner + 2]));
            int added = 0;
            for (int region = 0; region < indices.Count; region++)
            {
                if (!includedIndices.Contains(region))
                    continue;
                foreach (int corner in indices[region])
                    corners.Add(new Point3D(vertices[3 * corner], vertices[3 * corner + 1], vertices[3 * corner + 2]));
                added++;
            }
            if (added == 0 || corners.Count == 0)
                return;
            FilledMesh = MeshBodyHelper.ReplaceMesh(mesh, ConnectedMesh.Create(corners.ToArray()));
        }
    }
}
