/*
 * Hosts the subscription UI in a window that hides instead of closing, so the host can show it
 * again through ShowWindow. It builds a MainViewModel as its data context and refreshes it
 * whenever the window is activated or deactivated. It also exposes its Win32 handle, which the
 * title bar passes to WindowContextMenuHelper for the system menu.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Interop;
using Melmedex.Subscription.Contracts;
using Melmedex.Subscription.Wpf.Module.Behavior;
using Melmedex.Subscription.Wpf.Module.ColorTheme;
using Melmedex.Subscription.Wpf.Module.Interfaces;
using Melmedex.Subscription.Wpf.Module.ViewModel;


namespace Melmedex.Subscription.Wpf.Module.Views
{
    public partial class A365Window : IProvideWpfWindow
    {
        private readonly WindowInteropHelper _windowInteropHelper;

        public MainViewModel MainViewModel { get; set; }

        private string _passThrough;

        public A365Window(string productName, string productId, IProvideSubscriptionManagement provider)
        {
            InitializeComponent();
            _windowInteropHelper = new WindowInteropHelper(this);
            // Creates the Win32 handle now, so GetWindowHandle returns a valid handle even before
            // the window is first shown.
            _ = _windowInteropHelper.EnsureHandle();
            MainViewModel = new MainViewModel(provider, productId, productName);
            DataContext = MainViewModel;
            this.Closing += this.Window_Closing;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (sender is UIElement) // needed when user clicked X button in top right corner
            {
                // The window raises Closing with itself as sender, so every close request,
                // including one from the attached Close property or IProvideWpfWindow.Close, is
                // cancelled and the window only hides.
                e.Cancel = true;
                this.Hide();
            }
            
        }

        public void ShowWindow(string passThrough)
        {
            _passThrough = passThrough;
            this.Show();
            // Resets the attached Close flag, so a later change to true counts as a change and
            // hides the window again.
            WindowBehaviours.SetClose(this, false);
        }

        public nint GetWindowHandle()
        {
            return _windowInteropHelper.Handle;
        }

        private void A365Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            System.Uri iconUri = new System.Uri("pack://application:,,,/Melmedex.Subscription.Wpf.Module;component/Resources/DAIM.ico", System.UriKind.RelativeOrAbsolute);
            Icon = System.Windows.Media.Imaging.BitmapFrame.Create(iconUri, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
            var themeprovider = new Themeprovider();
            // Merging the theme dictionary into the window's resources makes its entries available
            // to the window's elements from load onward.
            Resources.MergedDictionaries.Add(themeprovider.ColorTheme);
        }

        private void Window_Activated_1(object sender, System.EventArgs e)
        {
            MainViewModel.Update();
        }

        private void Window_Deactivated_1(object sender, System.EventArgs e)
        {
            MainViewModel.Update();
        }

        void IProvideWpfWindow.Close()
        {
            Close();
        }
    }
}
