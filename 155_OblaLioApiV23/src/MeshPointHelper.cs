using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The mesh topology a mesh point stands on, as V19's MeshPointHelper finds it, over V23's mesh types.
    /// </summary>
    internal static class MeshPointHelper
    {
        /// <summary>
        /// The faces a mesh region tracks, as V19's GetFaces: with no facet list, a Facet-coded
        /// point yields just its own facet and any other code yields none.
        /// </summary>
        public static ICollection<MeshFace> GetFaces(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            if (meshPoint.Facets == null)
            {
                if (meshPoint.Code == MeshPointCode.Facet)
                {
                    return new MeshFace[] { new MeshFace(mesh, meshPoint.FacetIndex, meshPoint.Parent.MasterTransform) };
                }
                return EmptyArray<MeshFace>.Default;
            }

            return meshPoint.Facets.Select(index => new MeshFace(mesh, index, meshPoint.Parent.MasterTransform)).ToArray();
        }

        /// <summary>
        /// FacetIndex is used to index mesh.Faces before the code is examined, so it must be a
        /// valid face index even for codes that end up returning null.
        /// </summary>
        public static MeshTopology GetTopology(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            int faceIndex = meshPoint.FacetIndex;
            ConnectedMeshFace face = mesh.Faces[faceIndex];

            switch (meshPoint.Code)
            {
                // Facet and Face both resolve to the face at FacetIndex.
                case MeshPointCode.Facet:
                case MeshPointCode.Face:
                    return new MeshFace(mesh, faceIndex, meshPoint.Parent.MasterTransform);
                // Vertex and edge codes pick the matching corner or side of that face.
                case MeshPointCode.Vertex0:
                    return new MeshVertex(mesh, face.V0, meshPoint.Parent.MasterTransform);
                case MeshPointCode.Vertex1:
                    return new MeshVertex(mesh, face.V1, meshPoint.Parent.MasterTransform);
                case MeshPointCode.Vertex2:
                    return new MeshVertex(mesh, face.V2, meshPoint.Parent.MasterTransform);
                case MeshPointCode.Edge0:
                    return new MeshEdge(mesh, face.E0, meshPoint.Parent.MasterTransform);
                case MeshPointCode.Edge1:
                    return new MeshEdge(mesh, face.E1, meshPoint.Parent.MasterTransform);
                case MeshPointCode.Edge2:
                    return new MeshEdge(mesh, face.E2, meshPoint.Parent.MasterTransform);
                default:
                    // Unrecognised codes give no topology.
                    return null;
            }
        }
    }
}
