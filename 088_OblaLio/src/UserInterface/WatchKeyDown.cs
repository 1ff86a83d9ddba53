/*
 * Forwards KeyDown events of whichever interaction window is active to one handler, passing the
 * original sender and arguments unchanged. The base class moves the subscription whenever the
 * active window changes.
 */
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class WatchKeyDown : WatchActiveWindowPropertyBase
    {
        private KeyEventHandler handler;

        public WatchKeyDown(KeyEventHandler handler)
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.KeyDown += window_KeyDown;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.KeyDown -= window_KeyDown;
            }
        }

        /// <summary>
        /// A null handler turns the event into a no-op; this can happen before the constructor has
        /// assigned it.
        /// </summary>
        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            if (handler == null)
            {
                return;
            }

            handler(sender, e);
        }
    }
}
