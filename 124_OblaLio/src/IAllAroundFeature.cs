/*
 * Pairs with IAllAroundFeatureDef: Definition returns it, and its GetEvaluation returns this type.
 */
namespace OblaLio
{
    public interface IAllAroundFeature : IFeature, INonCommonCompositeFeature
    {
        IAllAroundFeatureDef Definition { get; }
    }
}
