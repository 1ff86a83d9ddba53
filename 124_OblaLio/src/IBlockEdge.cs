using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a block edge evaluation.
    /// </summary>
    public interface IBlockEdge : IEvaluation, IClip
    {
        /// <summary>
        /// Gets the parent evaluation.
        /// </summary>
        IBlocking Parent { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated.
        /// </summary>
        IMoniker<IBlockEdge> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Start vertex of this edge.
        /// </summary>
        IBlockVertex StartVertex { get; }

        /// <summary>
        /// End vertex of this edge.
        /// </summary>
        IBlockVertex EndVertex { get; }

        /// <summary>
        /// Mid vertex number
        /// </summary>
        int Mid1VertexNumber { get; }

        /// <summary>
        /// Block faces shared by this edge.
        /// </summary>
        ICollection<IBlockFace> BlockFaces { get; }

        /// <summary>
        /// Volumes shared by this edge.
        /// </summary>
        /// <remarks>These may be deleted or masked.</remarks>
        ICollection<IBlockVolume> BlockVolumes { get; }

        /// <summary>
        /// Volumes shared by this edge.
        /// </summary>
        /// <remarks>These are larger than <see cref="IBlockVolume"/>, may extend beyond active boundary of the block.</remarks>
        ICollection<IBlockVolume> SharedBlockVolumes { get; }

        /// <summary>
        /// Add new face shared by this edge.
        /// </summary>
        void AddBlockFace(IBlockFace blkFace);

        /// <summary>
        /// Array of edge curves (if any) for curving this edge.
        /// </summary>
        IBlockEdgeCurve EdgeCurve { get; set; }

        /// <summary>
        /// Points for each edge segment.
        /// </summary>
        Point3D[] SegmentPoints { get; }

        /// <summary>
        /// Points that split this edge, each of which knows its own index along the edge.
        /// </summary>
        ICollection<IBlockEdgePoint> EdgeSplitPoints { get; }

        /// <summary>
        /// Given the array of points, the points from index "seg" to "seg+1" is one section of the edge.
        /// </summary>
        int[] SegmentDimensions { get; }

        /// <summary>
        /// Associated design edge for each segment point.
        /// </summary>
        IEvaluation AssocDesign(int seg = 0);

        /// <summary>
        /// Edge Curve Control.
        /// </summary>
        void SetEdgeCurveSegments(Point3D[] segPoints, int[] segDims, IEvaluation[] segDesigns);

        /// <summary>
        /// Array of edge projected shape 
        /// </summary>
        /// <remarks>For Octree, projected mesh shape at u levels. The shape on the edge at level uy = plines[uy], with dimension pLineDims[uy] </remarks>
        IList<Point3D[]> PolyLines { get; }

        /// <summary>
        /// Array of edge projected shape polyline dimension.
        /// </summary>
        int[] PolyLineDimensions { get; }

        /// <summary>
        /// Projected shape of the edge.
        /// </summary>
        void SetProjectedEdgeShape(IList<Point3D[]> pLines, int[] pLineDims);

        /// <summary>
        /// Remove the user defined projected shape of the edge.
        /// </summary>
        void RemoveProjectedEdgeShape();

        /// <summary>
        /// Unblanked (IsActive == true) or blanked (IsActive = false) block edge 
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// True if this edge is blanked (not active) and its associated volume is masked.
        /// </summary>
        bool LockedVolume { get; }
        
        /// <summary>
        /// Used for mesh writing.
        /// </summary>
        bool Marked { get; set; }

        /// <summary>
        /// Recompute edge start and end vertices.
        /// </summary>
        void UpdateEndPoints();

        /// <summary>
        /// Project point on the block edge
        /// </summary>
        /// <param name="point">Original point</param>
        /// <param name="seg">Edge segment on which to project -- Only applicable if edge is non-linear/curved.</param>
        /// <returns>Projected point</returns>
        Point3D ProjectPoint(Point3D point, int seg = -1);

        /// <summary>
        /// Number of cell center used per edge at the finest level.
        /// </summary>
        int NCount { get; set; }

        /// <summary>
        /// Length of the edge, if polyline then return the total length of the 3 segments.
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Gets the poly lines between the nadir vertex to the zenith vertex.
        /// </summary>
        /// <remarks> Will return the start vertex and end vertex if linear.</remarks>
        Point3D[] EdgePolyline { get; }

        /// <summary>
        /// Gets the association type of this blocking entity.
        /// </summary>
        AssociationTypes AssociationType { get; }

        /// <summary>
        /// Gets the bunching law by name and number of meshes.
        /// </summary>
        double[] GetEdgeBunching(string law, int nDiv, double maxSize, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio);

        /// <summary>
        /// Current mesh density of the edge.
        /// </summary>
        double[] GetCurrentEdgeMeshSpacings();

        /// <summary>
        /// Get source edge of linked bunching.
        /// </summary>
        IBlockEdge GetLinkedBunchingSourceEdge();

        /// <summary>
        /// Find all associated design edge members.
        /// </summary>
        ICollection<IEvaluation> GetAssociatedDesignEvals();
    }

    /// <summary>
    /// Represents a block edge instance.
    /// </summary>
    public interface IBlockEdgeOcc : IBlockEdge, IOccurrence<IBlockEdge>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockEdge Original { get; }

        /// <inheritdoc />
        IBlockEdge Master { get; }
    }
}
