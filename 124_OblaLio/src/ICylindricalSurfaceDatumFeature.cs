using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the evaluation of a simulated datum feature based on the cylindrical surface.
    /// </summary>
    public interface ICylindricalSurfaceDatumFeature : IDatumFeature
    {
        /// <summary>
        /// Gets the datum feature corresponding to the cylindrical surface.
        /// </summary>
        new ICylindricalSurfaceDatumFeatureDef Definition { get; }

        /// <summary>
        /// Tries to get the simulated datum based on the cylindrical surface.
        /// </summary>
        bool TryGetSimulatedDatum(out ICylinder cylinder);
    }
}
