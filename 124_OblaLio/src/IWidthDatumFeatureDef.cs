/*
 * Declares the definition of a width datum feature, whose GetEvaluation gives its evaluation in a
 * context.
 */
namespace OblaLio
{
    public interface IWidthDatumFeatureDef : IDatumFeatureDef, IVersionedDefinition, IDefinition, System.ICloneable, IHasLayerDef, IHasVisibilityDef
    {
        IWidthDatumFeature GetEvaluation(IEvalContext context);
    }
}
