/*
 * Zooms by vertical drag about the point where the button went down. MouseDown stores that screen
 * point, the projection, and the model point under it at depth 0. Each move passes ZoomView a
 * factor together with these stored values, so every move is computed from the state at button
 * down.
 */
using System;
using System.Drawing;

using OblaLio.Geometry;

namespace Preview
{
    public class NavigationZoomHandler : NavigationHandler
    {
        Point downScreenpoint;
        Point3D downModelpoint;
        Matrix oldProjection;

        public NavigationZoomHandler(Scene scene) : base(scene)
        {
        }

        public override void MouseDown(CursorRay cursorRay)
        {
            downScreenpoint = cursorRay.CursorPoint;
            this.oldProjection = scene.Projection;
            downModelpoint = new Point3D(downScreenpoint.X, downScreenpoint.Y, 0);
            scene.Unproject(ref downModelpoint);
        }

        public override void MouseMove(CursorRay cursorRay)
        {
            Point cursorPoint = cursorRay.CursorPoint;

            // The factor is exponential in the vertical offset. No offset gives 1; 160 pixels down
            // (screen y grows downward) gives e, and 160 pixels up gives 1/e. Dragging back to the
            // start therefore restores the factor 1.
            double zoom = Math.Exp((cursorPoint.Y - downScreenpoint.Y) / 160.0);
            scene.ZoomView(zoom, downScreenpoint, downModelpoint, oldProjection);
        }

        public override void MouseUp(CursorRay cursorRay)
        {
        }

        public override void OnRender(Graphics graphics)
        {
        }
    }
}
