namespace OblaLio
{
    /// <summary>
    /// The stored definition of a planar surface datum feature.
    /// </summary>
    public interface IPlanarSurfaceDatumFeatureDef : IDatumFeatureDef
    {
        new IPlanarSurfaceDatumFeature GetEvaluation(IEvalContext context);
    }
}
