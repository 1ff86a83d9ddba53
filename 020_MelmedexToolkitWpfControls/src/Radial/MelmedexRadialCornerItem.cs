using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The item container of a MelmedexRadialCorner: a flyout list item with the corner's own style key.
    /// </summary>
    public class MelmedexRadialCornerItem : MelmedexRadialFlyoutListItem
    {
        static MelmedexRadialCornerItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialCornerItem), new FrameworkPropertyMetadata(typeof(MelmedexRadialCornerItem)));
        }
    }
}
