/*
 * Declares an occurrence of an IUVSketchCurve, gathering the curve, appearance, visibility,
 * geometric and occurrence interfaces into one type, so a single object serves wherever any of
 * them is asked for.
 */
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.Sketch
{
    public interface IUVSketchCurveOcc : IUVSketchCurve, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings, IHasMoniker<IUVSketchCurve>, IHasImplicitEvalIndex<Pair<UorV, int>>, IHasImplicitEvalIndex, IOccurrence<IUVSketchCurve>, IOccurrence, IHasMoniker<IOccurrence>
    {
        /// <summary>
        /// Both Original and Master are typed as IUVSketchCurve rather than as the occurrence
        /// interface.
        /// </summary>
        IUVSketchCurve Original { get; }

        IUVSketchCurve Master { get; }
    }
}
