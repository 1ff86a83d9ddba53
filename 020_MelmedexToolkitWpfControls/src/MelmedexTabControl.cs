using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Guides;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's tab control; its items are <see cref="MelmedexTabItem"/>s.
    /// </summary>
    public class MelmedexTabControl : TabControl, IMelmedexControlGuideGeometryProvider
    {
        static MelmedexTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTabControl), new FrameworkPropertyMetadata(typeof(MelmedexTabControl)));
        }

        /// <summary>
        /// Creates a <see cref="MelmedexTabItem"/> to hold an item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexTabItem();
        }

        /// <summary>
        /// An item that is a <see cref="TabItem"/> is its own container.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TabItem;
        }

        /// <summary>
        /// Creates the automation peer of the tab control.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexTabControlAutomationPeer(this);
        }

        /// <summary>
        /// Gets the outline the control guides draw around the control: its bounds.
        /// </summary>
        public virtual System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            return new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
        }
    }
}
