/*
 * Sign-in panel code-behind; its Cancel button sets the attached Close flag to true on the
 * containing window, which the flag's handler then closes.
 */
using System.Windows;
using System.Windows.Controls;
using Melmedex.Subscription.Wpf.Module.Behavior;

namespace Melmedex.Subscription.Wpf.Module.Views
{
    public partial class CommonSignIn : UserControl
    {
        public CommonSignIn()
        {
            this.InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            WindowBehaviours.SetClose(Window.GetWindow(this), true);
        }
    }
}
