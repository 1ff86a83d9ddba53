/*
 * Declares a sketch curve container that belongs to a nominal body and splits its sweep curves
 * into a profile list and a path list. GetSweepCurve and GetSweepTrimmedCurve look up a curve by a
 * Pair<bool, int>. That is the same type the sweep curves use as their implicit eval index.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A sketch curve associated to a Nominal Body
    /// <para>
    /// Inheritance: ISketchCurveContainer, IEvaluation, IDeleteStateProvider, IBounded
    /// </para>
    /// </summary>
    public interface ISweepCurveSketch : ISketchCurveContainer, global::OblaLio.IHasMoniker<ISweepCurveSketch>
    {
        new global::OblaLio.INominalBody Parent { get; set; }
        global::System.Collections.Generic.ICollection<global::OblaLio.Sketch.ISweepSketchCurve> ProfileCurves { get; }
        global::System.Collections.Generic.ICollection<global::OblaLio.Sketch.ISweepSketchCurve> PathCurves { get; }
        global::OblaLio.Sketch.ISweepSketchCurve GetSweepCurve(global::OblaLio.Collections.Pair<bool, int> index);
        global::OblaLio.Geometry.ITrimmedCurve GetSweepTrimmedCurve(global::OblaLio.Collections.Pair<bool, int> index);
    }

    /// <summary>
    /// The Occ form is internal, so only this assembly can see it, and it redeclares Original and
    /// Master with new.
    /// </summary>
    internal interface ISweepCurveSketchOcc : ISweepCurveSketch, ISketchCurveContainerOcc, global::OblaLio.IOccurrence<ISweepCurveSketch>
    {
        new ISweepCurveSketch Original { get; }
        new ISweepCurveSketch Master { get; }
    }
}
