/*
 * Tracks the selected color of the active window's root context and exposes it as SelectedColor.
 * The subscription goes to RootContext.SelectedColorChanged, so a window with no root context at
 * bind time gets no subscription. The value is re-read on that event and on every active-window
 * change, and the handler is told only when the color differs.
 */
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public class WatchSelectedColor : WatchActiveWindowPropertyBase
    {
        private EventHandler<ValueChangedEventArgs<Color>> handler;
        private Color selectedColor;

        public WatchSelectedColor(EventHandler<ValueChangedEventArgs<Color>> handler)
        {
            // The handler is not checked here; a null handler only suppresses notifications.
            this.handler = handler;
            selectedColor = GetSelectedColor(InteractionWindow.ActiveWindow);
        }

        public Color SelectedColor
        {
            get { return this.selectedColor; }
        }

        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.SelectedColorChanged += this.window_SelectedColorMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null && window.RootContext != null)
            {
                window.RootContext.SelectedColorChanged -= this.window_SelectedColorMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_SelectedColorMayHaveChanged(window, EventArgs.Empty);
        }

        /// <summary>
        /// Colors are compared with Color's equality operator. The stored color is updated even
        /// without a handler, so SelectedColor stays current.
        /// </summary>
        private void window_SelectedColorMayHaveChanged(object sender, EventArgs e)
        {
            var newWindow = InteractionWindow.ActiveWindow;
            Color oldColor = selectedColor;
            var newColor = GetSelectedColor(newWindow);
            selectedColor = newColor;
            if (oldColor != newColor && this.handler != null)
            {
                this.handler(this, new ValueChangedEventArgs<Color>(oldColor, newColor));
            }
        }

        private static Color GetSelectedColor(IInteractionWindow window)
        {
            if (window == null)
            {
                // Color.Empty is returned both when there is no window and when there is no root
                // context.
                return Color.Empty;
            }

            var context = window.RootContext;
            return context == null ? Color.Empty : context.SelectedColor;
        }
    }
}
