using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Flattens the sharps (spikes) of meshes: the sharp vertices, and the vertices of the sharp
    /// edges, that the mesh finds (ConnectedMesh.FindSpikes) are moved to the average of their
    /// neighbours. Sharps are looked for around the given mesh points, and over the whole of the
    /// given meshes. Each mesh mended is replaced by a new mesh of the mended facets.
    /// </summary>
    public sealed class MeshFixSharpsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IMeshPoint> meshPoints;
        private readonly ICollection<IMesh> meshes;
        private readonly MeshBodyHelper.FixSharpsFindVerticesEdgesOption geometryOption;
        private readonly MeshBodyHelper.FixSharpsFindConvexConcaveOption concavityOption;
        private readonly double maxAngle;
        private readonly double maxEdgeAngle;

        /// <summary>
        /// maxAngle (radians) is the largest angle around a vertex, maxEdgeAngle the largest angle at
        /// an edge, for which it is sharp; the options say whether vertices, edges or both and convex,
        /// concave or both sharps are fixed.
        /// </summary>
        public MeshFixSharpsCommand(IInteractionWindow window, ICollection<IMeshPoint> meshPoints, ICollection<IMesh> meshes,
            MeshBodyHelper.FixSharpsFindVerticesEdgesOption geometryOption, MeshBodyHelper.FixSharpsFindConvexConcaveOption concavityOption,
            double maxAngle, double maxEdgeAngle)
            : base(window)
        {
            this.meshPoints = meshPoints ?? new List<IMeshPoint>();
            this.meshes = meshes ?? new List<IMesh>();
            this.geometryOption = geometryOption;
            this.concavityOption = concavityOption;
            this.maxAngle = maxAngle;
            this.maxEdgeAngle = maxEdgeAngle;
            FixedMeshes = new List<IMesh>();
        }

        /// <summary>The meshes made in place of the meshes mended, once the command has run.</summary>
        public ICollection<IMesh> FixedMeshes { get; private set; }

        public string Name
        {
            get { return "Fix Sharps"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // A whole mesh given takes in its points given as well.
            Dictionary<IMesh, HashSet<int>> regions = new Dictionary<IMesh, HashSet<int>>();
            foreach (IMesh mesh in meshes.Where(m => !m.IsDeleted))
                regions[mesh] = null;
            foreach (IMeshPoint meshPoint in meshPoints.Where(p => !p.IsDeleted && p.Parent != null))
            {
                HashSet<int> facets;
                if (regions.TryGetValue(meshPoint.Parent, out facets))
                {
                    if (facets != null)
                        facets.UnionWith(meshPoint.GetAllFacets());
                    continue;
                }
                regions[meshPoint.Parent] = new HashSet<int>(meshPoint.GetAllFacets());
            }

            foreach (KeyValuePair<IMesh, HashSet<int>> region in regions)
            {
                ConnectedMesh connectedMesh = MeshBodyHelper.GetConnectedMesh(region.Key);
                if (connectedMesh == null)
                    continue;
                ConnectedMesh fixedMesh = FlattenSharps(connectedMesh, region.Value);
                if (fixedMesh != null)
                    FixedMeshes.Add(MeshBodyHelper.ReplaceMesh(region.Key, fixedMesh));
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The copy of the mesh with its sharps (of the vertices of the facets given, all when null)
        /// flattened; null when there are none. The convexity passed to the search is the option's
        /// place: both 0, convex 1, concave 2.
        /// </summary>
        private ConnectedMesh FlattenSharps(ConnectedMesh connectedMesh, HashSet<int> facets)
        {
            int[] spikingVertices = null;
            int[] spikingEdges = null;
            if (!connectedMesh.FindSpikes(maxAngle, maxEdgeAngle, (int)concavityOption, ref spikingVertices, ref spikingEdges))
                return null;

            HashSet<int> sharp = new HashSet<int>();
            if (geometryOption != MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Edges && spikingVertices != null)
                sharp.UnionWith(spikingVertices);
            if (geometryOption != MeshBodyHelper.FixSharpsFindVerticesEdgesOption.Vertices && spikingEdges != null)
            {
                foreach (int edge in spikingEdges)
                {
                    sharp.Add(connectedMesh.FacetBodyEdgeStartVertexIndex(edge));
                    sharp.Add(connectedMesh.FacetBodyEdgeEndVertexIndex(edge));
                }
            }

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);
            if (facets != null)
            {
                HashSet<int> inRegion = new HashSet<int>();
                foreach (int facet in facets)
                {
                    for (int k = 0; k < 3; k++)
                        inRegion.Add(triangles[3 * facet + k]);
                }
                sharp.IntersectWith(inRegion);
            }
            if (sharp.Count == 0)
                return null;

            Dictionary<int, HashSet<int>> neighbours = new Dictionary<int, HashSet<int>>();
            for (int t = 0; t + 2 < triangles.Length; t += 3)
            {
                for (int k = 0; k < 3; k++)
                {
                    int a = triangles[t + k];
                    if (!sharp.Contains(a))
                        continue;
                    HashSet<int> around;
                    if (!neighbours.TryGetValue(a, out around))
                        neighbours[a] = around = new HashSet<int>();
                    around.Add(triangles[t + (k + 1) % 3]);
                    around.Add(triangles[t + (k + 2) % 3]);
                }
            }

            List<int> moved = new List<int>();
            List<Point3D> positions = new List<Point3D>();
            foreach (KeyValuePair<int, HashSet<int>> vertex in neighbours)
            {
                double x = 0.0, y = 0.0, z = 0.0;
                foreach (int n in vertex.Value)
                {
                    x += coordinates[3 * n];
                    y += coordinates[3 * n + 1];
                    z += coordinates[3 * n + 2];
                }
                int count = vertex.Value.Count;
                moved.Add(vertex.Key);
                positions.Add(new Point3D(x / count, y / count, z / count));
            }
            return connectedMesh.ReplaceVertices(moved.ToArray(), positions.ToArray());
        }
    }
}
