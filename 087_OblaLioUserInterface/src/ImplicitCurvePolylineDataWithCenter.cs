/*
 * Centered polyline data that stores the curve's update-state object when built. It counts as
 * current only while the curve returns that same reference, since == on interface types compares
 * references.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class ImplicitCurvePolylineDataWithCenter : CurvePolylineDataWithCenter
    {
        private readonly IUpdateState updateState;

        public ImplicitCurvePolylineDataWithCenter(ISketchCurve sketchCurve, int quality, Point3D center)
            : base(sketchCurve, quality, center)
        {
            this.updateState = sketchCurve.UpdateState;
        }

        public override bool IsUpToDateWith(ISketchCurve curve)
        {
            return ((curve.UpdateState == updateState));
        }
    }
}
