using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Skins each mesh with a surface, taking the mesh as a height field over the world XY plane:
    /// the modeler fits a sheet to the mesh's facets (where the mesh stands) between four corners,
    /// the mesh vertices nearest the corners of the mesh's XY extent, on a grid of about the
    /// square root of the vertex count each way (at least 4, at most 50). Each sheet becomes a body
    /// of the part given (else of the mesh's part). The meshes stay.
    /// </summary>
    public class SkinSurfaceFromHeightFieldCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMesh> meshes;
        private readonly IPart part;
        private readonly List<INominalBody> createdBodies = new List<INominalBody>();

        public SkinSurfaceFromHeightFieldCommand(IInteractionWindow window, ICollection<IMesh> meshes, IPart part)
            : base(window)
        {
            this.meshes = meshes ?? new List<IMesh>();
            this.part = part;
        }

        /// <summary>The bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies
        {
            get { return createdBodies; }
        }

        public string Name
        {
            get { return "Skin Surface"; }
        }

        public void Prepare()
        {
            if (!meshes.Any(m => m != null && !m.IsDeleted))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdBodies.Clear();
            foreach (IMesh mesh in meshes)
            {
                if (mesh == null || mesh.IsDeleted)
                    continue;
                IPart target = part ?? mesh.Parent;
                ISolidBody sheet = CreateSheet(mesh);
                if (target == null || sheet == null)
                    continue;
                createdBodies.Add(NominalBody.Create(target, sheet));
            }
            if (createdBodies.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static ISolidBody CreateSheet(IMesh mesh)
        {
            ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
            if (connectedMesh == null)
                return null;
            double[] points;
            int[] triangles;
            connectedMesh.IndexedMeshData(out points, out triangles);
            if (points == null || points.Length < 9 || triangles == null || triangles.Length < 3)
                return null;

            Matrix masterToGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
            var positions = new Point3D[points.Length / 3];
            for (int i = 0; i < positions.Length; i++)
                positions[i] = masterToGlobal * new Point3D(points[3 * i], points[3 * i + 1], points[3 * i + 2]);

            double minX = positions.Min(p => p.X), maxX = positions.Max(p => p.X);
            double minY = positions.Min(p => p.Y), maxY = positions.Max(p => p.Y);
            var corners = new[]
            {
                Nearest(positions, minX, minY),
                Nearest(positions, maxX, minY),
                Nearest(positions, maxX, maxY),
                Nearest(positions, minX, maxY),
            };
            int grid = Math.Max(4, Math.Min(50, (int)Math.Sqrt(positions.Length)));
            return DefaultModeler.Modeler.CreateSheetBodyFromMesh(positions, positions.Length, triangles, triangles.Length, corners, corners.Length,
                grid, grid, new IEdge[0], 0);
        }

        /// <summary>The vertex nearest, in XY, to the point (x, y).</summary>
        private static Point3D Nearest(Point3D[] positions, double x, double y)
        {
            Point3D best = positions[0];
            double bestDistance = double.MaxValue;
            foreach (Point3D p in positions)
            {
                double distance = (p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y);
                if (distance < bestDistance)
                {
                    best = p;
                    bestDistance = distance;
                }
            }
            return best;
        }
    }
}
