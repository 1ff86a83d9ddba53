using System.Windows;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRadialPopupLayoutOptionsControlItem"/>
    /// is a container used to style the items of the <see cref="MelmedexRadialPopupLayoutOptionsControl"/> class.
    /// It derives from <see cref="MelmedexRadialPopupLayoutItem"/>
    /// </summary>
    public class MelmedexRadialPopupLayoutOptionsControlItem : MelmedexRadialPopupLayoutItem
    {
        /// <summary>
        /// Sets this type as its own default style key, so the theme style declared for it replaces
        /// the base item's.
        /// </summary>
        static MelmedexRadialPopupLayoutOptionsControlItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialPopupLayoutOptionsControlItem),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialPopupLayoutOptionsControlItem)));
        }
    }
}
