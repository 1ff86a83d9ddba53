using OblaLio.BlockModeler;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents an edge curve.
    /// </summary>
    public interface IBlockEdgeCurve : IEvaluation
    {
        /// <inheritdoc />
        IBlockEdge Parent { get; }

        /// <inheritdoc />
        IMoniker<IBlockEdgeCurve> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Block edge curve type
        /// </summary>
        HexaEdgeCurveType HexaCurveType { get; }

        /// <summary>
        /// Reversed or not
        /// </summary>
        bool Reversed { get; }

        /// <summary>
        /// Polyline (collection of points) that composes the edge curve.
        /// </summary>
        Point3D[] PolyLine { get; }

        /// <summary>
        /// Dimension (segment) of polyline, from start to end
        /// </summary>
        int[] PolyLineDimensions { get; }
    }

    /// <summary>
    /// Represents an edge curve instance.
    /// </summary>
    public interface IBlockEdgeCurveOcc : IBlockEdgeCurve, IOccurrence<IBlockEdgeCurve>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockEdgeCurve Original { get; }

        /// <inheritdoc />
        IBlockEdgeCurve Master { get; }
    }
}
