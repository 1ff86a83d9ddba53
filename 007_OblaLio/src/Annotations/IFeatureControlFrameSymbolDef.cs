/*
 * Defines an editable feature control frame symbol. It holds text run properties and monikers to a
 * feature control frame and a dimension presentation, and evaluates to IFeatureControlFrameSymbol
 * for a context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;

  public interface IFeatureControlFrameSymbolDef : IDefinition, ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<IFeatureControlFrameSymbol>, IEvaluationProvider
  {
    IFeatureControlFrameSymbol GetEvaluation(IEvalContext context);

    ITextRunProperties TextProperties { get; set; }

    IMoniker<IFeatureControlFrame> FeatureControlFrameMoniker { get; }

    IMoniker<IDimensionPresentation> DimensionPresentationMoniker { get; }
  }
}
