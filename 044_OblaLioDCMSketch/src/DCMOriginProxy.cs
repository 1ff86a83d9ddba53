/*
 * Adds no behaviour of its own; all point handling comes from DCMPointProxy.
 */
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMOriginProxy : DCMPointProxy
    {
        public DCMOriginProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve)
            : base(dcmProvider, sketchCurve)
        {
        }
    }
}
