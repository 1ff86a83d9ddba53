/*
 * Definition whose GetEvaluation hides the base method to return IAllOverFeature for a context.
 */
namespace OblaLio
{
    public interface IAllOverFeatureDef : IFeatureDef
    {
        /// <inheritdoc />
        new IAllOverFeature GetEvaluation(IEvalContext context);
    }
}
