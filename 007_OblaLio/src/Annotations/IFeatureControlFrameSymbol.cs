/*
 * Describes an evaluated feature control frame symbol annotation. It joins the full annotation
 * contract with typed access to its definition, its feature control frame and its dimension
 * presentation. A presentation object holds the drawable layout. Its text run properties can be
 * set on the evaluation as well as on the definition.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IFeatureControlFrameSymbol : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeatureControlFrameSymbol>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, OblaLio.Geometry.IBounded, IDeleteParent
  {
    IMoniker<IFeatureControlFrameSymbol> Moniker { get; }

    IMoniker<IFeatureControlFrameSymbol> GetTargetMoniker(IEvalContext sourceContext);

    IFeatureControlFrameSymbolDef Definition { get; }

    ITextRunProperties TextProperties { get; set; }

    IFeatureControlFrame FeatureControlFrame { get; }

    IDimensionPresentation DimensionPresentation { get; }

    /// <summary>
    /// This supplies the lines, size, bounding box and the handles for the parts of the frame.
    /// </summary>
    IFeatureControlFrameSymbolPresentation Presentation { get; }
  }
}
