using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Automation;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's stacked menu: its items stacked one above the other, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexStackedMenu : ItemsControl
    {
        static MelmedexStackedMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexStackedMenu), new FrameworkPropertyMetadata(typeof(MelmedexStackedMenu)));
        }

        /// <summary>
        /// Creates the automation peer of the menu.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexStackedMenuAutomationPeer(this);
        }
    }
}
