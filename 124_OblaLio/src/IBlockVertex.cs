using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a block vertex evaluation.
    /// </summary>
    public interface IBlockVertex : IBlockPoint, IClip
    {
        /// <summary>
        /// Returns the parent block.
        /// </summary>
        IBlocking Parent { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IBlockVertex> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Adjacent block edges.
        /// </summary>
        ICollection<IBlockEdge> BlockEdges { get; }

        /// <summary>
        /// Adjacent block faces.
        /// </summary>
        ICollection<IBlockFace> BlockFaces { get; }

       /// <summary>
        /// Add new adjacent block edge.
        /// </summary>
        void AddBlockEdge(IBlockEdge blkEdge);

        /// <summary>
        /// A pre-datum vertex number, null to hexa.
        /// </summary>
        int HexaNumber { get; }

        /// <summary>
        /// Super block corner node.
        /// </summary>
        bool SuperNode { get; }

        /// <summary>
        /// Used to guide the surface mesh spacing on edges and faces.
        /// </summary>
        double MinEdgeLength { get; set; }

        /// <summary>
        /// Whether this vertex associated block is masked.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// If IsPeriodic then the other matching vertex over the block edge.
        /// </summary>
        IBlockVertex PeriodicTwin { get; set; }

        /// <summary>
        /// Used for meshing writing.
        /// </summary>
        bool Marked { get; set; }

        /// <summary>
        /// True if this vertex associated block is masked.
        /// </summary>
        bool LockedVolume { get; }

        /// <summary>
        /// Associated design evaluation.
        /// </summary>
        IEvaluation AssocDesign { get; set; }

        /// <summary>
        /// Gets the frame transform and transformations.
        /// </summary>
        bool TryGetTransformFrame(out IFrame frame, out Transformations transformations);

        /// <summary>
        /// Updates the vertex location with its projected location.
        /// </summary>
        bool UpdateProjectedLoc();

        /// <summary>
        /// Get projected location of the vertex.
        /// </summary>
        Point3D ProjectedVertexLoc();

        /// <summary>
        /// Returns the design evaluations that makes up the association of this vertex.
        /// </summary>
        ICollection<IEvaluation> GetAssociatedDesignEvals();
    }
}
