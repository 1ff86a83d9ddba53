using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Guides;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Extensions;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's tab control; its items are <see cref="MelmedexTabItem"/>s.
    /// </summary>
    public class MelmedexTabControl : TabControl, IMelmedexControlGuideGeometryProvider
    {
        /// <summary>
        /// Routed command that flips <see cref="StayOpen"/>.
        /// </summary>
        public static readonly RoutedCommand ToggleStayOpenCommand = new RoutedCommand();

        /// <summary>
        /// Routed command that flips <see cref="IsOpen"/>.
        /// </summary>
        public static readonly RoutedCommand ToggleIsOpenCommand = new RoutedCommand();

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(MelmedexTabControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty StayOpenProperty =
            DependencyProperty.Register(nameof(StayOpen), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IgnoreTabStripPlacementProperty =
            DependencyProperty.Register(nameof(IgnoreTabStripPlacement), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// True while the mouse is over the control but not over one of its tab items.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverContentProperty =
            DependencyProperty.Register(nameof(IsMouseOverContent), typeof(bool), typeof(MelmedexTabControl),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// True while the mouse is over one of the tab items; never while it is over the content.
        /// </summary>
        public static readonly DependencyProperty IsMouseOverTabItemsProperty =
            DependencyProperty.Register(nameof(IsMouseOverTabItems), typeof(bool), typeof(MelmedexTabControl),
                new FrameworkPropertyMetadata(false, null, CoerceIsMouseOverTabItems));

        static MelmedexTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTabControl), new FrameworkPropertyMetadata(typeof(MelmedexTabControl)));
        }

        /// <summary>
        /// Whether the selected content is shown.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Whether the selected content stays shown (pinned).
        /// </summary>
        public bool StayOpen
        {
            get => (bool)GetValue(StayOpenProperty);
            set => SetValue(StayOpenProperty, value);
        }

        /// <summary>
        /// Whether the template lays the tabs out the same whatever the tab strip placement.
        /// </summary>
        public bool IgnoreTabStripPlacement
        {
            get => (bool)GetValue(IgnoreTabStripPlacementProperty);
            set => SetValue(IgnoreTabStripPlacementProperty, value);
        }

        public bool IsMouseOverContent
        {
            get => (bool)GetValue(IsMouseOverContentProperty);
            set => SetValue(IsMouseOverContentProperty, value);
        }

        public bool IsMouseOverTabItems
        {
            get => (bool)GetValue(IsMouseOverTabItemsProperty);
            set => SetValue(IsMouseOverTabItemsProperty, value);
        }

        private static object CoerceIsMouseOverTabItems(DependencyObject d, object value)
        {
            return (bool)value && !((MelmedexTabControl)d).IsMouseOverContent;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var overItem = (e.OriginalSource as DependencyObject)?.FindAncestor<TabItem>() != null;
            IsMouseOverContent = !overItem;
            IsMouseOverTabItems = overItem;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            IsMouseOverContent = false;
            IsMouseOverTabItems = false;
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
