/*
 * Sketch curve contract that combines sketch, evaluation, geometric, bounding, display-attribute,
 * visibility, clipping and transform interfaces. It can supply monikers under several of those
 * interface views. Its only own member is a settable Parent evaluation. The occurrence variant
 * adds occurrence contracts and exposes Original and Master curves of the same curve interface.
 */
namespace OblaLio
{
    public interface ICustomObjectSketchCurve :
        Sketch.ISketchCurve,
        IEvaluation,
        IDeleteStateProvider,
        IHasMoniker<IEvaluation>,
        IHasMoniker<Sketch.ISketchCurve>,
        IHasCurveProxy,
        IHasMoniker<IHasCurveProxy>,
        Sketch.ISketchCurveAppearanceBase,
        IHasLayer,
        IHasVisibility,
        IHasColor,
        IHasLineStyle,
        IHasLineWeight,
        IHasOccurrenceVisibility,
        IUsesVisualOverrides,
        IHasMasterVisibility,
        IHasLinkedVisibility,
        IClip,
        IHasSuppressState,
        ISegment,
        IGeometric,
        IHasMoniker<IGeometric>,
        IBoundedGeometric,
        IHasMoniker<IBoundedGeometric>,
        Geometry.IBoundedSpatial,
        Geometry.IBounded,
        Geometry.ISpatial,
        Geometry.IHasExtremePoints,
        IHasMoniker<ISegment>,
        Geometry.ITransformable,
        IHasIntersectingSiblings,
        IHasMoniker<ICustomObjectSketchCurve>,
        IHasImplicitEvalIndex<Collections.Pair<bool, int>>,
        IHasImplicitEvalIndex
    {
        IEvaluation Parent { get; set; }
    }

    public interface ICustomObjectSketchCurveOcc :
        ICustomObjectSketchCurve,
        IOccurrence<ICustomObjectSketchCurve>,
        IOccurrence,
        IHasMoniker<IOccurrence>
    {
        ICustomObjectSketchCurve Original { get; }

        ICustomObjectSketchCurve Master { get; }
    }
}
