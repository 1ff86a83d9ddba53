/*
 * A base class for watching a scene's mouse events. Every handler is virtual and does nothing, so
 * a subclass overrides only the events it needs. Enter, hover, leave and capture-change return
 * nothing. Down, move, up, click, double-click and wheel return false unless overridden.
 */
using System;

namespace OblaLio.UserInterface
{
    public class InputEventWatch
    {
        public virtual void OnMouseEnter(GraphicsScene scene, EventArgs e)
        { }

        public virtual void OnMouseHover(GraphicsScene scene, EventArgs e)
        { }

        public virtual void OnMouseLeave(GraphicsScene scene, EventArgs e)
        { }

        public virtual void OnMouseCaptureChanged(GraphicsScene scene, EventArgs e)
        { }

        public virtual bool OnMouseDown(GraphicsScene scene, EventArgs e)
        { return false; }

        public virtual bool OnMouseMove(GraphicsScene scene, EventArgs e)
        { return false; }

        public virtual bool OnMouseUp(GraphicsScene scene, EventArgs e)
        { return false; }

        public virtual bool OnMouseClick(GraphicsScene scene, EventArgs e)
        { return false; }

        public virtual bool OnMouseDoubleClick(GraphicsScene scene, EventArgs e)
        { return false; }

        public virtual bool OnMouseWheel(GraphicsScene scene, EventArgs e)
        { return false; }
    }
}
