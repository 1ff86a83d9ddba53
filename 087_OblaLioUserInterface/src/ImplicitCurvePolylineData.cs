/*
 * Polyline data for a sketch curve with no center. It keeps the curve's own update-state object
 * and stays current while the curve returns that same reference, because == on interfaces compares
 * references.
 */
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class ImplicitCurvePolylineData : SketchCurvePolylineData
    {
        private readonly IUpdateState updateState;

        public ImplicitCurvePolylineData(ISketchCurve sketchCurve, int quality)
            : base(sketchCurve, sketchCurve.TrimmedCurve, (null), quality)
        {
            this.updateState = sketchCurve.UpdateState;
        }

        public override bool IsUpToDateWith(ISketchCurve curve)
        {
            return (curve.UpdateState == this.updateState);
        }
    }
}
