/*
 * Declares a sketch curve that belongs to a mesh section sketch. It combines the sketch-curve,
 * appearance, bounding, transform and moniker contracts with a link back to the sketch that owns
 * it.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio
{
    /// <summary>
    /// Parent is the only member added to those inherited from the listed interfaces.
    /// </summary>
    public interface IMeshSectionCurve : ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings, IHasMoniker<IMeshSectionCurve> {
        /// <summary>
        /// Get the mesh section sketch that holds this curve
        /// </summary>
        IMeshSectionSketch Parent { get; }
    }
}
