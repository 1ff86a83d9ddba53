/*
 * Reports changes of the graphics view that is active in the current interaction window. The base
 * class moves the subscription between windows. Both ActiveViewChanged and a window switch lead to
 * one re-read, which calls the handler with old and new views only when they differ. Disposing the
 * watcher also clears its stored view.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchActiveView : WatchActiveWindowPropertyBase
    {
        private EventHandler<ValueChangedEventArgs<GraphicsScene>> handler;
        private GraphicsScene activeView;

        public WatchActiveView(EventHandler<ValueChangedEventArgs<GraphicsScene>> handler)
        {
            Argument.IsNotNull("handler", handler);
            this.handler = handler;
            // Seeding the stored view means the first event is compared against the view present
            // at construction.
            activeView = GetActiveView(InteractionWindow.ActiveWindow);
        }
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.ActiveViewChanged += this.window_ActiveViewMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.ActiveViewChanged -= this.window_ActiveViewMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_ActiveViewMayHaveChanged(window, EventArgs.Empty);
        }

        private void window_ActiveViewMayHaveChanged(object sender, EventArgs e)
        {
            if (this.handler == null)
            {
                return;
            }

            // The view is read from InteractionWindow.ActiveWindow rather than the sender, and
            // with no handler set the stored view is not updated.
            var window = InteractionWindow.ActiveWindow;
            GraphicsScene oldView = activeView;
            GraphicsScene newView = GetActiveView(window);
            activeView = newView;
            if (oldView != activeView)
            {
                this.handler(this, new ValueChangedEventArgs<GraphicsScene>(oldView, newView));
            }
        }

        private static GraphicsScene GetActiveView(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            // The cast throws InvalidCastException if the active window does not implement
            // IHostWindow.
            return ((IHostWindow)window).ActiveView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the stored view stops the watcher from holding it; the base Dispose
                // then removes the subscriptions.
                activeView = null;
            }
            base.Dispose(disposing);
        }
    }
}
