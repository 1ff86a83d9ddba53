using OblaLio.Geometry;
using OblaLio.UserInterface;
using MeshEdge = OblaLio.Api.V16.Modeler.MeshEdge;
using MeshFace = OblaLio.Api.V16.Modeler.MeshFace;
using MeshTopology = OblaLio.Api.V16.Modeler.MeshTopology;
using MeshVertex = OblaLio.Api.V16.Modeler.MeshVertex;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Turns a mesh face, edge or vertex of a design mesh into a mesh point on the triangle-index
    /// mesh the graphics scene holds for it (as V19's DesignMeshHelper).
    /// </summary>
    internal static class DesignMeshHelper
    {
        /// <summary>
        /// The mesh item at the face centroid, the edge midpoint or the vertex; topology of another
        /// mesh is rejected.
        /// </summary>
        internal static IDesignMeshTopology GetDesignMeshTopology(this IDesignMesh designMesh, MeshTopology meshTopology)
        {
            IMesh subject = DesignMeshGeneral.Unwrap("designMesh", designMesh);
            ConnectedMesh mesh = GraphicsSceneContext.GetTriangleIndexMesh(subject);
            if (meshTopology == null || meshTopology.InternalMesh.MeshInternal != mesh.MeshInternal)
                throw new System.ArgumentException("The topology is not from this design mesh.", "meshTopology");
            MeshHitInfoInternal hitInfo = CreateMeshHitInfo(mesh, meshTopology);
            var curve = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(hitInfo.HitPoint));
            return DesignMeshTopologyGeneral.Wrap(MeshPoint.Create(subject, hitInfo, curve));
        }

        /// <summary>
        /// A hit on the face the topology lies on (for an edge its first face, for a vertex the
        /// first face of its first edge), coded with the face's edge or corner that was picked.
        /// </summary>
        static MeshHitInfoInternal CreateMeshHitInfo(ConnectedMesh mesh, MeshTopology meshTopology)
        {
            var vertices = mesh.Vertices;
            int faceIndex;
            Point3D hitPoint;
            MeshPointCode code = MeshPointCode.Unknown;
            if (meshTopology is MeshFace)
            {
                faceIndex = meshTopology.Index;
                ConnectedMeshFace face = mesh.Faces[faceIndex];
                hitPoint = Point3D.GetCentroid(vertices[face.V0].Position, vertices[face.V1].Position, vertices[face.V2].Position);
            }
            else if (meshTopology is MeshEdge)
            {
                int edgeIndex = meshTopology.Index;
                ConnectedMeshEdge edge = mesh.Edges[edgeIndex];
                faceIndex = edge.Faces[0];
                ConnectedMeshFace face = mesh.Faces[faceIndex];
                code = edgeIndex == face.E0 ? MeshPointCode.E0 : edgeIndex == face.E1 ? MeshPointCode.E1 : MeshPointCode.E2;
                hitPoint = Point3D.GetCentroid(vertices[edge.Start].Position, vertices[edge.End].Position);
            }
            else if (meshTopology is MeshVertex)
            {
                int vertexIndex = meshTopology.Index;
                ConnectedMeshVertex vertex = vertices[vertexIndex];
                faceIndex = mesh.Edges[vertex.Edges[0]].Faces[0];
                ConnectedMeshFace face = mesh.Faces[faceIndex];
                code = vertexIndex == face.V0 ? MeshPointCode.V0 : vertexIndex == face.V1 ? MeshPointCode.V1 : MeshPointCode.V2;
                hitPoint = vertex.Position;
            }
            else
            {
                throw new System.ArgumentException("The topology is no mesh face, edge or vertex.", "meshTopology");
            }
            ConnectedMeshFace hitFace = mesh.Faces[faceIndex];
            Direction normal = hitFace.Normal;
            return new MeshHitInfoInternal(hitPoint, faceIndex, vertices[hitFace.V0].Position, vertices[hitFace.V1].Position, vertices[hitFace.V2].Position, normal, normal, normal, code, 0, null, null);
        }
    }
}
