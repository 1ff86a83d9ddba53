/*
 * Declares a dimension presentation with layer, visibility, locking, color, line weight, detail
 * settings, drawing view references and a dimension proxy, adding one read-only GetVisibleOverride
 * flag; ISSDimensionPresentationOcc and the definition's GetEvaluation build on it.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

    public interface ISSDimensionPresentation : IDimensionPresentation, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLocking, IHasColor, IHasLineWeight, IHasMoniker<IDimensionPresentation>, IEvaluationWithDimensionCurve, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IValidEvaluation, IHasMoniker<IEvaluationWithDimensionCurve>, IAnnotationBase, IBounded, IViewRelatedAnnotation, IHasDrawingViewReferences, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IHasDimensionProxy
    {
        bool GetVisibleOverride { get; }

    }




}
