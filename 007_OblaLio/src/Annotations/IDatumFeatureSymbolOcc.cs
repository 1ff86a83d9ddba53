/*
 * Describes an occurrence of a datum feature symbol. It carries the full annotation contract of
 * IDatumFeatureSymbol together with the generic occurrence, annotation-occurrence and
 * transform-occurrence contracts. Original and Master are redeclared with the concrete symbol
 * type, so callers reach the underlying symbol without casting from the more general occurrence
 * interfaces.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IDatumFeatureSymbolOcc : IDatumFeatureSymbol, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDatumFeatureSymbol>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, IOccurrence<IDatumFeatureSymbol>, IOccurrence, IHasMoniker<IOccurrence>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
  {
    IDatumFeatureSymbol Original { get; }

    IDatumFeatureSymbol Master { get; }
  }
}
