/*
 * Forwards PreselectionChanged events of whichever interaction window is active to one handler,
 * passing the sender and arguments unchanged. The base class moves the subscription whenever the
 * active window changes.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchPreselection : WatchActiveWindowPropertyBase
    {
        private EventHandler handler;

        public WatchPreselection(EventHandler handler)
            : base()
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.PreselectionChanged += window_PreselectionChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.PreselectionChanged -= window_PreselectionChanged;
            }
        }

        /// <summary>
        /// A null handler turns the event into a no-op; this can happen before the constructor has
        /// assigned it.
        /// </summary>
        private void window_PreselectionChanged(object sender, EventArgs e)
        {
            if (this.handler == null)
            {
                return;
            }

            this.handler(sender, e);
        }
    }
}
