/*
 * Forwards PreselectionHitListChanged events of whichever interaction window is active to one
 * handler. The sender and the PreselectionHitListEventArgs pass through unchanged, and the base
 * class moves the subscription whenever the active window changes.
 */
using System;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class WatchPreselectionHitList : WatchActiveWindowPropertyBase
    {
        private EventHandler<PreselectionHitListEventArgs> handler;

        public WatchPreselectionHitList(EventHandler<PreselectionHitListEventArgs> handler)
            : base()
        {
            this.handler = handler;
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.PreselectionHitListChanged += this.window_PreselectionHitListChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.PreselectionHitListChanged -= this.window_PreselectionHitListChanged;
            }
        }

        /// <summary>
        /// A null handler turns the event into a no-op; this can happen before the constructor has
        /// assigned it.
        /// </summary>
        private void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (handler == null)
            {
                return;
            }

            handler(sender, e);
        }
    }
}
