using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Writes the script text that recreates a sketch when it is recorded: its activation, curves, constraints,
    /// dimensions and mirror lines. One per API version (IScriptGeneratorManager.GetSketchGenerator).
    /// </summary>
    public interface ISketchScriptGeneratorBase
    {
        string GenerateScriptForActivateSketch(IDatum datum, IDCMSketchCurveContainer sketchContainer);

        string GenerateScriptForSketch(ISketchCurve sketchCurve, IPlane selPlane);

        string GenerateConstructionScriptForSketch(ISketchCurve sketchCurve);

        string GenerateMirrorScriptForSketch(ISketchCurve sketchCurve);

        string GenerateScriptForConstraint(ISketchConstraintProxy sketchConstraint);

        string GenerateScriptForDimension(IDimensionPresentation dimPresent, IDatum selDatum, bool withValue);

        /// <summary>
        /// Sets the dimension to an expression; unit is the kind of value it holds.
        /// </summary>
        string GenerateScriptForSetDimension(IDimension dimension, string value, int count, OblaLio.OptionValueType? unit);

        string GenerateScriptForSetDimension(IDimension dimension, double value, int count);

        /// <summary>
        /// The script that ends the sketch on the datum.
        /// </summary>
        string GeneratePostScript(IDatum selDatum);

        /// <summary>
        /// The script of the given curves of a sketch, the constraints among them and the dimensions, on the
        /// sketch's datum.
        /// </summary>
        string OnDemandGenerateScript(System.Collections.Generic.IList<ISketchCurve> selCurves, IDatum selDatum, System.Collections.Generic.IList<ISketchConstraintProxy> constraints, System.Collections.Generic.IList<IDimensionPresentation> dimensionPresentations);
    }
}
