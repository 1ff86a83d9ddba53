using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The flyout a radial list opens beside its wedge, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexRadialFlyout : ContentControl
    {
        static MelmedexRadialFlyout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialFlyout), new FrameworkPropertyMetadata(typeof(MelmedexRadialFlyout)));
        }
    }
}
