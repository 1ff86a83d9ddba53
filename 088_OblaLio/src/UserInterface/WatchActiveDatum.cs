/*
 * Reports changes of the active datum of whichever interaction window is active. The base class
 * moves the subscription between windows. Both the window's ActiveDatumChanged event and a window
 * switch lead to the same re-read, which compares the datum now present with the stored one and
 * calls the handler with old and new values only when they differ.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchActiveDatum : WatchActiveWindowPropertyBase
    {
        private EventHandler<ValueChangedEventArgs<IDatum>> handler;
        private IDatum activeDatum;

        public WatchActiveDatum(EventHandler<ValueChangedEventArgs<IDatum>> handler)
        {
            Argument.IsNotNull("handler", handler);
            this.handler = handler;
            // Seeding the stored value means the first event is compared against the datum present
            // at construction.
            activeDatum = GetActiveDatum(InteractionWindow.ActiveWindow);
        }
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.ActiveDatumChanged += this.window_ActiveDatumMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.ActiveDatumChanged -= this.window_ActiveDatumMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_ActiveDatumMayHaveChanged(window, EventArgs.Empty);
        }

        /// <summary>
        /// The datum is read from InteractionWindow.ActiveWindow, not from the sender. Because
        /// IDatum is an interface, != compares references, so an event with no actual change is
        /// ignored.
        /// </summary>
        private void window_ActiveDatumMayHaveChanged(object sender, EventArgs e)
        {
            // With no handler set, this returns before activeDatum is updated. The base
            // constructor subscribes before this constructor assigns handler.
            if (this.handler == null)
            {
                return;
            }

            var window = InteractionWindow.ActiveWindow;
            var oldDatum = activeDatum;
            var newDatum = GetActiveDatum(window);
            activeDatum = newDatum;
            if (oldDatum != activeDatum)
            {
                this.handler(this, new ValueChangedEventArgs<IDatum>(oldDatum, newDatum));
            }
        }

        private static IDatum GetActiveDatum(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            return window.ActiveDatum;
        }
    }
}
