using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// An item of a <see cref="MelmedexRadialPopupLayout"/>, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexRadialPopupLayoutItem : ListBoxItem
    {
        static MelmedexRadialPopupLayoutItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialPopupLayoutItem), new FrameworkPropertyMetadata(typeof(MelmedexRadialPopupLayoutItem)));
        }
    }
}
