using OblaLio.Api.V16.Modeler;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// The mesh topology a picked mesh point stands for, as V19's MeshPointHelper finds it.
    /// </summary>
    internal static class MeshPointHelper
    {
        /// <summary>
        /// The facet (facet or face code), the vertex or the edge of the facet at the point's
        /// facet index that the point's code names; null for any other code.
        /// </summary>
        public static MeshTopology GetTopology(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = OblaLio.UserInterface.GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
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
