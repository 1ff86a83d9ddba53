/*
 * Draws the live sketch curves among a proxy's items, each through the scene in primary style, but
 * only when the proxy itself is alive. Items that are not sketch curves, or are not alive, are
 * left out, and the proxy is never hit.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ISketchCurveGroupProxy))]
    public class SketchCurveGroupProxyDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var masterProxy = data.Master as ISketchCurveGroupProxy;
            if (!NominalHelper.IsAlive(masterProxy)) return;

            // The filter is lazy, so Any and the loop each run it again over the items and
            // re-check liveness.
            var validSketchCurves = masterProxy.Items.OfType<ISketchCurve>().Where(sketchCurve => NominalHelper.IsAlive(sketchCurve));

            if(!validSketchCurves.Any()) return;

            foreach(var sketchCurve in validSketchCurves)
               data.Scene.DrawObject(sketchCurve, SelectionStyle.Primary);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
