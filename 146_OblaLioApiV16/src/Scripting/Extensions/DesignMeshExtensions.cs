#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::OblaLio.Api.V16.Geometry;
    using OblaLio.Commands.Scripting;
    using UserInterface;
    using MeshHelper = OblaLio.Commands.Scripting.MeshHelper;

    /// <summary>
    /// General extension methods for API Copies of IDesignMesh
    /// </summary>
    public static class DesignMeshExtensions
    {
        /// <summary>
        /// Get the specific vertex by index
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="index">The index value</param>
        /// <returns>An iDesignMeshTopology interface</returns>
        public static IDesignMeshTopology GetVertex(this IDesignMesh designMesh, int index)
        {
            // The index is passed to the vertex unchecked against the mesh's vertex count.
            Modeler.MeshVertex vertex = new Modeler.MeshVertex(GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index);
            return designMesh.GetDesignMeshTopology(vertex);
        }

        /// <summary>
        /// Get the specific edge by index
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="index">The index value</param>
        /// <returns>An iDesignMeshTopology interface</returns>
        public static IDesignMeshTopology GetEdge(this IDesignMesh designMesh, int index)
        {
            Modeler.MeshEdge edge = new Modeler.MeshEdge(GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index);
            return designMesh.GetDesignMeshTopology(edge);
        }

        /// <summary>
        /// Get the specific face by index
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="index">The index value</param>
        /// <returns>An iDesignMeshTopology interface</returns>
        public static IDesignMeshTopology GetFace(this IDesignMesh designMesh, int index)
        {
            Modeler.MeshFace face = new Modeler.MeshFace(GraphicsSceneContext.GetTriangleIndexMesh(DesignMeshGeneral.Unwrap("mesh", designMesh)), index);
            return designMesh.GetDesignMeshTopology(face);
        }

        /// <summary>
        /// Gets a mesh region
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="indexes">A list of Integers</param>
        /// <returns>An IDesignMeshRegion</returns>
        public static IDesignMeshRegion GetRegion(this IDesignMesh designMesh, System.Collections.ICollection indexes)
        {
            IMesh mesh = DesignMeshGeneral.Unwrap("mesh", designMesh);
            List<int> intIndexes = new List<int>();

            foreach (object o in indexes)
            {
                System.Collections.ICollection range = o as System.Collections.ICollection;
                if (range != null)
                {
                    IEnumerable<int> intRange = range.OfType<int>();
                    // A nested range must hold exactly two members, and both must be integers.
                    if (intRange.Count() != 2 || range.Count != 2) throw new ArgumentException("Invalid index");
                    int min = intRange.First();
                    int max = intRange.Last();
                    // Ranges are inclusive, e.g. [3, 6] adds 3, 4, 5, 6. If max is below min the
                    // count is negative and Enumerable.Range throws.
                    intIndexes.AddRange(Enumerable.Range(min, max - min + 1).ToArray());
                }
                else
                {
                    // Duplicates are kept; the list is passed on as given.
                    if (o is int) intIndexes.Add((int)o);
                    else throw new ArgumentException("Invalid index");
                }
            }

            IMeshPoint point = MeshPoint.Create(mesh, intIndexes.ToArray());
            MeshPointOcc occ = Occurrence.GetEquivalentOccurrence(mesh, point) as MeshPointOcc;
            // When there is no matching occurrence the region wraps the bare mesh point; otherwise
            // it wraps the occurrence.
            if (occ == null) return new DesignMeshRegion(point);
            return new DesignMeshRegionGeneral(occ);
        }

        /// <summary>
        /// Gets the connections from a mesh topology
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <returns>A list of IDesignMeshItems</returns>
        public static IList<IDesignMeshItem> GetConnections(this IDesignMeshTopology designMesh)
        {
            IMeshPoint point = DesignMeshTopologyGeneral.Unwrap("mesh", designMesh);
            if (point == null) return null;
            // Only the first item of each connection group is kept.
            return ConnectionHelper.GetConnections(point, -2).Select(l => DesignMeshItemGeneral.Wrap(l.First() as IMeshPoint)).ToList();
        }

        /// <summary>
        /// Gets the connection from a mesh
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="index">The index value</param>
        /// <returns>An IDesignMeshItem</returns>
        public static IDesignMeshItem GetConnection(this IDesignMeshTopology designMesh, int index)
        {
            IMeshPoint point = DesignMeshTopologyGeneral.Unwrap("mesh", designMesh);
            if (point == null) return null;
            // A null result from LastOrDefault means the helper found no connection for this
            // index.
            var connections = ConnectionHelper.GetConnections(point, index).LastOrDefault();
            if (connections == null) return null;
            IMeshPoint item = connections.First() as IMeshPoint;
            if (item == null) return null;
            // Region items are wrapped as regions, anything else as a loop.
            return item.Code == MeshPointCode.Region ? (IDesignMeshItem)DesignMeshRegionGeneral.Wrap(item) : DesignMeshLoopGeneral.Wrap(item);
        }

        /// <summary>
        /// Merges the points together with another mesh item to create a mesh region
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="otherPoints">Any other mesh items provided by the user</param>
        /// <returns>An IDesignMeshRegion</returns>
        public static IDesignMeshRegion MergePoints(this IDesignMeshRegion designMesh, params IDesignMeshRegion[] otherPoints)
        {
            List<IMeshPoint> meshList = new List<IMeshPoint>
            {
                DesignMeshRegionGeneral.Unwrap("mesh", designMesh)
            };
            // The receiver comes first in the list, followed by the others in argument order.
            meshList.AddRange(DesignMeshRegionGeneral.Unwrap("other", otherPoints));
            return DesignMeshRegionGeneral.Wrap(MeshHelper.MergePoints(meshList));
        }

        /// <summary>
        /// Merges the points together with another mesh item to create a mesh region
        /// </summary>
        /// <param name="designMesh">The mesh item</param>
        /// <param name="otherPoints">Any other mesh items provided by the user</param>
        /// <returns>An IDesignMeshRegion</returns>
        public static IDesignMeshRegion MergePoints(this IDesignMeshTopology designMesh, params IDesignMeshRegion[] otherPoints)
        {
            List<IMeshPoint> meshList = new List<IMeshPoint>()
            {
                DesignMeshTopologyGeneral.Unwrap("mesh", designMesh)
            };
            meshList.AddRange(DesignMeshRegionGeneral.Unwrap("other", otherPoints));
            return DesignMeshRegionGeneral.Wrap(MeshHelper.MergePoints(meshList));
        }

        internal static bool IsSame(this IDesignMeshItem item, IDesignMeshItem other)
        {
            // Null on either side counts as not the same, never as equal.
            if (item == null || other == null) return false;
            IMeshPoint me = DesignMeshItemGeneral.Unwrap("item", item);
            IMeshPoint them = DesignMeshItemGeneral.Unwrap("other", other);
            // Items from different parent meshes are never the same, so the geometric comparison
            // runs only within one mesh.
            if (me.Parent != them.Parent) return false;
            return MeshHelper.IsSame(me, them);
        }
    }
}
