using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The facets and vertices of a mesh that the fixed and control selections of a morph name.
    /// </summary>
    public static class MorphHelper
    {
        /// <summary>
        /// The connected mesh that the selected mesh points lie in, with the ids of their facets
        /// (each once, in the order first met). Null, with no ids, when the selection names no
        /// facets or names facets of more than one mesh.
        /// </summary>
        public static ConnectedMesh GetFacetIds(IEnumerable<IEvaluation> evaluations, out IList<int> facetIds)
        {
            List<int> facets = new List<int>();
            facetIds = facets;
            IMesh mesh;
            ConnectedMesh connectedMesh = GetSelectedFacets(evaluations, facets, out mesh);
            if (connectedMesh == null)
                facets.Clear();
            return connectedMesh;
        }

        /// <summary>
        /// The connected mesh that the selected mesh points lie in, with the ids of the corners of
        /// their facets (each once, in the order first met) and, for each of these vertices, the
        /// place it goes to: the vertex moved offset along its normal (three coordinates a vertex,
        /// in the order of the ids). Null, with no ids, as GetFacetIds.
        /// </summary>
        public static ConnectedMesh GetVertexInfo(IEnumerable<IEvaluation> evaluations, double offset, out IList<int> vertexIds, out IList<double> vertexParameters)
        {
            List<int> ids = new List<int>();
            List<double> parameters = new List<double>();
            vertexIds = ids;
            vertexParameters = parameters;

            List<int> facets = new List<int>();
            IMesh mesh;
            ConnectedMesh connectedMesh = GetSelectedFacets(evaluations, facets, out mesh);
            if (connectedMesh == null)
                return null;

            double[] coordinates;
            int[] triangles;
            connectedMesh.IndexedMeshData(out coordinates, out triangles);

            // The normal of a vertex: the area-weighted sum of the normals of the facets around it.
            int vertexCount = coordinates.Length / 3;
            Vector[] normals = new Vector[vertexCount];
            for (int i = 0; i < vertexCount; i++)
                normals[i] = Vector.Zero;
            for (int facet = 0; facet + 2 < triangles.Length; facet += 3)
            {
                Point3D p0 = GetPoint(coordinates, triangles[facet]);
                Vector facetNormal = Vector.Cross(GetPoint(coordinates, triangles[facet + 1]) - p0, GetPoint(coordinates, triangles[facet + 2]) - p0);
                for (int corner = 0; corner < 3; corner++)
                    normals[triangles[facet + corner]] += facetNormal;
            }

            HashSet<int> seen = new HashSet<int>();
            foreach (int facet in facets)
            {
                if (facet < 0 || 3 * facet + 2 >= triangles.Length)
                    continue;
                for (int corner = 0; corner < 3; corner++)
                {
                    int vertex = triangles[3 * facet + corner];
                    if (!seen.Add(vertex))
                        continue;

                    Point3D point = GetPoint(coordinates, vertex);
                    Vector normal = normals[vertex];
                    if (normal.Magnitude > 0)
                        point += offset / normal.Magnitude * normal;

                    ids.Add(vertex);
                    parameters.Add(point.X);
                    parameters.Add(point.Y);
                    parameters.Add(point.Z);
                }
            }
            return connectedMesh;
        }

        /// <summary>
        /// Adds the facets of the selected mesh points (each once) to facets and gives the connected
        /// mesh they lie in; null when there are none or they lie in more than one mesh.
        /// </summary>
        static ConnectedMesh GetSelectedFacets(IEnumerable<IEvaluation> evaluations, List<int> facets, out IMesh mesh)
        {
            mesh = null;
            if (evaluations == null)
                return null;

            HashSet<int> seen = new HashSet<int>();
            foreach (IMeshPoint meshPoint in evaluations.OfType<IMeshPoint>())
            {
                if (meshPoint.IsDeleted || meshPoint.Parent == null)
                    continue;
                if (mesh == null)
                    mesh = meshPoint.Parent;
                else if (mesh != meshPoint.Parent)
                    return null;

                foreach (int facet in meshPoint.GetAllFacets() ?? new int[0])
                {
                    if (seen.Add(facet))
                        facets.Add(facet);
                }
            }

            if (facets.Count == 0)
                return null;
            return MeshBodyHelper.GetConnectedMesh(mesh);
        }

        static Point3D GetPoint(double[] coordinates, int vertex)
        {
            return new Point3D(coordinates[3 * vertex], coordinates[3 * vertex + 1], coordinates[3 * vertex + 2]);
        }
    }
}
