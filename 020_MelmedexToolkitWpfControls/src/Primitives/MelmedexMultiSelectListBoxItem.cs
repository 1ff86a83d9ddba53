/*
 * Replays a left press on the item when an expander inside it toggles while that press is still
 * pending. The preview press args are saved; if the press reaches this item's own left-button-down
 * override they are dropped, and any left button release drops them too.
 */
using System.Windows;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    public class MelmedexMultiSelectListBoxItem : System.Windows.Controls.ListBoxItem
    {
        private MouseButtonEventArgs _lastMouseDown;

        public MelmedexMultiSelectListBoxItem()
        {
            this.AddHandler(MelmedexExpander.IsExpandedToggledEvent, new RoutedEventHandler(ExpandedExpandedToggled));
            // Clears the saved args once the click completes, even when a child handled it.
            this.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(ItemMouseLeftButtonUp), true);
        }

        private void ItemMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _lastMouseDown = null;
        }

        private void ExpandedExpandedToggled(object sender, RoutedEventArgs e)
        {
            if (_lastMouseDown != null)
            {
                // A fresh args object is built from the saved device, timestamp and button and
                // raised on this item as a left button down, so the item handles the press as
                // though it had reached it directly.
                MouseButtonEventArgs newCopy = new MouseButtonEventArgs(_lastMouseDown.MouseDevice, _lastMouseDown.Timestamp, _lastMouseDown.ChangedButton)
                {
                    RoutedEvent = UIElement.MouseLeftButtonDownEvent,
                };

                RaiseEvent(newCopy);
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _lastMouseDown = e;
            base.OnPreviewMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _lastMouseDown = null;
            base.OnMouseLeftButtonDown(e);
        }
    }
}
