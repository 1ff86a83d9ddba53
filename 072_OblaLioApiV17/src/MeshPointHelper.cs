using OblaLio.Api.V17.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// The mesh topology a mesh point stands on, as V19's MeshPointHelper finds it, over V17's mesh
    /// types.
    /// </summary>
    internal static class MeshPointHelper
    {
        /// <summary>
        /// A facet or face code gives the face at FacetIndex; a vertex or edge code the matching
        /// corner or side of that face; any other code none.
        /// </summary>
        public static MeshTopology GetTopology(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            int faceIndex = meshPoint.FacetIndex;
            ConnectedMeshFace face = mesh.Faces[faceIndex];

            switch (meshPoint.Code)
            {
                case MeshPointCode.Facet:
                case MeshPointCode.Face:
                    return new MeshFace(mesh, faceIndex);
                case MeshPointCode.Vertex0:
                    return new MeshVertex(mesh, face.V0);
                case MeshPointCode.Vertex1:
                    return new MeshVertex(mesh, face.V1);
                case MeshPointCode.Vertex2:
                    return new MeshVertex(mesh, face.V2);
                case MeshPointCode.Edge0:
                    return new MeshEdge(mesh, face.E0);
                case MeshPointCode.Edge1:
                    return new MeshEdge(mesh, face.E1);
                case MeshPointCode.Edge2:
                    return new MeshEdge(mesh, face.E2);
                default:
                    return null;
            }
        }
    }
}
