using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a feature on a cylindrical surface.
    /// Simulates a cylinder to respect surface limits
    /// </summary>
    /// <since>5.1</since>
    public interface ICylindricalSurfaceFeatureDef : IFeatureDef
    {
        /// <inheritdoc />
        new ICylindricalSurfaceFeature GetEvaluation(IEvalContext context);
    }
}
