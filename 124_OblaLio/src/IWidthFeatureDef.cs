/*
 * Declares a width feature's definition, whose GetEvaluation gives its evaluation in a context.
 */
namespace OblaLio
{
    public interface IWidthFeatureDef : IFeatureDef, IVersionedDefinition, IDefinition, System.ICloneable, IHasLayerDef, IHasVisibilityDef
    {
        IWidthFeature GetEvaluation(IEvalContext context);
    }
}
