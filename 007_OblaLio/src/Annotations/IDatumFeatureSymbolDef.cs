/*
 * Defines the editable definition of a datum feature symbol annotation. It combines the
 * annotation, layer, colour, visibility, locking and line-weight definition contracts. It links to
 * a datum feature and a dimension presentation through monikers, and yields an evaluated
 * IDatumFeatureSymbol for a given evaluation context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;

  public interface IDatumFeatureSymbolDef : IDefinition, ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<IDatumFeatureSymbol>, IEvaluationProvider
  {
    /// <summary>
    /// Unlike the parameterless Evaluation inherited from
    /// IEvaluationProvider&lt;IDatumFeatureSymbol&gt;, this takes the evaluation context
    /// explicitly.
    /// </summary>
    IDatumFeatureSymbol GetEvaluation(IEvalContext context);

    IMoniker<IDatumFeature> DatumFeatureMoniker { get; }

    IMoniker<IDimensionPresentation> DimensionPresentationMoniker { get; }

    IText Label { get; }

    bool FilledTriangle { get; set; }
  }
}
