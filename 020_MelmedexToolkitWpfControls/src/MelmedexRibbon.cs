/*
 * Extends the tab control into a ribbon with a menu area, a header, pin and expand buttons, and
 * horizontal paging of the selected tab's content. OnApplyTemplate stores the named template parts
 * in internal properties, which the scroll commands and GetControlGuideGeometry then use. The
 * three content-scroll properties and the inherited IsMouseOverContent all lead to one update
 * method, which recomputes the two read-only scroll-button flags. Command bindings added in the
 * constructor toggle StayOpen and IsOpen, and step the content viewer by a tenth of its scrollable
 * width.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a component that contains a collection of <see cref="TabItem"/> objects. The collection is presented as a ribbon at the top of an application surface. 
    /// <see cref="MelmedexRibbon"/> is useful for presenting a hierachy of conceptual groupings of related UI elements.
    /// </summary>
    [TemplatePart(Name = "PART_Controls", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Content", Type = typeof(MelmedexInlinePopup))]
    [TemplatePart(Name = "PART_Tabs", Type = typeof(ItemsPresenter))]
    [TemplatePart(Name = "PART_Menu", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_Header", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_ExpandButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_PinButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_SelectedContent_ScrollViewer", Type = typeof(MelmedexScrollViewer))]
    public class MelmedexRibbon : MelmedexTabControl, IMelmedexControlGuideGeometryProvider
    {
        /// <summary>
        /// Bound in the constructor to ExecuteContentDecrementScrollOffsetCommand, which moves the
        /// content left by one tenth of the viewer's scrollable width.
        /// </summary>
        public static readonly RoutedCommand ContentDecrementScrollOffsetCommand = new RoutedCommand();

        /// <summary>
        /// Bound in the constructor to ExecuteContentIncrementScrollOffsetCommand, which moves the
        /// content right by one tenth of the viewer's scrollable width.
        /// </summary>
        public static readonly RoutedCommand ContentIncrementScrollOffsetCommand = new RoutedCommand();

        /// <summary>
        /// Identifies the IsPinnable attached property.
        /// </summary>
        public static readonly DependencyProperty IsPinnableProperty =
            DependencyProperty.RegisterAttached("IsPinnable", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="Menu"/> dependency property
        /// </summary>
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(object), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MenuTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MenuTemplateProperty =
            DependencyProperty.Register("MenuTemplate", typeof(DataTemplate), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="MenuTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MenuTemplateSelectorProperty =
            DependencyProperty.Register("MenuTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// A change to this value runs OnContentScrollInformationChanged, so the scroll-button
        /// flags are recomputed whenever overflow starts or stops.
        /// </summary>
        public static readonly DependencyProperty IsContentOverflowingProperty =
            DependencyProperty.Register("IsContentOverflowing", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false, OnContentScrollInformationChanged));

        /// <summary>
        /// True when the content sits at its leftmost offset; while it is true, the minimum scroll
        /// button stays hidden.
        /// </summary>
        public static readonly DependencyProperty IsContentScrollMinimumProperty =
            DependencyProperty.Register("IsContentScrollMinimum", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false, OnContentScrollInformationChanged));

        /// <summary>
        /// True when the content sits at its rightmost offset; while it is true, the maximum scroll
        /// button stays hidden.
        /// </summary>
        public static readonly DependencyProperty IsContentScrollMaximumProperty =
            DependencyProperty.Register("IsContentScrollMaximum", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false, OnContentScrollInformationChanged));

        /// <summary>
        /// The key is private, so only this class can write the value, and
        /// UpdateShowContentScrollButtons is the only place that does.
        /// </summary>
        private static readonly DependencyPropertyKey ShowContentMinimumScrollButtonPropertyKey =
            DependencyProperty.RegisterReadOnly("ShowContentMinimumScrollButton", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The public identifier lets templates bind to the flag or use it in triggers, but it
        /// cannot be used to set the value.
        /// </summary>
        public static readonly DependencyProperty ShowContentMinimumScrollButtonProperty = ShowContentMinimumScrollButtonPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey ShowContentMaximumScrollButtonPropertyKey =
            DependencyProperty.RegisterReadOnly("ShowContentMaximumScrollButton", typeof(bool), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ShowContentMaximumScrollButtonProperty = ShowContentMaximumScrollButtonPropertyKey.DependencyProperty;

        public static readonly DependencyProperty ScrollLeftButtonControlKeyProperty =
            DependencyProperty.Register("ScrollLeftButtonControlKey", typeof(string), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ScrollRightButtonControlKeyProperty =
            DependencyProperty.Register("ScrollRightButtonControlKey", typeof(string), typeof(MelmedexRibbon), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Static constructor to override the default style key and property metadata.
        /// </summary>
        static MelmedexRibbon()
        {
            // Makes the theme look up the default style keyed by MelmedexRibbon rather than the
            // base tab control's style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRibbon), new FrameworkPropertyMetadata(typeof(MelmedexRibbon)));
            // Keeps the property inheriting for this type and adds a callback, so a hover change
            // over the content re-coerces IsMouseOverTabItems and refreshes the scroll-button
            // flags.
            IsMouseOverContentProperty.OverrideMetadata(typeof(MelmedexRibbon), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, IsMouseOverContentPropertyChanged));
        }

        /// <summary>
        /// Initializes a new instance of <see cref="MelmedexRibbon"/>.
        /// </summary>
        public MelmedexRibbon()
        {
            // The ribbon starts with StayOpen off, and ExecuteToggleStayOpenCommand can switch it
            // on.
            StayOpen = false;
            IgnoreTabStripPlacement = true;
            // The bindings live on the ribbon itself, so these commands are handled when they are
            // raised from the ribbon or routed up to it from elements inside its template.
            CommandBindings.Add(new CommandBinding(ToggleStayOpenCommand, ExecuteToggleStayOpenCommand));
            CommandBindings.Add(new CommandBinding(ToggleIsOpenCommand, ExecuteToggleIsOpenCommand));
            CommandBindings.Add(new CommandBinding(ContentDecrementScrollOffsetCommand, ExecuteContentDecrementScrollOffsetCommand));
            CommandBindings.Add(new CommandBinding(ContentIncrementScrollOffsetCommand, ExecuteContentIncrementScrollOffsetCommand));
        }

        /// <summary>
        /// Registered as an attached property with a default of false, and also exposed here as an
        /// instance wrapper.
        /// </summary>
        public bool IsPinnable
        {
            get => (bool)GetValue(IsPinnableProperty);
            set => SetValue(IsPinnableProperty, value);
        }

        /// <summary>
        /// Gets or sets the content to be displayed in the <see cref="MelmedexRibbon.Menu"/>.
        /// </summary>
        public object Menu
        {
            get => GetValue(MenuProperty);
            set => SetValue(MenuProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> used to display the <see cref="Menu"/> property.
        /// </summary>
        public DataTemplate MenuTemplate
        {
            get => (DataTemplate)GetValue(MenuTemplateProperty);
            set => SetValue(MenuTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplateSelector"/> that applies a <see cref="DataTemplate"/> to the <see cref="Menu"/> property.
        /// </summary>
        public DataTemplateSelector MenuTemplateSelector
        {
            get => (DataTemplateSelector)GetValue(MenuTemplateSelectorProperty);
            set => SetValue(MenuTemplateSelectorProperty, value);
        }

        public bool IsContentOverflowing
        {
            get => (bool)GetValue(IsContentOverflowingProperty);
            set => SetValue(IsContentOverflowingProperty, value);
        }

        public bool IsContentScrollMinimum
        {
            get => (bool)GetValue(IsContentScrollMinimumProperty);
            set => SetValue(IsContentScrollMinimumProperty, value);
        }

        public bool IsContentScrollMaximum
        {
            get => (bool)GetValue(IsContentScrollMaximumProperty);
            set => SetValue(IsContentScrollMaximumProperty, value);
        }

        public bool ShowContentMinimumScrollButton
        {
            get => (bool)GetValue(ShowContentMinimumScrollButtonProperty);
            private set => SetValue(ShowContentMinimumScrollButtonPropertyKey, value);
        }

        public bool ShowContentMaximumScrollButton
        {
            get => (bool)GetValue(ShowContentMaximumScrollButtonProperty);
            private set => SetValue(ShowContentMaximumScrollButtonPropertyKey, value);
        }

        public string ScrollLeftButtonControlKey
        {
            get => (string)GetValue(ScrollLeftButtonControlKeyProperty);
            set => SetValue(ScrollLeftButtonControlKeyProperty, value);
        }

        public string ScrollRightButtonControlKey
        {
            get => (string)GetValue(ScrollRightButtonControlKeyProperty);
            set => SetValue(ScrollRightButtonControlKeyProperty, value);
        }

        /// <summary>
        /// Set from PART_Header in OnApplyTemplate, and stays null until a template that supplies
        /// that part has been applied.
        /// </summary>
        internal ContentPresenter HeaderContentSite { get; private set; }

        internal ContentPresenter MenuContentSite { get; private set; }

        internal Button PinButton { get; private set; }

        internal Button ExpandButton { get; private set; }

        internal FrameworkElement Controls { get; private set; }

        /// <summary>
        /// Set from PART_SelectedContent_ScrollViewer; both scroll commands check it for null and
        /// do nothing when it is missing.
        /// </summary>
        internal MelmedexScrollViewer ScrollViewer { get; private set; }

        /// <summary>
        /// Shared change callback for IsContentOverflowing, IsContentScrollMinimum and
        /// IsContentScrollMaximum.
        /// </summary>
        private static void OnContentScrollInformationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as MelmedexRibbon)?.UpdateShowContentScrollButtons();
        }

        private static void IsMouseOverContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Re-runs coercion of IsMouseOverTabItems so that its effective value is reevaluated
            // each time hover over the content changes.
            d.CoerceValue(IsMouseOverTabItemsProperty);
            (d as MelmedexRibbon)?.UpdateShowContentScrollButtons();
        }

        /// <summary>
        /// When overridden in a derived class, this method is called after the parent <see cref="T:System.Windows.Controls.Control"/> class's implementation of <see cref="M:System.Windows.Controls.Control.OnApplyTemplate"/> has executed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Every part is optional: when a part is missing or has another type, its property is
            // left as it was and no error is raised.
            if (Template.FindName("PART_Controls", this) is FrameworkElement ctrl)
            {
                Controls = ctrl;
            }
            if (Template.FindName("PART_Content", this) is MelmedexInlinePopup popup)
            {
                // The content popup gets the ribbon as its HitTestTarget instead of being stored
                // in a property.
                popup.HitTestTarget = this;
            }
            if (Template.FindName("PART_Menu", this) is ContentPresenter menu)
            {
                MenuContentSite = menu;
            }
            if (Template.FindName("PART_Header", this) is ContentPresenter header)
            {
                HeaderContentSite = header;
            }
            if (Template.FindName("PART_ExpandButton", this) is Button expandButton)
            {
                ExpandButton = expandButton;
            }
            if (Template.FindName("PART_PinButton", this) is Button pinButton)
            {
                PinButton = pinButton;
            }
            if (Template.FindName("PART_SelectedContent_ScrollViewer", this) is MelmedexScrollViewer viewer)
            {
                ScrollViewer = viewer;
            }
            // The base implementation runs last, after this class has captured its own parts.
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Handler for ToggleStayOpenCommand; each execution flips StayOpen.
        /// </summary>
        private void ExecuteToggleStayOpenCommand(object sender, RoutedEventArgs e)
        {
            StayOpen = !StayOpen;
        }

        /// <summary>
        /// Handler for ToggleIsOpenCommand; each execution flips IsOpen.
        /// </summary>
        private void ExecuteToggleIsOpenCommand(object sender, RoutedEventArgs e)
        {
            IsOpen = !IsOpen;
        }

        protected virtual void ExecuteContentDecrementScrollOffsetCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Does nothing when there is no viewer or when the content fits, because then
            // ScrollableWidth is 0 and there is nothing to page through.
            if (ScrollViewer != null && ScrollViewer.ScrollableWidth > 0)
            {
                // The step is relative to the total scroll range, so from offset 0 ten presses
                // cover the full range. For example, ScrollableWidth 500 gives a step of 50, and
                // at offset 120 the new offset is 70.
                var scroll = ScrollViewer.ScrollableWidth / 10.0;
                // Near the start the result can be negative; at offset 20 with a step of 50 the
                // value passed is -30.
                var value = ScrollViewer.HorizontalOffset - scroll;
                ScrollViewer.ScrollToHorizontalOffset(value);
            }
        }

        /// <summary>
        /// Virtual, so a derived ribbon can change how far each press scrolls.
        /// </summary>
        protected virtual void ExecuteContentIncrementScrollOffsetCommand(object sender, ExecutedRoutedEventArgs e)
        {
            if (ScrollViewer != null && ScrollViewer.ScrollableWidth > 0)
            {
                // Uses the same tenth-of-range step as the decrement; ScrollableWidth 500 at
                // offset 120 gives 170.
                var scroll = ScrollViewer.ScrollableWidth / 10.0;
                var value = ScrollViewer.HorizontalOffset + scroll;
                ScrollViewer.ScrollToHorizontalOffset(value);
            }
        }

        /// <summary>
        /// Called from both change callbacks, so the flags follow any change in overflow, scroll
        /// position or hover.
        /// </summary>
        private void UpdateShowContentScrollButtons()
        {
            // A button shows only while the content overflows, the pointer is over the content,
            // and the content can still move that way. For example, overflowing and hovered at the
            // leftmost offset gives Minimum false and Maximum true.
            ShowContentMinimumScrollButton = IsContentOverflowing && IsMouseOverContent && !IsContentScrollMinimum;
            ShowContentMaximumScrollButton = IsContentOverflowing && IsMouseOverContent && !IsContentScrollMaximum;
        }

        /// <summary>
        /// When overridden in a derived class, returns <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/> implementations for the <see cref="T:System.Windows.Controls.TabControl"/>.
        /// </summary>
        /// <returns>The <see cref="T:System.Windows.Automation.Peers.TabControlAutomationPeer"/> subclass to return.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Supplies a ribbon-specific automation peer to accessibility clients in place of the
            // base tab control peer.
            return new MelmedexRibbonAutomationPeer(this);
        }

        /// <summary>
        /// Gets the control guide geometry of the ribbon.
        /// </summary>
        /// <returns>The control guide geometry.</returns>
        public override System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            // Requires the menu, header, pin button and expand button parts, all of which
            // OnApplyTemplate must have found, because each of them is dereferenced here.
            var group = new GeometryGroup();
            // Each part's bounds are shifted by the part's translation relative to the ribbon, so
            // all the shapes share the ribbon's coordinate space.
            group.Children.Add(MenuContentSite.GetBoundsAsGeometry().Translate(MenuContentSite.GetTranslation(this)));
            group.Children.Add(HeaderContentSite.GetBoundsAsGeometry().Translate(HeaderContentSite.GetTranslation(this)));
            group.Children.Add(PinButton.GetBoundsAsGeometry().Translate(PinButton.GetTranslation(this)));
            group.Children.Add(ExpandButton.GetBoundsAsGeometry().Translate(ExpandButton.GetTranslation(this)));
            // The union adds these four areas to whatever guide geometry the base tab control
            // reports.
            var geometry = new CombinedGeometry(GeometryCombineMode.Union, group, base.GetControlGuideGeometry());
            return geometry;
        }
    }
}
