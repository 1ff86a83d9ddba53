using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A sketch curve may be assigned to a Nominal Body (Nominal). This curve knows its parent and its parent index, if any.
    /// <para>
    /// Inheritance: ISketchCurve, IEvaluation, IDeleteStateProvider, ITransformable, IBoundedGeometric, IHasVisibility, IHasColor
    /// </para>
    /// </summary>
    public interface ISweepSketchCurve : ISketchCurve, global::OblaLio.IHasMoniker<ISweepSketchCurve>, global::OblaLio.IHasImplicitEvalIndex<global::OblaLio.Collections.Pair<bool, int>>
    {
        /// <summary>
        /// Determine if it is a sweeping profile sketch curve, otherwise it is a sweeping path sketch curve.
        /// </summary>
        bool IsProfileCurve { get; }
        /// <summary>
        /// The owning sweep sketch; the implicit index of type Pair of bool and int locates this
        /// curve within it.
        /// </summary>
        global::OblaLio.Sketch.ISweepCurveSketch Parent { get; set; }
    }

    public interface ISweepSketchCurveOcc : ISweepSketchCurve, IOccurrence<ISweepSketchCurve>
    {
        global::OblaLio.Sketch.ISweepSketchCurve Original { get; }
        global::OblaLio.Sketch.ISweepSketchCurve Master { get; }
    }
}
