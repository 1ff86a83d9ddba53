/*
 * Turns a mesh pick point into topology objects on its parent's triangle-index mesh, each built
 * with the parent's MasterTransform. GetEdges and GetFaces return RemoteCollection wrappers over
 * the point's index lists, or empty or single-element arrays when those lists are absent.
 * GetTopology picks one vertex, edge or face of the hit facet according to the point's Code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V20.Scripting;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
    internal static class MeshPointHelper
    {
        public static ICollection<MeshEdge> GetEdges(this IMeshPoint meshPoint)
        {
            // The mesh is fetched before the checks, so the lookup runs even when an empty array
            // is returned.
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            if (meshPoint.MeshHitInfoInternal == null || meshPoint.Code != MeshPointCode.Edge)
            {
                return EmptyArray<MeshEdge>.Default;
            }
            else
            {
                // Each edge index maps to a MeshEdge and back through Index; the lambda reads
                // meshPoint.Parent.MasterTransform each time it runs, not once here.
                return new RemoteCollection<int, MeshEdge>(
                    meshPoint.MeshHitInfoInternal.Edges,
                    index => new MeshEdge(mesh, index, meshPoint.Parent.MasterTransform),
                    edge => edge.Index
                    );
            }
        }

        public static ICollection<MeshFace> GetFaces(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            // Without a Facets list, a point whose Code is Facet still yields one face from
            // FacetIndex; any other code yields an empty array.
            if (meshPoint.Facets == null)
            {
                if(meshPoint.Code == MeshPointCode.Facet)
                {
                    return new MeshFace[] { new MeshFace(mesh, meshPoint.FacetIndex, meshPoint.Parent.MasterTransform) };
                }
                return EmptyArray<MeshFace>.Default;
            }
            else
            {
                return new RemoteCollection<int, MeshFace>(
                    meshPoint.Facets,
                    index => new MeshFace(mesh, index, meshPoint.Parent.MasterTransform),
                    face => face.Index
                    );
            }
        }

        public static MeshTopology GetTopology(this IMeshPoint meshPoint)
        {
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(meshPoint.Parent);
            int faceIndex = meshPoint.FacetIndex;
            // The face is looked up before the switch, so FacetIndex must be a valid face index
            // even for codes that end in the default branch.
            ConnectedMeshFace face = mesh.Faces[faceIndex];

            switch (meshPoint.Code)
            {
                case MeshPointCode.Facet:
                    return new MeshFace(mesh, faceIndex, meshPoint.Parent.MasterTransform);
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
                case MeshPointCode.Face:
                    return new MeshFace(mesh, faceIndex, meshPoint.Parent.MasterTransform);
                // Codes outside the listed cases return null, including MeshPointCode.Edge, which
                // GetEdges tests for; by contrast Vertex1 returns vertex V1 of face FacetIndex.
                default:
                    return null;
            }
        }
    }
}
