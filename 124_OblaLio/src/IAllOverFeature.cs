/*
 * Pairs with IAllOverFeatureDef: Definition returns it, and its GetEvaluation returns this type.
 */
namespace OblaLio
{
    public interface IAllOverFeature : IFeature, INonCommonCompositeFeature
    {
        IAllOverFeatureDef Definition { get; }
    }
}
