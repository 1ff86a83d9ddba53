/*
 * Describes an occurrence of a feature control frame symbol, adding the occurrence and
 * transform-occurrence contracts to the symbol's own. Original and Master are redeclared with the
 * concrete symbol type, so callers avoid casting from the general occurrence interfaces.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IFeatureControlFrameSymbolOcc : IFeatureControlFrameSymbol, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeatureControlFrameSymbol>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, IDeleteParent, IOccurrence<IFeatureControlFrameSymbol>, IOccurrence, IHasMoniker<IOccurrence>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
  {
    IFeatureControlFrameSymbol Original { get; }

    IFeatureControlFrameSymbol Master { get; }
  }
}
