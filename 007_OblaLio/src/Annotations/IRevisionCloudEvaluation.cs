using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Evaluated revision cloud (curve)
    /// </summary>
    public interface IRevisionCloudEvaluation
    {
        /// <summary>
        /// Trimmed arc (not limited to convex ones) geometry
        /// </summary>
        Arc Arc { get; }
    }
}
