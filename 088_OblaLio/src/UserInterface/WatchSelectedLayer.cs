/*
 * Tracks the selected layer of the active window's root context and exposes it as SelectedLayer.
 * The subscription goes to RootContext.SelectedLayerChanged, so a window with no root context at
 * bind time gets no subscription. The value is re-read on that event and on every active-window
 * change, and the handler is told only when the layer reference differs.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchSelectedLayer : WatchActiveWindowPropertyBase
    {
        private EventHandler<ValueChangedEventArgs<ILayer>> handler;
        private ILayer selectedLayer;

        public WatchSelectedLayer(EventHandler<ValueChangedEventArgs<ILayer>> handler)
        {
            // The handler is not checked here; a null handler only suppresses notifications.
            this.handler = handler;
            selectedLayer = GetSelectedLayer(InteractionWindow.ActiveWindow);
        }

        public ILayer SelectedLayer
        {
            get { return this.selectedLayer; }
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.SelectedLayerChanged += this.window_SelectedLayerMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.SelectedLayerChanged -= this.window_SelectedLayerMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_SelectedLayerMayHaveChanged(window, EventArgs.Empty);
        }

        /// <summary>
        /// The stored layer is updated even without a handler, so SelectedLayer stays current.
        /// </summary>
        private void window_SelectedLayerMayHaveChanged(object sender, EventArgs e)
        {
            var newWindow = InteractionWindow.ActiveWindow;
            ILayer oldLayer = selectedLayer;
            var newLayer = GetSelectedLayer(newWindow);
            selectedLayer = newLayer;
            if (oldLayer != newLayer && this.handler != null)
            {
                this.handler(this, new ValueChangedEventArgs<ILayer>(oldLayer, newLayer));
            }
        }

        private static ILayer GetSelectedLayer(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            // A null root context yields null, just as a missing window does.
            var context = window.RootContext;
            return context == null ? null : context.SelectedLayer;
        }
    }
}
