using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a point associated with the block edge.
    /// </summary>
    public interface IBlockEdgePoint : IBlockPoint
    {
        /// <inheritdoc />
        IBlockEdge Parent { get; }

        /// <inheritdoc />
        IMoniker<IBlockEdgePoint> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Index of this point along the parent.
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Gets the frame transform and transformations.
        /// </summary>
        bool TryGetTransformFrame(out IFrame frame, out Transformations transformations);
    }

    /// <summary>
    /// Represents a block edge point instance.
    /// </summary>
    public interface IBlockEdgePointOcc : IBlockEdgePoint, IOccurrence<IBlockEdgePoint>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockEdgePoint Original { get; }

        /// <inheritdoc />
        IBlockEdgePoint Master { get; }
    }
}
