/*
 * Draws a sketch curve group by drawing each of its curves with the draw methods looked up for
 * ISketchCurve. The curves come from the occurrence when it is a group occurrence, otherwise from
 * the master. Nothing is drawn when the master is not alive or has no curves, and the group itself
 * is never hit.
 */
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ISketchCurveGroup))]
    public class SketchCurveGroupDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var masterGroup = data.Master as ISketchCurveGroup;
            if (!NominalHelper.IsAlive(masterGroup)) return;

            var occGroup = data.Occurrence as ISketchCurveGroupOcc;
            var sketchCurves = occGroup != null ? occGroup.SketchCurves : masterGroup.SketchCurves;

            if (!sketchCurves.Any()) return;

            // One draw-methods object is looked up once and reused for every curve.
            IDrawMethods sketchCurveDrawMethods = DrawMethods.Manager.GetExtension(typeof(ISketchCurve));

            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                // Each curve is drawn with its master and itself as the occurrence, always in
                // primary style, whatever the group's selection style.
                sketchCurveDrawMethods.Draw(new DrawMethodsParams(Occurrence.GetMaster(sketchCurve), sketchCurve,
                    data.Scene, SelectionStyle.Primary, null));
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // Null means no hit.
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
