/*
 * Forwards KeyUp events of whichever interaction window is active to one handler, passing the
 * original sender and arguments unchanged. The base class moves the subscription whenever the
 * active window changes.
 */
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class WatchKeyUp : WatchActiveWindowPropertyBase
    {
        private KeyEventHandler handler;

        public WatchKeyUp(KeyEventHandler handler)
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.KeyUp += window_KeyUp;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.KeyUp -= window_KeyUp;
            }
        }

        /// <summary>
        /// A null handler turns the event into a no-op; this can happen before the constructor has
        /// assigned it.
        /// </summary>
        private void window_KeyUp(object sender, KeyEventArgs e)
        {
            if (handler == null)
            {
                return;
            }

            handler(sender, e);
        }
    }
}
