using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.UserInterface;
using MeshHelper = OblaLio.Commands.Scripting.MeshHelper;
using OblaLio.Commands.Scripting;

namespace OblaLio.Api.V23.Scripting.Extensions
{
    /// <summary>
    /// Helper functions for interacting with Mesh Connection objects.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Hidden)]
    public static class DesignMeshExtensions
    {
        /// <summary>
        /// Returns the topology for the given vertex on the mesh. 
        /// </summary>
        public static IDesignMeshTopology GetVertex(this IDesignMesh designMesh, int index)
        {
            // The vertex is built against the mesh's triangle data and its master transform, so
            // the topology reflects the mesh as placed in the design, not its local frame.
            MeshVertex vertex = new MeshVertex(
                        GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index,
                        Matrix.Unwrap("m", designMesh.MasterTransform));
            return designMesh.GetDesignMeshTopology(vertex);
        }

        /// <summary>
        /// Returns the topology for the given edge on the mesh. 
        /// </summary>
        public static IDesignMeshTopology GetEdge(this IDesignMesh designMesh, int index)
        {
            // Edges follow the same rule as vertices: indexes refer to the triangle mesh,
            // positions are taken through the master transform.
            MeshEdge edge = new MeshEdge(
                        GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index,
                        Matrix.Unwrap("m", designMesh.MasterTransform));
            return designMesh.GetDesignMeshTopology(edge);
        }

        /// <summary>
        /// Returns the topology for the given face on the mesh. 
        /// </summary>
        public static IDesignMeshTopology GetFace(this IDesignMesh designMesh, int index)
        {
            // Faces are built the same way as vertices and edges, from the triangle mesh and the
            // master transform.
            MeshFace face = new MeshFace(
                        GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index,
                        Matrix.Unwrap("m", designMesh.MasterTransform));
            return designMesh.GetDesignMeshTopology(face);
        }

        /// <summary>
        /// Returns a new region object for the given vertices. aniterable of integers communicating <c>[1,2,3]</c>, numbers indicating sequences <c>[1,2,(5,6,7),8]</c>, or both.
        /// </summary>
        public static IDesignMeshRegion GetRegion(this IDesignMesh designMesh, ICollection indexes)
        {
            IMesh mesh = DesignMeshGeneral.Unwrap("mesh", designMesh);
            List<int> vertexIndexes = new List<int>();
            // Each entry is either a single int or a two-int range, inclusive at both ends;
            // anything else throws.
            foreach (object obj in indexes)
            {
                var collection = obj as ICollection;
                if (collection != null)
                {
                    // A range must hold exactly two members, and both must be ints.
                    var items = collection.OfType<int>();
                    if (items.Count() != 2 || collection.Count != 2)
                    {
                        throw new ArgumentException("Invalid index");
                    }
                    var first = items.First();
                    var last = items.Last();
                    // Worked example: (5,7) gives a count of 7 - 5 + 1 = 3, adding 5, 6 and 7. If
                    // last is below first, the count is negative and Enumerable.Range throws.
                    // Duplicate indexes are kept as given.
                    vertexIndexes.AddRange(Enumerable.Range(first, last - first + 1).ToArray());
                }
                else
                {
                    if (obj is int)
                        vertexIndexes.Add((int) obj);
                    else
                        throw new ArgumentException("Invalid index");
                }
            }
            IMeshPoint point = MeshPoint.Create(mesh, vertexIndexes.ToArray());
            // When the point has an equivalent occurrence, the region wraps that occurrence;
            // otherwise it wraps the bare point.
            var mp = Occurrence.GetEquivalentOccurrence(mesh, point) as MeshPointOcc;
            if (mp==null)
                return new DesignMeshRegion(point);
            return new DesignMeshRegionGeneral((MeshPointOcc)mp);
        }

