/*
 * Forwards MouseMove events of whichever interaction window is active to one handler, passing the
 * sender and arguments unchanged. The base class moves the subscription whenever the active window
 * changes.
 */
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class WatchMouseMove : WatchActiveWindowPropertyBase
    {
        private MouseEventHandler handler;

        public WatchMouseMove(MouseEventHandler handler) : base()
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.MouseMove += this.window_MouseMove;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.MouseMove -= this.window_MouseMove;
            }
        }

        /// <summary>
        /// A null handler turns the event into a no-op; this can happen before the constructor has
        /// assigned it.
        /// </summary>
        private void window_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.handler == null)
            {
                return;
            }

            this.handler(sender, e);
        }
    }
}
