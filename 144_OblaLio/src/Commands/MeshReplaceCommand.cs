using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Replaces regions of meshes by surfaces: every vertex of the facets of each picked mesh region
    /// is moved onto the nearest of the replacement surfaces (faces, taken as their whole surfaces,
    /// or datum planes), and the mesh is replaced by the mesh so moved.
    /// </summary>
    public sealed class MeshReplaceCommand : ContextCommand, ICommand
    {
        private readonly ICollection<IMeshPoint> sourceMeshPoints;
        private readonly ICollection<IEvaluation> replacementSurfaces;

        public MeshReplaceCommand(IRootContext context, ICollection<IMeshPoint> sourceMeshPoints, ICollection<IEvaluation> replacementSurfaces)
            : base(context)
        {
            Argument.IsNotNull("sourceMeshPoints", sourceMeshPoints);
            Argument.IsNotNull("replacementSurfaces", replacementSurfaces);
            this.sourceMeshPoints = sourceMeshPoints.ToList();
            this.replacementSurfaces = replacementSurfaces.ToList();
            ResultMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes changed, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshes { get; private set; }

        public string Name
        {
            get { return "Replace Mesh Region"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> surfaces = replacementSurfaces.Where(s => s != null && !s.IsDeleted && (s is INominalFace || s is IPlanarEvaluation)).ToList();
            if (surfaces.Count == 0)
                throw CommandException.Create(Name);

            foreach (IGrouping<IMesh, IMeshPoint> group in sourceMeshPoints.Where(p => !p.IsDeleted && p.Parent != null).GroupBy(p => p.Parent))
            {
                IMesh mesh = group.Key;
                if (mesh.IsDeleted)
                    continue;
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(mesh);
                if (connectedMesh == null)
                    continue;
                var vertices = new HashSet<int>();
                foreach (IMeshPoint meshPoint in group)
                {
                    foreach (int facet in meshPoint.GetAllFacets() ?? new int[0])
                    {
                        for (int corner = 0; corner < 3; corner++)
                            vertices.Add(connectedMesh.GetVertexIndex(facet, corner));
                    }
                }
                if (vertices.Count == 0)
                    continue;

                Matrix toGlobal = MeshBodyHelper.GetMasterToGlobal(mesh);
                Matrix fromGlobal = toGlobal.Inverse;
                int[] indices = vertices.ToArray();
                var positions = new Point3D[indices.Length];
                for (int i = 0; i < indices.Length; i++)
                {
                    Point3D world = toGlobal * connectedMesh.Vertices[indices[i]].Position;
                    positions[i] = fromGlobal * ProjectToNearest(surfaces, world);
                }
                ConnectedMesh moved = connectedMesh.ReplaceVertices(indices, positions);
                if (moved != null)
                    ResultMeshes.Add(MeshBodyHelper.ReplaceMesh(mesh, moved));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The point of the surfaces nearest the point (world space).</summary>
        private static Point3D ProjectToNearest(IEnumerable<IEvaluation> surfaces, Point3D point)
        {
            Point3D best = point;
            double bestDistance = double.MaxValue;
            foreach (IEvaluation surface in surfaces)
            {
                Matrix toGlobal = surface.GetTransformFromMaster();
                Point3D local = toGlobal.Inverse * point;
                Point3D projected;
                INominalFace face = Occurrence.GetMaster(surface) as INominalFace;
                if (face != null)
                    projected = face.ModelerFace.ProjectPointToSurface(local).Point;
                else
                    projected = ((IPlanarEvaluation)Occurrence.GetMaster(surface)).Plane.ProjectPoint(local).Point;
                projected = toGlobal * projected;
                double distance = (projected - point).Magnitude;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = projected;
                }
            }
            return best;
        }
    }
}