        /// <summary>
        /// Retrieves all connections of a <see cref="IDesignMeshTopology"/>.
        /// </summary>
        /// <returns>Returns a read-only list of <see cref="IDesignMeshItem"/>, which are the mesh connections.</returns>
        public static IList<IDesignMeshItem> GetConnections(this IDesignMeshTopology designMesh)
        {
            // Returns null rather than throwing when the topology does not unwrap to a mesh point.
            var design = DesignMeshTopologyGeneral.Unwrap("mesh", designMesh);
            if (design == null)
                return null;

            return
                OblaLio.Commands.Scripting.ConnectionHelper.GetConnections(design, -2).
                    Select((l) => DesignMeshItemGeneral.Wrap(l.First() as IMeshPoint)).ToList();
        }


        /// <summary>
        /// Retrieves the connection of a <see cref="IDesignMeshTopology"/> with given zero based index.
        /// </summary>
        /// <returns>Returns a <see cref="IDesignMeshItem"/>, which is the mesh connection.</returns>
        public static IDesignMeshItem GetConnection(this IDesignMeshTopology designMesh, int index)
        {
            var mesh = DesignMeshTopologyGeneral.Unwrap("mesh", designMesh);
            if (mesh == null)
                return null;

            // The index is handed through unchanged, and only the last set returned is used.
            var connections = ConnectionHelper.GetConnections(mesh, index);
            var set = connections.LastOrDefault();
            if (set == null)
                return null;


            // A null or non-mesh-point first entry gives null rather than an exception.
            var point = set.First() as IMeshPoint;
            if (point == null)
                return null;
            // Vertex points are wrapped as regions; every other point code is wrapped as a loop.
            if (point.Code == MeshPointCode.Vertex)
                return DesignMeshRegionGeneral.Wrap(point);
            else
                return DesignMeshLoopGeneral.Wrap(point);
        }


        /// <summary>
        /// Merges the mesh vertices communicated by region objects.
        /// </summary>
        /// <returns>Returns a <see cref="IDesignMeshRegion"/> calculated from the extensions.</returns>
        public static IDesignMeshRegion GetMergePoints(this IDesignMeshRegion designMesh, params IDesignMeshRegion[] otherPoints)
        {
            // The receiver always comes first in the list passed to MergePoints, followed by the
            // others in argument order.
            List<IMeshPoint> vertices = new List<IMeshPoint>() { DesignMeshRegionGeneral.Unwrap("mesh", designMesh) };
            vertices.AddRange(DesignMeshRegionGeneral.Unwrap("other", otherPoints));

            return DesignMeshRegionGeneral.Wrap(MeshHelper.MergePoints(vertices));
        }

        /// <summary>
        /// Merges the mesh vertices communicated by mesh topology.
        /// </summary>
        /// <returns>Returns a <see cref="IDesignMeshRegion"/> calculated from the extensions.</returns>
        public static IDesignMeshRegion GetMergePoints(this IDesignMeshTopology designMesh,  params IDesignMeshRegion[] otherPoints)
        {
            List<IMeshPoint> vertices = new List<IMeshPoint>(){DesignMeshTopologyGeneral.Unwrap("mesh", designMesh)};
            vertices.AddRange(DesignMeshRegionGeneral.Unwrap("other", otherPoints));

            return DesignMeshRegionGeneral.Wrap(MeshHelper.MergePoints(vertices));
        }

        internal static bool IsSame(this IDesignMeshItem item, IDesignMeshItem other)
        {
            if (item == null || other == null)
                return false;

            IMeshPoint mesh1 = DesignMeshItemGeneral.Unwrap("item", item);
            IMeshPoint mesh2 = DesignMeshItemGeneral.Unwrap("other", other);
            // Items with different parents are never treated as the same, whatever
            // MergeHelper.IsSame would say.
            if (mesh1.Parent != mesh2.Parent)
                return false;
            return MeshHelper.IsSame(mesh1, mesh2);
        }
    }
}
