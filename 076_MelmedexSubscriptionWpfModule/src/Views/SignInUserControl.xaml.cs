/*
 * Sign-in control that exposes its password box's SecurePassword as an IPasswordProvider. On each
 * password change it sets the ActivateViewModel's hint visibility: Visible when the box is empty,
 * Hidden otherwise.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Melmedex.Subscription.Wpf.Module.Interfaces;
using Melmedex.Subscription.Wpf.Module.ViewModel;

namespace Melmedex.Subscription.Wpf.Module.Views
{
    public partial class SignInUserControl : UserControl, IPasswordProvider
    {
        public SignInUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// DataContext must be an ActivateViewModel, or the cast throws.
        /// </summary>
        private void Password_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ActivateViewModel)DataContext).PasswordHintVisability = Password.Length == 0 ? Visibility.Visible : Visibility.Hidden;
        }

        public SecureString Password
        {
            get { return this.UserPwd.SecurePassword; }
        }
    }

    
}
