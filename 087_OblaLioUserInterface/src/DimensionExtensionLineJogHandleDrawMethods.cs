/*
 * Draws and hit-tests a jog handle on a dimension extension line, and both Draw and
 * GetSelectionHit first need the handle's location. A handle with Index -1 stands for a
 * foreshortened centre cross, whose arms TryGetForeshortenedCenterCross builds in the
 * presentation's plane. Any other index is shown as a sprite and picked as a point. Selecting an
 * Index -1 handle tries the cross arms first and then falls back to the point test at the
 * location.
 */
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.UserInterface
{
    [Extension(typeof(IDimensionExtensionLineJogHandle))]
    class DimensionExtensionLineJogHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            IDimensionExtensionLineJogHandle mouseOver = (IDimensionExtensionLineJogHandle)subject;
            Point3D location;
            if (!mouseOver.TryGetLocation(out location))
                return;

            // Only Index -1 takes the centre-cross path; every other index draws the sprite.
            if (mouseOver.Index == -1)
            {
                // Special case for rendering foreshortened center crosses.

                IDimensionGraphics parentGraphics = mouseOver.Parent;
                // A missing link anywhere from graphics to presentation to plane ends drawing
                // silently.
                if (parentGraphics == null || scene == null)
                    return;

                IDimensionPresentation presentation = parentGraphics.Parent;
                if (presentation == null)
                    return;

                IPlane plane = presentation.Plane;
                if (plane == null)
                    return;

                IDetailSettings settings = DetailSettingsHelper.GetSettings(presentation);
                Color lineColor = AppearanceHelper.GetColor(presentation, scene.VisualOverrides);

                double overrideLineWeight;
                double? screenLineWeight;
                double lineWeightGamma;
                LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, presentation, scene.VisualOverrides, null, false,
                                                               out overrideLineWeight, out screenLineWeight, out lineWeightGamma);
                bool useLineWeight = scene.IsLineWeightEnabled;
                // As in the other draw methods, a disabled or zero line weight forces the weight
                // to 0.0 and the flag off.
                if (!useLineWeight || Accuracy.LengthIsZero(overrideLineWeight))
                {
                    overrideLineWeight = 0.0;
                    useLineWeight = false;
                }

                IList<Point3D[]> pointChains;
                // The cross is drawn with the system solid style regardless of the settings, as
                // one group made of all its arms.
                if (TryGetForeshortenedCenterCross(settings, plane, location, out pointChains))
                {
                    scene.DrawAnnotationLines(SystemLineStyleId.SystemSolidId, new Point3D[][][] { CollectionHelper.ToArray(pointChains) }, false,
                        useLineWeight, overrideLineWeight, null, lineColor, selectionStyle);
                }
            }
            else
            {
                SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallLargeColoredHighlit.png", location);
            }
        }

        /// <summary>
        /// Succeeds only when settings and a plane are given and the half-size is positive. pline
        /// is set to the empty default list first, so it holds that list on every false return.
        /// </summary>
        public static bool TryGetForeshortenedCenterCross(IDetailSettings settings, IPlane plane, Point3D location,
            out IList<Point3D[]> pline)
        {
            pline = EmptyList<Point3D[]>.Default;

            if (settings == null || plane == null)
                return false;

            // The setting is a full size and is halved for the cross: 8.0 passes 4.0 to
            // GetCrossHairPolyline, while zero or negative sizes fail the positivity check.
            var size = settings.DefaultForeshortenedCenterSize / 2.0;
            if (!Accuracy.LengthIsPositive(size))
                return false;

            // The cross is laid out along the plane's X and Y directions around the location.
            pline = SketchRenderingHelper.GetCrossHairPolyline(size, location, plane.DirX, plane.DirY, 1.0);
            return true;
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // A ray of another type yields no hit rather than throwing.
            CursorRay cr = cursorRay as CursorRay;
            if (cr == null)
                return null;
            
            IDimensionExtensionLineJogHandle handle = (IDimensionExtensionLineJogHandle)subject;
            if (handle == null)
                return null;

            if (!handle.IsValid)
                return null;

            Point3D location;
            if (!handle.TryGetLocation(out location))
                return null;

            if (handle.Index == -1)
            {
                IDimensionGraphics parentGraphics = handle.Parent;
                if (parentGraphics != null)
                {
                    IDimensionPresentation presentation = parentGraphics.Parent;
                    if (presentation != null)
                    {
                        IPlane plane = presentation.Plane;
                        IList<Point3D[]> pointChains;
                        if (TryGetForeshortenedCenterCross(DetailSettingsHelper.GetSettings(handle), plane, location,
                            out pointChains))
                        {
                            // The first arm the cursor selects wins; arms are not compared by
                            // distance.
                            foreach (var c in pointChains)
                            {
                                Point3D newPoint;
                                if (CursorRay.IsSelectPolyline(cursorRay,c, out newPoint))
                                {
                                    double distance = cursorRay.Ray.ProjectPoint(newPoint).Param;
                                    return new SelectionHit(handle, newPoint, distance);
                                }
                            }
                        }
                    }
                }
            }

            // Reached for every index when nothing earlier returned, so an Index -1 handle whose
            // cross is missed or unavailable can still be picked at its location.
            if (CursorRay.IsSelectPoint(cursorRay, location))
            {
                double distance = cursorRay.Ray.ProjectPoint(location).Param;
                return new SelectionHit(handle, location, distance);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
