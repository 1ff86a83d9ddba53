namespace OblaLio
{
    /// <summary>
    /// The stored definition of a pattern feature.
    /// </summary>
    public interface IPatternFeatureDef : IFeatureDef
    {
        new IPatternFeature GetEvaluation(IEvalContext context);

        IMoniker<IPattern> Pattern { get; }
    }
}
