/*
 * Declares an occurrence of an ISSDimensionPresentation that is also an IDimensionPresentationOcc
 * and an ITransformOcc, and is registered as an occurrence of several of the presentation's
 * interfaces, so code that sees it as an IPlanarEvaluation, IAnnotationBase, IHasLayer or
 * dimension-curve evaluation can also treat it as an occurrence of that interface.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface ISSDimensionPresentationOcc : ISSDimensionPresentation, IDimensionPresentation, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLocking, IHasColor, IHasLineWeight, IHasMoniker<IDimensionPresentation>, IEvaluationWithDimensionCurve, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IHasMoniker<IEvaluationWithDimensionCurve>, IAnnotationBase, IBounded, IViewRelatedAnnotation, IHasDrawingViewReferences, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IHasDimensionProxy, IOccurrence<ISSDimensionPresentation>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IPlanarEvaluation>, IDimensionPresentationOcc, IOccurrence<IDimensionPresentation>, ITransformOcc, IOccurrence<IAnnotationBase>, IOccurrence<IHasLayer>, IOccurrence<IEvaluationWithDimensionCurve>
    {
        /// <summary>
        /// Both return the full presentation type, not one of the narrower interfaces the
        /// occurrence is also registered under.
        /// </summary>
        ISSDimensionPresentation Original { get; }
        ISSDimensionPresentation Master { get; }
    }




}
