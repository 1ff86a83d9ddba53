using System.Windows;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRadialFlyoutListOptionsControlItem"/>
    /// is a container used to style the items of the <see cref="MelmedexRadialFlyoutListOptionsControl"/> class.
    /// It derives from <see cref="MelmedexRadialFlyoutListItem"/>
    /// </summary>
    public class MelmedexRadialFlyoutListOptionsControlItem : MelmedexRadialFlyoutListItem
    {
        /// <summary>
        /// Registers this type as its own default style key, so the theme style declared for it is
        /// used instead of the base item's.
        /// </summary>
        static MelmedexRadialFlyoutListOptionsControlItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialFlyoutListOptionsControlItem),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialFlyoutListOptionsControlItem)));
        }
    }
}
