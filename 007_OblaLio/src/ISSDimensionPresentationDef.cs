/*
 * Defines a dimension presentation with layer, visibility, locking, color, line weight and texts,
 * tracks its references, and yields an ISSDimensionPresentation through GetEvaluation.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using System;

    public interface ISSDimensionPresentationDef : IDimensionPresentationDef, IHasLayerDef, IDefinition, ICloneable, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IDefinitionWithTrackedReferences, IHasTextsDef, IHasTexts
    {
        ISSDimensionPresentation GetEvaluation(IEvalContext context);


    }
}
