/*
 * Centered polyline data for a sketch curve. It records the curve definition's UpdateState when
 * built and reports itself current only while the definition's UpdateState still compares equal to
 * it.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class ExplicitCurvePolylineDataWithCenter : CurvePolylineDataWithCenter
    {
        private readonly ObjectId defUpdateState;

        public ExplicitCurvePolylineDataWithCenter(ISketchCurve sketchCurve, int quality, Point3D center)
            : base(sketchCurve, quality, center)
        {
            this.defUpdateState = ((IDefinition)sketchCurve.Definition).UpdateState;
        }

        public override bool IsUpToDateWith(ISketchCurve curve)
        {
            return (curve.Definition.UpdateState == this.defUpdateState);
        }
    }
}
