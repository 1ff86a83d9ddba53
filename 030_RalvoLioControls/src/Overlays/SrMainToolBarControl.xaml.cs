using RalvoLio.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Interaction logic for SrMainToolbarControl.xaml.
    /// </summary>
    public partial class SrMainToolBarControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SrMainToolBarControl"/> class.
        /// </summary>
        public SrMainToolBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handler for changed command check state.
        /// </summary>
        /// <param name="sender">object that created the event.</param>
        /// <param name="args">arguments with event data.</param>
        private void CheckedChangedHandler(object sender, RoutedEventArgs args)
        {
            // The flyout stays anchored while at least one group's command is checked; null groups
            // or commands count as unchecked.
            Anchored = ViewModel.Groups.Any(g => g?.Command?.Checked == true);
        }

        /// <summary>
        /// Null when the DataContext is not an ISpecialResultsMainToolBarViewModel, and callers
        /// here do not guard against that.
        /// </summary>
        private ISpecialResultsMainToolBarViewModel ViewModel
        {
            get => DataContext as ISpecialResultsMainToolBarViewModel;
        }

        /// <summary>
        /// Gets or sets whether the flyout should be anchored to the toolbar.
        /// </summary>
        public bool Anchored
        {
            get { return (bool)GetValue(AnchoredProperty); }
            set { SetValue(AnchoredProperty, value); }
        }

        public static readonly DependencyProperty AnchoredProperty =
            DependencyProperty.Register(nameof(Anchored), typeof(bool), typeof(SrMainToolBarControl), new PropertyMetadata(false));

        private void SrMainToolbarFlyoutControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Forwards the flyout visibility change to the view model, passing the original sender
            // and event args through.
            ViewModel.FlyoutVisibleChanged?.Invoke(sender, e);
        }
    }
}
