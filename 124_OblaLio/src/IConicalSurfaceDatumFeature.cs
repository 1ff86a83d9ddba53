using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the evaluation of a simulated datum feature based on the conical surface.
    /// </summary>
    public interface IConicalSurfaceDatumFeature : IDatumFeature
    {
        /// <summary>
        /// Gets the datum feature corresponding to the conical surface.
        /// </summary>
        new IConicalSurfaceDatumFeatureDef Definition { get; }

        /// <summary>
        /// Tries to get the simulated datum based on the conical surface.
        /// </summary>
        bool TryGetSimulatedDatum(out ICone cone);
    }
}
