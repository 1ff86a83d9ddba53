/*
 * Draws the creases of a sheet-metal cross break as layered thick lines and offers a static ray
 * test against its crease geometry. Draw sets the blend and depth state and draws every crease
 * twice in a first pass. It then flushes, switches the render and depth state, draws the creases
 * twice again with more opaque colours and restores the saved states. Both passes choose their
 * colours by the same three-way test on the selection style and the scene's preselection flag.
 * GetSelectionHit returns null, so the static method is the only ray test here.
 */
using System.Drawing;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Collections;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    [Extension(typeof(OblaLio.SheetMetal.ISheetMetalCrossBreak))]//DM Handles sheet metal hierarchy
    public class SheetMetalCrossBreakDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            ISheetMetalCrossBreak? crossBreak = data.Master as ISheetMetalCrossBreak;
            if (crossBreak == null)
                return;

            ISheetMetalCrossBreak? crossBreakOcc = data.Occurrence as ISheetMetalCrossBreak;
            SelectionStyle selectionStyle = data.SelectionStyle;
            GraphicsScene scene = data.Scene;


            // Thick line drawing begins before the states change and ends only after the second
            // pass, so both passes share one thick line session.
            Gx.Device.BeginThickLine(false, false);
            // The previous blend and depth states returned here are kept so they can be put back
            // at the end of Draw.
            int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depth = Gx.Device.SetDepthState(Device.DepthState0);

            // Highlight without primary, secondary or custom selection gets blue and white, and
            // highlight combined with one of those gets white and black only while the scene
            // reports a preselection change; every other case falls to the plain white and black
            // branch.
            if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondaryOrCustom)
            {
                // Each branch uses two loops rather than one, so every crease receives its first
                // stroke before any crease receives the second.
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -5, Color.FromArgb(80, Color.Blue));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -4, Color.FromArgb(120, Color.White));
                }
            }
            else if (selectionStyle.IsHighlightOrCustomHighlight && selectionStyle.IsPrimaryOrSecondaryOrCustom && scene.IsPreselectionChanged)
            {
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -6, Color.FromArgb(80, Color.White));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -4, Color.FromArgb(120, Color.Black));
                }
            }
            else
            {
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -5, Color.FromArgb(120, Color.White));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -3, Color.FromArgb(120, Color.Black));
                }
            }
            
            // Lines queued in the first pass are flushed here, before the render and depth states
            // change for the second pass.
            Gx.Device.FlushThickLine();

            // The previous render state is saved so it can be restored once the second pass is
            // done.
            int i_Mode = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);

            Gx.Device.SetDepthState(Device.DepthState2);

            // This is the same branch test as the first pass, with alpha raised in each case, for
            // example from 80 to 120 and from 120 to 180 in the highlight-only branch.
            if (selectionStyle.IsHighlightOrCustomHighlight && !selectionStyle.IsPrimaryOrSecondaryOrCustom)
            {
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -5, Color.FromArgb(120, Color.Blue));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -4, Color.FromArgb(180, Color.White));
                }
            }
            else if (selectionStyle.IsHighlightOrCustomHighlight && selectionStyle.IsPrimaryOrSecondaryOrCustom && scene.IsPreselectionChanged)
            {
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -6, Color.FromArgb(120, Color.White));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -4, Color.FromArgb(180, Color.Black));
                }
            }
            else
            {
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -5, Color.FromArgb(180, Color.White));
                }
                foreach (var curve in crossBreak.Creases)
                {
                    var polyline = curve.GetPolyline(PolylineAccuracy.Fine);
                    Gx.Device.DrawThickPolyLine(polyline, -3, Color.FromArgb(180, Color.Black));
                }
            }

            // States are restored in the reverse of the order they were set: render, depth, then
            // blend.
            Gx.Device.EndThickLine();
            Gx.Device.SetRenderState(i_Mode);
            Gx.Device.SetDepthState(depth);
            Gx.Device.SetBlendState(blend);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            //No official selection-by-click on SM cut feature now.
            return null;
        }

        /// <summary>
        /// Tests the cursor ray against the crease curves after mapping each one through transform,
        /// and reports the hit point and its parameter along the ray. It fails at once when not
        /// visible, or when OffsetCreases is null or empty, even if Creases has curves.
        /// </summary>
        public static bool TrySelectSheetMetalCrossBreakGeometry(ISheetMetalCrossBreak crossBreakOcc, ICursorRay cursorRay, bool visible, Matrix transform, out Point3D selPoint, out double distanceAlong)
        {
            if (!visible)
            {
                return TryGetHelper.Failed(out selPoint, out distanceAlong);
            }

            if(crossBreakOcc.OffsetCreases == null || crossBreakOcc.OffsetCreases.IsEmpty())
            {
                return TryGetHelper.Failed(out selPoint, out distanceAlong);
            }

            // Curves come from Walk.Over over Creases and OffsetCreases; the first curve that is
            // not a line ends the whole search with failure, even if a later curve would be hit.
            foreach (var creases in Walk.Over(crossBreakOcc.Creases, crossBreakOcc.OffsetCreases))
            {
                ITrimmedCurve transformedCurve = TrimmedCurve.Create(creases, transform);
                if (transformedCurve.GetCurve<ILine>() == null)
                {//only handling linear
                    return TryGetHelper.Failed(out selPoint, out distanceAlong);
                }

                // Each linear curve is tested as a two-point polyline from its transformed start
                // point to its transformed end point.
                Point3D[] points = new Point3D[2];
                points[0] = transformedCurve.StartPoint;
                points[1] = transformedCurve.EndPoint;
                if (CursorRay.IsSelectPolyline(cursorRay, points, out selPoint))
                {
                    distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                    return true;
                }
            }

            return TryGetHelper.Failed(out selPoint, out distanceAlong);

        }
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            //no work to do before delegation
            //Return false to indicate that do NOT delegate to children
            return false;
        }

        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }

        #endregion
    }
}
