/*
 * Keeps one property event subscribed on whichever interaction window is active. The constructor
 * subscribes on the current active window and registers for the static active-window changing and
 * changed notifications. On changing, the subscription is removed; on changed, the watcher rebinds
 * to the window now active and calls OnWindowChangedOrEventsResumed so subclasses can re-read
 * their value. Subclasses supply only the add and remove of their own event.
 */
using System;

namespace OblaLio.UserInterface
{
    public abstract class WatchActiveWindowPropertyBase : WatchBase
    {
        private IInteractionWindow window;
        /// <summary>
        /// handlerAdded is true while the subscription counts as made, even when window is null, so
        /// that RemoveHandler unsubscribes only once.
        /// </summary>
        private bool handlerAdded;

        protected abstract void AddWindowPropertyHandler(IInteractionWindow window);
        protected abstract void RemoveWindowPropertyHandler(IInteractionWindow window);
        protected virtual void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
        }

        /// <summary>
        /// AddHandler calls the subclass's AddWindowPropertyHandler before the subclass constructor
        /// body runs, so subclass fields such as the handler can still be null when the first
        /// events arrive.
        /// </summary>
        public WatchActiveWindowPropertyBase()
        {
            window = InteractionWindow.ActiveWindow;
            AddHandler();
            InteractionWindow.HandleActiveWindowChanging(this, HandleActiveWindowChanging);
            InteractionWindow.HandleActiveWindowChanged(this, HandleActiveWindowChanged);
        }

        private void HandleActiveWindowChanging(object sender, EventArgs e)
        {
            RemoveHandler();
        }

        /// <summary>
        /// Calling RemoveHandler again is harmless, because handlerAdded makes it a no-op once the
        /// subscription is gone. The variable named oldWindow holds the window active now, which
        /// becomes the new binding.
        /// </summary>
        private void HandleActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            var oldWindow = InteractionWindow.ActiveWindow;
            RemoveHandler();
            window = oldWindow;
            AddHandler();
            OnWindowChangedOrEventsResumed(window, e.WindowChanged);
        }

        private void AddHandler()
        {
            // While InteractionWindow is suspended nothing is subscribed and handlerAdded stays
            // false.
            if (!InteractionWindow.IsSuspended)
            {
                if (window != null)
                {
                    AddWindowPropertyHandler(window);
                    window.Disposed += window_Disposed;
                }
                handlerAdded = true;
            }
        }

        /// <summary>
        /// When the window is disposed, the watcher unsubscribes and forgets it, so it neither
        /// keeps the window alive nor unsubscribes from it a second time.
        /// </summary>
        void window_Disposed(object sender, EventArgs e)
        {
            RemoveHandler();
            window = null; 
        }

        protected override void RemoveHandler()
        {
            if (handlerAdded)
            {
                if (window != null)
                {
                    RemoveWindowPropertyHandler(window);
                    window.Disposed -= window_Disposed;
                }
                handlerAdded = false;
            }
        }

        public override string ToString()
        {
            return base.ToString() + (window == null ? ", null backed-up window" : ", backed-up window = " + window);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveHandler();
                window = null;
            }
            base.Dispose(disposing);
        }
    }
}
