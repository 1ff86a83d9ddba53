using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a datum feature based on a surface
    /// Simulates a cone datum to respect surface limits
    /// </summary>
    public interface IConicalSurfaceDatumFeatureDef : IDatumFeatureDef
    {
        /// <inheritdoc />
        new IConicalSurfaceDatumFeature GetEvaluation(IEvalContext context);
    }
}
