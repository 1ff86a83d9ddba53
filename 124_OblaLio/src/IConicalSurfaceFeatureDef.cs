using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the definition of a feature on a conical surface.
    /// Simulates a cone to respect surface limits
    /// </summary>
    /// <since>5.1</since>
    public interface IConicalSurfaceFeatureDef : IFeatureDef
    {
        /// <inheritdoc />
        new IConicalSurfaceFeature GetEvaluation(IEvalContext context);
    }
}
