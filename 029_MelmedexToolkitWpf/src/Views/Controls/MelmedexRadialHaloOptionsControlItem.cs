using System.Windows;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRadialHaloOptionsControlItem"/>
    /// is a container used to style radial halo items.
    /// It derives from <see cref="MelmedexRadialPopupLayoutItem"/>
    /// </summary>
    public class MelmedexRadialHaloOptionsControlItem : MelmedexRadialPopupLayoutItem
    {
        /// <summary>
        /// Makes the theme style keyed on this type apply instead of the base item's style.
        /// </summary>
        static MelmedexRadialHaloOptionsControlItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRadialHaloOptionsControlItem),
                new FrameworkPropertyMetadata(typeof(MelmedexRadialHaloOptionsControlItem)));
        }
    }
}
