/*
 * Draws a beam and hit-tests it for selection, as the draw-methods extension registered for IBeam.
 * Draw picks the beam color and passes it to the scene's beam drawing. When the beam backs a
 * sketch curve, the color comes from that curve's line-style data; otherwise it comes from the
 * beam's own appearance. Both paths apply the scene's visual overrides. Selection looks up the
 * beam's display record in the graphics scene context and tests the cursor ray against its wire
 * polyline.
 */
#region Using directives

using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

#endregion

namespace OblaLio.UserInterface
{
    [Extension(typeof(IBeam))]
    class BeamDrawMethods : IDrawMethods
    {
        #region IDrawMethods members

        public void Draw(DrawMethodsParams data)
        {
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;
            IBeam beam = (IBeam)data.Master;
            IHasVisualOverride overrides = scene.VisualOverrides;

            //Determine if beam is sketch curve
            ISketchCurve sketchCurve;
            // Only the out value matters here: a null curve sends the beam to its own appearance
            // color below.
            CurveFolder.TryGetSketchCurveFromBeam(beam, out sketchCurve);
            System.Drawing.Color beamColor;
            if (sketchCurve == null)
            {
                beamColor = AppearanceHelper.GetColor(beam as IHasColor, overrides);
            }
            else
            {
                beamColor = ObjectLineStyleData.GetCurveColor(sketchCurve, overrides);
            }

            scene.DrawBeam(beam, beamColor, selectionStyle);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IBeam beam = subject as IBeam;
            BeamDisplay beamDisplay;
            // Without a display record there is no wire to test, so the empty hit is returned.
            if (GraphicsSceneContext.TryGetBeamDisplay(beam, out beamDisplay))
            {
                Point3D sketchLocation;
                if (CursorRay.IsSelectPolyline(cursorRay, beamDisplay.wire, out sketchLocation))
                {
                    // The hit parameter is where the picked polyline point projects onto the
                    // cursor ray.
                    double param = cursorRay.Ray.ProjectPoint(sketchLocation).Param;
                    return new SelectionHit(beam, sketchLocation, param);
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Never rejects, so children are always considered.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        #endregion
    }
}
