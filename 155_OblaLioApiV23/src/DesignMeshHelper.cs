using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;
using Direction = OblaLio.Geometry.Direction;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Converts API mesh faces, edges and vertices into mesh points on the triangle-index mesh that
    /// the graphics scene holds for a given mesh.
    /// </summary>
    internal static class DesignMeshHelper
    {
        /// <summary>
        /// Gets a design mesh region from the specified mesh faces.
        /// </summary>
        /// <param name="subject">The mesh object.</param>
        /// <param name="meshFaces">The mesh faces selected.</param>
        /// <returns>The design mesh region.</returns>
        public static IDesignMeshRegion GetDesignMeshRegion(this IMesh subject, ICollection<MeshFace> meshFaces)
        {
            // Faces are checked against this mesh's internal mesh, so a face taken from another
            // mesh is rejected even if its index is in range.
            var newMesh = GraphicsSceneContext.GetTriangleIndexMesh(subject);

            // The first face only seeds the hit point, distance and facet used for the area hit;
            // an empty collection throws here from First().
            var hi = newMesh.CreateMeshHitInfo(meshFaces.First());
            // Rebuilds the hit as an area hit so every selected facet can be added to it, not just
            // the one it was created from.
            hi = MeshHitInfoInternal.CreateAreaHitInfo(hi.HitPoint, hi.Distance, hi.FacetIndex);
            var firstMesh = newMesh.MeshInternal;
            foreach (var meshFace in meshFaces)
            {
                // Checked per face before adding, so a mixed collection throws partway through
                // after earlier indices have already been added to the local hit info.
                if (meshFace.InternalMesh.MeshInternal != firstMesh)
                {
                    throw new ArgumentException("The mesh face is not from this design mesh.", "meshFaces");
                }
                // Duplicate faces are added as given; nothing here removes repeats.
                hi.Facets.Add(meshFace.Index);
            }

            // The mesh point carries a degenerate curve at the hit point, which is the first
            // face's centroid.
            var curve = TrimmedCurve.Create(new PointGeometryCurve(hi.HitPoint));
            var meshPoint = MeshPoint.Create(subject, hi, curve);
            return DesignMeshRegionGeneral.Wrap(meshPoint);
        }

        /// <summary>
        /// Gets the design mesh topology from the specified mesh topology.
        /// </summary>
        /// <param name="subject">The mesh object.</param>
        /// <param name="meshTopology">The mesh topology.</param>
        public static IDesignMeshTopology GetDesignMeshTopology(this IMesh subject, MeshTopology meshTopology)
        {
            var newMesh = GraphicsSceneContext.GetTriangleIndexMesh(subject);
            // Rejects topology from a different mesh before its index is used, since the index
            // only has meaning inside the mesh it came from.
            if (meshTopology.InternalMesh.MeshInternal != newMesh.MeshInternal)
            {
                throw new ArgumentException("The topology is not from this design mesh.", "meshTopology");
            }

            var hi = newMesh.CreateMeshHitInfo(meshTopology);
            var curve = TrimmedCurve.Create(new PointGeometryCurve(hi.HitPoint));
            var meshPoint = MeshPoint.Create(subject, hi, curve);
            return DesignMeshTopologyGeneral.Wrap(meshPoint);

        }

        /// <summary>
        /// Creates the mesh hit information from the specified mesh topology.
        /// </summary>
        /// <param name="mesh">The mesh object.</param>
        /// <param name="meshTopy">The mesh topology.</param>
        /// <returns>The mesh hit information.</returns>
        public static MeshHitInfoInternal CreateMeshHitInfo(this ConnectedMesh mesh, MeshTopology meshTopy)
        {
            // Returns null for any topology type other than face, edge or vertex, so callers must
            // handle a null result.
            var vertexList = mesh.Vertices;
            var faceChosen = meshTopy as MeshFace;
            if (faceChosen != null)
            {
                int faceID = faceChosen.Index;
                ConnectedMeshFace f = mesh.Faces[faceID];
                Point3D _v0 = vertexList[f.V0].Position;
                Point3D _v1 = vertexList[f.V1].Position;
                Point3D _v2 = vertexList[f.V2].Position;
                Direction _normal = f.Normal;

                // A face hit sits at the triangle centroid and uses the face normal at all three
                // corners; for corners (0,0,0), (3,0,0), (0,3,0) the point is (1,1,0).
                return new MeshHitInfoInternal(Point3D.GetCentroid(_v0, _v1, _v2), faceID, _v0, _v1, _v2, _normal, _normal, _normal, MeshPointCode.Unknown, 0, null, null);
            }

            var edgeChosen = meshTopy as MeshEdge;
            if (edgeChosen != null)
            {
                int edgeID = edgeChosen.Index;
                ConnectedMeshEdge edge = mesh.Edges[edgeID];
                // The hit is placed on the edge's first adjacent face, so the edge must border at
                // least one face or this index fails.
                int faceID = edge.Faces[0];
                ConnectedMeshFace f = mesh.Faces[faceID];
                Point3D _v0 = vertexList[f.V0].Position;
                Point3D _v1 = vertexList[f.V1].Position;
                Point3D _v2 = vertexList[f.V2].Position;
                Direction _normal = f.Normal;

                MeshPointCode MeshPointCode;
                // Records which of the face's three edges was picked; any edge that is neither E0
                // nor E1 falls through to E2 without checking.
                if (edgeID == f.E0)
                {
                    MeshPointCode = MeshPointCode.E0;
                }
                else if (edgeID == f.E1)
                {
                    MeshPointCode = MeshPointCode.E1;
                }
                else
                {
                    MeshPointCode = MeshPointCode.E2;
                }

                // The point is the edge midpoint, not the face centroid; from (0,0,0) to (2,0,0)
                // it is (1,0,0).
                return new MeshHitInfoInternal(Point3D.GetCentroid(vertexList[edge.Start].Position, vertexList[edge.End].Position), faceID, _v0, _v1, _v2, _normal, _normal, _normal, MeshPointCode, 0, null, null);
            }

            var vertexChosen = meshTopy as MeshVertex;
            if (vertexChosen != null)
            {
                int vertexID = vertexChosen.Index;
                ConnectedMeshVertex vertex = vertexList[vertexID];
                // Reaches a face through the vertex's first edge and that edge's first face, so a
                // vertex with no edges fails here.
                int edgeID = vertex.Edges[0];
                int faceID = mesh.Edges[edgeID].Faces[0];
                ConnectedMeshFace f = mesh.Faces[faceID];
                Point3D _v0 = vertexList[f.V0].Position;
                Point3D _v1 = vertexList[f.V1].Position;
                Point3D _v2 = vertexList[f.V2].Position;
                Direction _normal = f.Normal;

                MeshPointCode MeshPointCode;
                // Any vertex that is not V0 or V1 is recorded as V2 without checking.
                if (vertexID == f.V0)
                {
                    MeshPointCode = MeshPointCode.V0;
                }
                else if (vertexID == f.V1)
                {
                    MeshPointCode = MeshPointCode.V1;
                }
                else
                {
                    MeshPointCode = MeshPointCode.V2;
                }

                return new MeshHitInfoInternal(vertex.Position, faceID, _v0, _v1, _v2, _normal, _normal, _normal, MeshPointCode, 0, null, null);
            }

            //meshTopy is not an expected type of MeshTopology
            return null;
        }
    }
}
