using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Joins mesh pieces: the other meshes, each where it stands, are stitched onto the first
    /// (ConnectedMesh.Stitch), whose place the joined mesh takes; the others are deleted.
    /// </summary>
    public sealed class MeshStitchCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;

        /// <summary>Joins the meshes the selection points name.</summary>
        public MeshStitchCommand(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints)
            : base(window)
        {
            meshes = (selectionPoints ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().Distinct().ToList();
        }

        /// <summary>The joined mesh, once the command has run; null when nothing was joined.</summary>
        public IMesh ResultMesh { get; private set; }

        public string Name
        {
            get { return "Join Facets"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IMesh> alive = meshes.Where(m => !m.IsDeleted && MeshBodyHelper.GetConnectedMesh(m) != null).ToList();
            if (alive.Count < 2)
                return;

            IMesh target = alive[0];
            Matrix worldToTarget = MeshBodyHelper.GetMasterToGlobal(target).Inverse;
            List<ConnectedMesh> others = alive.Skip(1)
                .Select(m => PlaceVertices(MeshBodyHelper.GetConnectedMesh(m), worldToTarget * MeshBodyHelper.GetMasterToGlobal(m))).ToList();
            ConnectedMesh joined = MeshBodyHelper.GetConnectedMesh(target).Stitch(others);

            ResultMesh = MeshBodyHelper.ReplaceMesh(target, joined);
            foreach (IMesh other in alive.Skip(1))
                other.GetMaster().Delete();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>A copy of the connected mesh with its vertices moved by the transform.</summary>
        private static ConnectedMesh PlaceVertices(ConnectedMesh connectedMesh, Matrix transform)
        {
            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);
            Point3D[] points = new Point3D[coordinates.Length / 3];
            for (int i = 0; i < points.Length; i++)
                points[i] = transform * new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);
            return connectedMesh.ReplaceVertices(null, points);
        }
    }
}
