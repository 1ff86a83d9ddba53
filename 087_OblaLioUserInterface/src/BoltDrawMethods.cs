/*
 * Draws a bolt and tests whether a cursor ray picks it. Draw takes the bolt's colour from the
 * scene's visual overrides and hands it to the scene's bolt-curve drawing. GetSelectionHit builds
 * bolt polylines from the active scene's bolt graphics settings and returns a hit on the first
 * polyline the ray touches.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    #region Draw methods

    /// <summary>
    /// Implementation of draw methods for node.
    /// </summary>
    [OblaLio.Extension(typeof(IBolt))]
    class BoltDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;
            // Master must be an IBolt, or this cast throws.
            IBolt bolt = (IBolt)data.Master;
            IHasVisualOverride overrideObject = scene.VisualOverrides;

            Color color = AppearanceHelper.GetColor(bolt, overrideObject);
            scene.DrawBoltCurve(bolt, color, Color.Magenta, selectionStyle, scene.HostWindow.BoltGraphics);
        }

        #endregion

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IBolt bolt = subject as IBolt;
            Point3D locHit;
            IList<Point3D[]> polylines = GraphicsScene.CreateBoltPolyLines(bolt, bolt.GetProperties(), GraphicsSceneContext.ActiveScene.HostWindow.BoltGraphics, false);
            if (polylines == null)
                return SelectionHit.Empty;
            foreach (Point3D[] polyLine in polylines)
            {
                // Polylines are tested in order and the first one within the ray's hit radius
                // wins; its parameter is the hit point projected onto the ray, so it gives the
                // position along the ray.
                if (CursorRay.IsSelectPolyline(cursorRay, polyLine, out locHit))
                    return new SelectionHit(bolt, locHit, ((IHasCurve)cursorRay.Ray).ProjectPoint(locHit).Param);
            }
            // Reached when no polyline lies within the hit radius.
            return SelectionHit.Empty;
        }

        /// <summary>
        /// True if rendering of children objects are clipped by overall bounding box.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            // Returning false means children are never skipped by a bounding-box test.
            return false;
        }

        /// <summary>
        /// True if rendering of annotation is clipped inside view bounding box.
        /// </summary>
        public bool RenderingIsClipped
        {
            get
            {
                return false;
            }
        }
    }

    #endregion
}
