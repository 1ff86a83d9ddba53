/*
 * Declares an occurrence of a mesh section curve. It is both an IMeshSectionCurve and a sketch
 * curve occurrence, so it can be used where either is expected, and it reaches the underlying
 * curve through Original and Master.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    public interface IMeshSectionCurveOcc : ISketchCurveOcc, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings, IOccurrence<ISketchCurve>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasCurveProxy>, IOccurrence<ISegment>, IOccurrence<IGeometric>, IOccurrence<IBoundedGeometric>, ISketchCurveAppearanceBaseOcc, IOccurrence<IHasLayer>, ITransformOcc, IMeshSectionCurve, IHasMoniker<IMeshSectionCurve>, IOccurrence<IMeshSectionCurve> {
        
        /// <summary>
        /// Typed as IMeshSectionCurve, so the Parent sketch can be reached without a cast.
        /// </summary>
        IMeshSectionCurve Original { get; }
        
        IMeshSectionCurve Master { get; }
    }
}
