/*
 * Custom title bar. Dragging with the left button moves the window, and a right click pops up the
 * window's system menu at the cursor. The close button sets the attached Close flag on the
 * containing window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melmedex.Subscription.Wpf.Module.Behavior;

namespace Melmedex.Subscription.Wpf.Module.Views
{
    /// <summary>
    /// Interaction logic for WindowBar.xaml
    /// </summary>
    public partial class WindowBar : UserControl
    {
        private readonly WindowContextMenuHelper _windowContextMenuHelper;
        public WindowBar()
        {
            this.InitializeComponent();
            _windowContextMenuHelper = new WindowContextMenuHelper();
            this.MouseDown += this.Window_MouseDown;
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging and the menu work only when the bar sits inside an A365Window, which
            // supplies the handle the menu needs.
            if((Window.GetWindow(this) is A365Window mainWindow))
            {

                if(e.ChangedButton == MouseButton.Left)
                {
                    // DragMove needs the left button down, which this check ensures.
                    mainWindow.DragMove();
                }

                if(e.ChangedButton == MouseButton.Right)
                {
                    _windowContextMenuHelper.OpenWindowContextMenu(mainWindow, mainWindow.GetWindowHandle(), this, null);
                }

            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            WindowBehaviours.SetClose(Window.GetWindow(this), true);
        }
    }
}
