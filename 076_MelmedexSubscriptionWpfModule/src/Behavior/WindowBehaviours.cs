/*
 * Lets code close a window through an attached boolean Close property. When the property changes
 * to true, the handler finds the element itself if it is a window, or else the window hosting it,
 * and closes that window.
 */
using System.Windows;

namespace Melmedex.Subscription.Wpf.Module.Behavior
{
    public class WindowBehaviours
    {
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached
            ("Close", typeof(bool),
                typeof(WindowBehaviours), new UIPropertyMetadata(false, OnClose));

        public static void SetClose(DependencyObject target, bool value)
        {
            target.SetValue(CloseProperty, value);
        }

        public static void OnClose(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true acts. Setting true while it is already true raises no change,
            // so the value must go back to false, as ShowWindow does, before it can close the
            // window again.
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                var window = GetWindow(sender);
                window?.Close();
            }
        }

        private static Window GetWindow(DependencyObject sender)
        {
            Window window = null;
            if (sender is Window)
                window = (Window)sender;

            if (window == null)
                window = Window.GetWindow(sender);

            return window;
        }
    }
}
