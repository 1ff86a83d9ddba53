using System.Windows;
using Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Views.Controls
{
    /// <summary>
    /// The <see cref="MelmedexRibbonOptionsControlTabItem"/>
    /// is a container used to style the items of the <see cref="MelmedexRibbonOptionsControl"/> class.
    /// It derives from <see cref="MelmedexTabItem"/>
    /// </summary>
    public class MelmedexRibbonOptionsControlTabItem : MelmedexTabItem
    {
        /// <summary>
        /// Registers this type as its own default style key, so its theme style replaces the base
        /// tab item's.
        /// </summary>
        static MelmedexRibbonOptionsControlTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexRibbonOptionsControlTabItem),
                new FrameworkPropertyMetadata(typeof(MelmedexRibbonOptionsControlTabItem)));
        }
    }
}
