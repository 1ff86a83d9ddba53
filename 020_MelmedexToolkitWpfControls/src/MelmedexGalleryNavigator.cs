using System.Windows;
using System.Windows.Automation.Peers;
using Melmedex.Toolkit.Wpf.Controls.Automation;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A tab control whose tabs are <see cref="MelmedexGalleryNavigatorItem"/>s, drawn by the default style keyed by its
    /// own type.
    /// </summary>
    public class MelmedexGalleryNavigator : MelmedexTabControl
    {
        static MelmedexGalleryNavigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexGalleryNavigator), new FrameworkPropertyMetadata(typeof(MelmedexGalleryNavigator)));
        }

        /// <summary>
        /// Creates a <see cref="MelmedexGalleryNavigatorItem"/> to hold an item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexGalleryNavigatorItem();
        }

        /// <summary>
        /// Creates the automation peer of the navigator.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexGalleryNavigatorAutomationPeer(this);
        }
    }
}
