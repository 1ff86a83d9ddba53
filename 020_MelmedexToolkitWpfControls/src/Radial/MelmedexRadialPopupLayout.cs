using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// A list whose items are laid out around a center in a popup, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexRadialPopupLayout : ListBox
    {
        /// <summary>
        /// Identifies the <see cref="FlyoutStaysOpen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FlyoutStaysOpenProperty = DependencyProperty.Register(nameof(FlyoutStaysOpen), typeof(bool),
            typeof(MelmedexRadialPopupLayout), new FrameworkPropertyMetadata(false));

        static MelmedexRadialPopupLayout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialPopupLayout), new FrameworkPropertyMetadata(typeof(MelmedexRadialPopupLayout)));
        }

        /// <summary>
        /// Gets or sets whether the flyout of the selected item stays open after the item is chosen.
        /// </summary>
        public bool FlyoutStaysOpen
        {
            get => (bool)GetValue(FlyoutStaysOpenProperty);
            set => SetValue(FlyoutStaysOpenProperty, value);
        }
    }
}
