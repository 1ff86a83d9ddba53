namespace OblaLio
{
    /// <summary>
    /// The stored definition of a planar surface feature.
    /// </summary>
    public interface IPlanarSurfaceFeatureDef : IFeatureDef
    {
        new IPlanarSurfaceFeature GetEvaluation(IEvalContext context);
    }
}
