using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the evaluation of a feature on a cylindrical surface.
    /// </summary>
    /// <since>5.1</since>
    public interface ICylindricalSurfaceFeature : IFeature
    {
        /// <summary>
        /// Gets the cylindrical surface feature corresponding to the cylindrical surface.
        /// </summary>
        new ICylindricalSurfaceFeatureDef Definition { get; }

        /// <summary>
        /// Tries to get the persisted geometry.
        /// </summary>
        bool TryGetGeometry(out ICylinder cylinder);
    }
}
