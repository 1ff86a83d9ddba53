/*
 * Gives tool plugins a do-nothing base for the plugin, mouse and custom-render interfaces, so a
 * subclass overrides only what it needs. Every default declines: both cancel calls,
 * UpdateSelectionFirst and Render return false, no radial menu page is offered, and the three
 * mouse handlers ignore their input.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public abstract class BasePlugin : IToolPlugin, IMouseHandler, ICustomRender
    {
        /// <summary>
        /// Backing field for IsEnabled; it starts false until a caller sets it.
        /// </summary>
        private bool enabled;

        public virtual bool IsEnabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        public virtual bool CancelInteraction()
        {
            return false;
        }

        public virtual bool CancelMode()
        {
            return false;
        }

        public virtual IRadialMenuPage GetRadialMenuPage()
        {
            return null;
        }

        public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public virtual bool UpdateSelectionFirst
        {
            get
            {
                return false;
            }
        }

        public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }
    }
}
