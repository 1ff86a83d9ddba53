namespace OblaLio
{
    /// <summary>
    /// The stored definition of a coaxial feature.
    /// </summary>
    public interface ICoaxialFeatureDef : IFeatureDef
    {
        new ICoaxialFeature GetEvaluation(IEvalContext context);
    }
}
