using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the evaluation of a feature on a conical surface.
    /// </summary>
    /// <since>5.1</since>
    public interface IConicalSurfaceFeature : IFeature
    {
        /// <summary>
        /// Gets the conical surface feature corresponding to the conical surface.
        /// </summary>
        new IConicalSurfaceFeatureDef Definition { get; }

        /// <summary>
        /// Tries to get the persisted geometry.
        /// </summary>
        bool TryGetGeometry(out ICone cone);
    }
}
