/*
 * Forwards mouse double-click events of whichever interaction window is active to one handler,
 * passing the sender and arguments unchanged. The base class moves the subscription whenever the
 * active window changes.
 */
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class WatchMouseDoubleClick : WatchActiveWindowPropertyBase
    {
        private readonly MouseEventHandler handler;

        public WatchMouseDoubleClick(MouseEventHandler handler)
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.MouseDoubleClick += this.window_MouseDoubleClick;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.MouseDoubleClick -= this.window_MouseDoubleClick;
            }
        }

        /// <summary>
        /// The handler is readonly but can be null, either when null was passed or before the
        /// constructor body runs; either way the event is ignored.
        /// </summary>
        private void window_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (handler == null)
            {
                return;
            }

            handler(sender, e);
        }
    }
}
