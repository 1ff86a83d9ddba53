/*
 * Tracks the current layer of the active window's root context and exposes it as CurrentLayer. The
 * subscription goes to RootContext.CurrentLayerChanged, so a window with no root context at bind
 * time gets no subscription. The value is re-read on that event and on every active-window change,
 * and the handler is told only when the layer reference differs.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchCurrentLayer : WatchActiveWindowPropertyBase
    {
        private EventHandler<ValueChangedEventArgs<ILayer>> handler;
        private ILayer currentLayer;

        public WatchCurrentLayer(EventHandler<ValueChangedEventArgs<ILayer>> handler)
        {
            // The handler is not checked here; a null handler only suppresses notifications.
            this.handler = handler;
            currentLayer = GetCurrentLayer(InteractionWindow.ActiveWindow);
        }

        public ILayer CurrentLayer
        {
            get { return this.currentLayer; }
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.CurrentLayerChanged += this.window_CurrentLayerMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.CurrentLayerChanged -= this.window_CurrentLayerMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_CurrentLayerMayHaveChanged(window, EventArgs.Empty);
        }

        /// <summary>
        /// The stored layer is updated even without a handler, so CurrentLayer stays current.
        /// </summary>
        private void window_CurrentLayerMayHaveChanged(object sender, EventArgs e)
        {
            var newWindow = InteractionWindow.ActiveWindow;
            ILayer oldLayer = currentLayer;
            var newLayer = GetCurrentLayer(newWindow);
            currentLayer = newLayer;
            if (oldLayer != newLayer && this.handler != null)
            {
                this.handler(this, new ValueChangedEventArgs<ILayer>(oldLayer, newLayer));
            }
        }

        private static ILayer GetCurrentLayer(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            // A null root context yields null, just as a missing window does.
            var context = window.RootContext;
            return context == null ? null : context.CurrentLayer;
        }
    }
}
