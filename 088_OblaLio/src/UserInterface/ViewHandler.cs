/*
 * Base class for view interaction handlers. It keeps only its window's id and looks the window up
 * again on each access. It offers empty virtual mouse, key, render and cancel hooks and a default
 * cursor, and derived handlers override the ones they need.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class ViewHandler: IViewHandler
    {
        private readonly int windowId;
        public ViewHandler(IInteractionWindow window)
        {
            // A null window is stored as the id -1, so every later lookup goes through FindWindow
            // with that id.
            windowId = window == null ? -1 : window.Id;
        }

        public IInteractionWindow Window
        {
            get { return InteractionWindow.FindWindow(windowId); }
        }

        protected GraphicsScene ActiveView
        {
            get
            {
                var window = Window;
                // When the window lookup gives null, ActiveView is null too, so overrides that use
                // it have to handle that case.
                return window == null ? null : window.ActiveView;
            }
        }

        public virtual void MouseDown(ICursorRay cursorRay, EventArgs args)
        {
        }

        public virtual void MouseMove(ICursorRay cursorRay)
        {
        }

        public virtual void MouseUp(ICursorRay cursorRay)
        {
        }

        public virtual void OnRender(IGraphics graphics)
        {
        }

        public virtual void KeyDown(object sender, KeyEventArgs e)
        {
        }

        public virtual void KeyUp(object sender, KeyEventArgs e)
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual Cursor Cursor
        {
            get { return Cursors.Default; }
        }

        public virtual bool IsTransient
        {
            get { return false; }
            // The setter discards the value and the getter always returns false, so a derived
            // handler that needs the flag must override both.
            set { }
        }
    }
}
