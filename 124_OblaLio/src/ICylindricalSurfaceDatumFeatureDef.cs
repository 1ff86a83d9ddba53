using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a datum feature based on a surface
    /// Simulates a cylinder datum to respect surface limits
    /// </summary>
    public interface ICylindricalSurfaceDatumFeatureDef : IDatumFeatureDef
    {
        /// <inheritdoc />
        new ICylindricalSurfaceDatumFeature GetEvaluation(IEvalContext context);
    }
}
