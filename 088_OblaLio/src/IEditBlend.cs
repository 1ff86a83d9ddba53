/*
 * IEditBlend reports whether an object is an edit blend and exposes it, while two internal
 * interfaces combine edit-blend sketch and curve contracts with IOccurrence of the same type.
 */
using OblaLio.Geometry;

namespace OblaLio
{
    public interface IEditBlend
    {
        bool IsEditBlend();
        EditBlend EditBlend { get; }
    }

    internal interface IEditBlendSketchOcc : Sketch.IEditBlendSketch, Sketch.ISketchCurveContainerOcc, IOccurrence<Sketch.IEditBlendSketch>
    {
        /// <summary>
        /// The new keyword hides the inherited Original so it is typed as the edit-blend sketch;
        /// Master sits alongside it with the same type.
        /// </summary>
        new Sketch.IEditBlendSketch Original { get; }
        Sketch.IEditBlendSketch Master { get; }
    }

    internal interface IEditBlendSketchCurveOcc : Sketch.IEditBlendSketchCurve, IOccurrence<Sketch.IEditBlendSketchCurve>
    {
        new Sketch.IEditBlendSketchCurve Original { get; }
        Sketch.IEditBlendSketchCurve Master { get; }
    }
}
