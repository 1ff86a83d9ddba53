using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Smooths meshes, or the facets of mesh points (areas of a mesh), in the way the smooth type
    /// names. Each mesh smoothed is replaced by a new mesh holding the smoothed facets; the mesh
    /// points are given again on the new meshes.
    /// </summary>
    public sealed class MeshSmoothCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// How the facets are smoothed. The order follows the scripting SmoothType of the API
        /// (ApproximateSmoothing first, None last); the other names are the spellings of the tools
        /// and earlier scripting versions for the same ways: Approximate, Laplace, Filter and
        /// Detail smooth by moving each vertex towards its neighbours; Local, LocalCurvatureDiffusion
        /// and Area move the vertices along their normals only; Global regularizes.
        /// </summary>
        public enum SmoothType
        {
            ApproximateSmoothing,
            Regularize,
            LocalSmoothing,
            BilateralSmoothing,
            Interpolate,
            None,
            Approximate = ApproximateSmoothing,
            Laplace = ApproximateSmoothing,
            Filter = ApproximateSmoothing,
            Detail = ApproximateSmoothing,
            Global = Regularize,
            Local = LocalSmoothing,
            LocalCurvatureDiffusion = LocalSmoothing,
            Area = LocalSmoothing,
            Bilateral = BilateralSmoothing,
        }

        /// <summary>How far a vertex moves towards the average of its neighbours in one pass.</summary>
        private const double Lambda = 0.5;

        private readonly ICollection<IMesh> meshes;
        private readonly ICollection<IMeshPoint> meshPoints;
        private readonly SmoothType smoothType;
        private readonly double angleTolerance;

        /// <summary>
        /// Smooths the meshes whole. angleTolerance (radians) is the angle between facets above
        /// which an edge is sharp and kept.
        /// </summary>
        public MeshSmoothCommand(IInteractionWindow window, ICollection<IMesh> meshes, SmoothType smoothType, double angleTolerance)
            : this(window, meshes, null, smoothType, angleTolerance)
        {
        }

        /// <summary>
        /// Smooths the facets of the mesh points only.
        /// </summary>
        public MeshSmoothCommand(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, SmoothType smoothType, double angleTolerance)
            : this(window, null, meshPoints, smoothType, angleTolerance)
        {
        }

        private MeshSmoothCommand(IInteractionWindow window, ICollection<IMesh> meshes, ICollection<IMeshPoint> meshPoints, SmoothType smoothType, double angleTolerance)
            : base(window)
        {
            this.meshes = meshes ?? new List<IMesh>();
            this.meshPoints = meshPoints ?? new List<IMeshPoint>();
            this.smoothType = smoothType;
            this.angleTolerance = angleTolerance;
            ResultMeshCollection = new List<IMesh>();
            ResultMeshPointCollection = new List<IMeshPoint>();
        }

        /// <summary>The meshes made in place of the meshes smoothed, once the command has run.</summary>
        public ICollection<IMesh> ResultMeshCollection { get; private set; }

        /// <summary>The mesh points given again on the smoothed meshes, once the command has run.</summary>
        public ICollection<IMeshPoint> ResultMeshPointCollection { get; private set; }

        public string Name
        {
            get { return "Smooth Facets"; }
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
                int[] facetMap;
                ConnectedMesh smoothed = Smooth(MeshBodyHelper.GetConnectedMesh(mesh), null, out facetMap);
                if (smoothed != null)
                    ResultMeshCollection.Add(MeshBodyHelper.ReplaceMesh(mesh, smoothed));
            }

            // The points of one mesh are smoothed together, over all their facets.
            foreach (IGrouping<IMesh, IMeshPoint> group in meshPoints.Where(p => p.Parent != null && !p.IsDeleted).GroupBy(p => p.Parent))
            {
                HashSet<int> facets = new HashSet<int>(group.SelectMany(p => p.GetAllFacets()));
                if (facets.Count == 0)
                    continue;
                int[] facetMap;
                ConnectedMesh smoothed = Smooth(MeshBodyHelper.GetConnectedMesh(group.Key), facets, out facetMap);
                if (smoothed == null)
                    continue;
                IMesh result = MeshBodyHelper.ReplaceMesh(group.Key, smoothed);
                ResultMeshCollection.Add(result);
                IMeshPoint resultPoint = MeshPoint.Create(result, facetMap ?? facets.ToArray());
                if (resultPoint != null)
                    ResultMeshPointCollection.Add(Occurrence.GetEquivalentOccurrence<IMeshPoint>(result, resultPoint));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The smoothed copy of the connected mesh, of the facets given only when there are some
        /// (null: all). facetMap is the facets of the copy that were the facets given, when the
        /// smoothing made new ones (null: the same). Null when there is nothing to smooth.
        /// </summary>
        private ConnectedMesh Smooth(ConnectedMesh connectedMesh, HashSet<int> facets, out int[] facetMap)
        {
            facetMap = null;
            if (connectedMesh == null)
                return null;

            switch (smoothType)
            {
                case SmoothType.None:
                    return null;
                case SmoothType.Regularize:
                    return connectedMesh.FixBadTrianglesBySwappingEdges(angleTolerance * 180.0 / System.Math.PI);
                case SmoothType.BilateralSmoothing:
                    return connectedMesh.GuidedNormalFieldSmoothing(angleTolerance, facets, null, null);
                case SmoothType.Interpolate:
                    int[] triMap = null;
                    ConnectedMesh subdivided = connectedMesh.SubDivide(true, true, angleTolerance, facets, null, null, null, ref triMap, false, null, null);
                    if (facets != null)
                        facetMap = triMap;
                    return subdivided;
                case SmoothType.LocalSmoothing:
                    return LaplaceSmooth(connectedMesh, facets, angleTolerance, true);
                default:
                    return LaplaceSmooth(connectedMesh, facets, angleTolerance, false);
            }
        }

        /// <summary>
        /// One pass of Laplace smoothing: each vertex of the facets (all facets when null) moves
        /// Lambda of the way towards the average of its neighbours, along its vertex normal only
        /// with alongNormal. Vertices on the boundary or on an edge sharper than angleTolerance stay.
        /// </summary>
        private static ConnectedMesh LaplaceSmooth(ConnectedMesh connectedMesh, ICollection<int> facets, double angleTolerance, bool alongNormal)
        {
            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);

            int count = coordinates.Length / 3;
            Point3D[] points = new Point3D[count];
            for (int i = 0; i < count; i++)
                points[i] = new Point3D(coordinates[3 * i], coordinates[3 * i + 1], coordinates[3 * i + 2]);

            HashSet<int>[] neighbours = new HashSet<int>[count];
            for (int t = 0; t + 2 < triangles.Length; t += 3)
            {
                for (int k = 0; k < 3; k++)
                {
                    int a = triangles[t + k];
                    int b = triangles[t + (k + 1) % 3];
                    (neighbours[a] ?? (neighbours[a] = new HashSet<int>())).Add(b);
                    (neighbours[b] ?? (neighbours[b] = new HashSet<int>())).Add(a);
                }
            }

            bool[] moving = new bool[count];
            IEnumerable<int> smoothedFacets = facets ?? Enumerable.Range(0, triangles.Length / 3);
            foreach (int facet in smoothedFacets)
            {
                for (int k = 0; k < 3; k++)
                    moving[triangles[3 * facet + k]] = true;
            }

            for (int t = 0; t + 2 < triangles.Length; t += 3)
            {
                for (int k = 0; k < 3; k++)
                {
                    int a = triangles[t + k];
                    int b = triangles[t + (k + 1) % 3];
                    int edge = connectedMesh.GetEdgeIndex(a, b);
                    if (edge < 0)
                        continue;
                    // A boundary edge has no angle (-1).
                    double angle = connectedMesh.FacetBodyEdgeAngle(edge);
                    if (angle < 0 || angle > angleTolerance)
                    {
                        moving[a] = false;
                        moving[b] = false;
                    }
                }
            }

            Point3D[] smoothed = (Point3D[])points.Clone();
            for (int i = 0; i < count; i++)
            {
                if (!moving[i] || neighbours[i] == null || neighbours[i].Count == 0)
                    continue;
                Vector sum = Vector.Zero;
                foreach (int n in neighbours[i])
                    sum += points[n] - Point3D.Origin;
                Vector move = Lambda * (sum / neighbours[i].Count - (points[i] - Point3D.Origin));
                if (alongNormal)
                {
                    Vector normal = connectedMesh.VertexNormal(i);
                    move = Vector.Dot(move, normal) * normal;
                }
                smoothed[i] = points[i] + move;
            }
            return connectedMesh.ReplaceVertices(null, smoothed);
        }
    }
}
