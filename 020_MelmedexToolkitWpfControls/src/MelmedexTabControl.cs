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
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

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

        /// <summary>
        /// Routed command that scrolls the tab items back (toward the first).
        /// </summary>
        public static readonly RoutedCommand DecrementScrollOffsetCommand = new RoutedCommand();

        /// <summary>
        /// Routed command that scrolls the tab items on (toward the last).
        /// </summary>
        public static readonly RoutedCommand IncrementScrollOffsetCommand = new RoutedCommand();

        /// <summary>
        /// Whether a click on the selected tab closes the control (<see cref="IsOpen"/> false).
        /// </summary>
        public static readonly DependencyProperty IsClosedOnSelectedTabClickedProperty =
            DependencyProperty.Register(nameof(IsClosedOnSelectedTabClicked), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Whether the tab items take more room than the tab strip has (the template sets it).
        /// </summary>
        public static readonly DependencyProperty IsOverflowingProperty =
            DependencyProperty.Register(nameof(IsOverflowing), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false, OnScrollInformationChanged));

        private static readonly DependencyPropertyKey ShowMinimumScrollButtonPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ShowMinimumScrollButton), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="ShowMinimumScrollButton"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowMinimumScrollButtonProperty = ShowMinimumScrollButtonPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ShowMaximumScrollButtonPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(ShowMaximumScrollButton), typeof(bool), typeof(MelmedexTabControl), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="ShowMaximumScrollButton"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowMaximumScrollButtonProperty = ShowMaximumScrollButtonPropertyKey.DependencyProperty;

        static MelmedexTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTabControl), new FrameworkPropertyMetadata(typeof(MelmedexTabControl)));
        }

        public MelmedexTabControl()
        {
            CommandBindings.Add(new CommandBinding(DecrementScrollOffsetCommand, ExecuteDecrementScrollOffsetCommand));
            CommandBindings.Add(new CommandBinding(IncrementScrollOffsetCommand, ExecuteIncrementScrollOffsetCommand));
            AddHandler(PreviewMouseDownEvent, new MouseButtonEventHandler(ItemsMouseDown));
        }

        /// <summary>
        /// Whether a click on the selected tab closes the control.
        /// </summary>
        public bool IsClosedOnSelectedTabClicked
        {
            get => (bool)GetValue(IsClosedOnSelectedTabClickedProperty);
            set => SetValue(IsClosedOnSelectedTabClickedProperty, value);
        }

        /// <summary>
        /// Whether the tab items overflow the tab strip.
        /// </summary>
        public bool IsOverflowing
        {
            get => (bool)GetValue(IsOverflowingProperty);
            set => SetValue(IsOverflowingProperty, value);
        }

        /// <summary>
        /// Whether the button that scrolls back is shown (set by <see cref="UpdateShowScrollButtons"/>).
        /// </summary>
        public bool ShowMinimumScrollButton
        {
            get => (bool)GetValue(ShowMinimumScrollButtonProperty);
            protected set => SetValue(ShowMinimumScrollButtonPropertyKey, value);
        }

        /// <summary>
        /// Whether the button that scrolls on is shown (set by <see cref="UpdateShowScrollButtons"/>).
        /// </summary>
        public bool ShowMaximumScrollButton
        {
            get => (bool)GetValue(ShowMaximumScrollButtonProperty);
            protected set => SetValue(ShowMaximumScrollButtonPropertyKey, value);
        }

        /// <summary>
        /// The scroll viewer of the tab items (PART_TabItems_ScrollViewer of the template), if any.
        /// </summary>
        protected ScrollViewer TabItemsScrollViewer { get; private set; }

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

        public override void OnApplyTemplate()
        {
            if (TabItemsScrollViewer != null)
                TabItemsScrollViewer.ScrollChanged -= OnTabItemsScrollChanged;
            TabItemsScrollViewer = Template?.FindName("PART_TabItems_ScrollViewer", this) as ScrollViewer;
            if (TabItemsScrollViewer != null)
                TabItemsScrollViewer.ScrollChanged += OnTabItemsScrollChanged;
            base.OnApplyTemplate();
            UpdateShowScrollButtons();
        }

        /// <summary>
        /// Scrolls the tab items back by a tenth of what can be scrolled; nothing without a scroll viewer or with
        /// nothing to scroll.
        /// </summary>
        protected virtual void ExecuteDecrementScrollOffsetCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (TabItemsScrollViewer != null && TabItemsScrollViewer.ScrollableWidth > 0)
                TabItemsScrollViewer.ScrollToHorizontalOffset(TabItemsScrollViewer.HorizontalOffset - (TabItemsScrollViewer.ScrollableWidth / 10.0));
        }

        /// <summary>
        /// Scrolls the tab items on by a tenth of what can be scrolled; nothing without a scroll viewer or with
        /// nothing to scroll.
        /// </summary>
        protected virtual void ExecuteIncrementScrollOffsetCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (TabItemsScrollViewer != null && TabItemsScrollViewer.ScrollableWidth > 0)
                TabItemsScrollViewer.ScrollToHorizontalOffset(TabItemsScrollViewer.HorizontalOffset + (TabItemsScrollViewer.ScrollableWidth / 10.0));
        }

        /// <summary>
        /// A mouse press on the control: with <see cref="IsClosedOnSelectedTabClicked"/> set, a press on the selected
        /// tab closes the control.
        /// </summary>
        protected virtual void ItemsMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsClosedOnSelectedTabClicked || !IsOpen)
                return;
            TabItem tabItem = (e.OriginalSource as DependencyObject)?.FindAncestor<TabItem>();
            if (tabItem != null && tabItem.IsSelected && ItemsControlFromItemContainer(tabItem) == this)
                IsOpen = false;
        }

        /// <summary>
        /// Called when <see cref="IsOpen"/> changes, with its new value; the tab control itself does nothing more.
        /// </summary>
        protected virtual void IsOpenPropertyChanged(bool value)
        {
        }

        /// <summary>
        /// Shows the scroll buttons while the tab items overflow: the back button unless they are scrolled to the
        /// start, the on button unless they are scrolled to the end (both when there is no scroll viewer).
        /// </summary>
        protected virtual void UpdateShowScrollButtons()
        {
            ScrollViewer viewer = TabItemsScrollViewer;
            ShowMinimumScrollButton = IsOverflowing && (viewer == null || viewer.HorizontalOffset > 0);
            ShowMaximumScrollButton = IsOverflowing && (viewer == null || viewer.HorizontalOffset < viewer.ScrollableWidth);
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexTabControl)d).IsOpenPropertyChanged((bool)e.NewValue);
        }

        private static void OnScrollInformationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexTabControl)d).UpdateShowScrollButtons();
        }

        private void OnTabItemsScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateShowScrollButtons();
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
