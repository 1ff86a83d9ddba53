/*
 * Base for mouse-drag view navigation. Each handler keeps the scene it changes and receives a
 * CursorRay on button down, on every move and on button up, plus a render call for any overlay.
 */
using System.Drawing;

using OblaLio.Geometry;

namespace Preview
{
    public abstract class NavigationHandler
    {
        protected Scene scene;

        public NavigationHandler(Scene scene)
        {
            this.scene = scene;
        }

        public abstract void MouseDown(CursorRay cursorRay);
        public abstract void MouseMove(CursorRay cursorRay);
        public abstract void MouseUp(CursorRay cursorRay);
        public abstract void OnRender(Graphics graphics);
    }
}
