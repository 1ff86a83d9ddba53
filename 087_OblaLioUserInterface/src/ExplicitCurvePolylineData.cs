/*
 * Polyline data for a sketch curve with no center. It records the curve definition's UpdateState
 * at construction and counts as current only while the definition still reports an equal
 * UpdateState.
 */
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class ExplicitCurvePolylineData : SketchCurvePolylineData
    {
        private readonly ObjectId defUpdateState;

        public ExplicitCurvePolylineData(ISketchCurve sketchCurve, int quality)
            : base(sketchCurve, sketchCurve.TrimmedCurve, (null), quality)
        {
            this.defUpdateState = ((IDefinition)sketchCurve.Definition).UpdateState;
        }

        public override bool IsUpToDateWith(ISketchCurve curve)
        {
            return (curve.Definition.UpdateState == this.defUpdateState);
        }
    }
}
