using System;
using System.Collections;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Controls.Radial;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a button control that displays a <see cref="MelmedexRadialFlyoutList"/> when clicked.
    /// </summary>
    public class MelmedexHaloButton : MelmedexDropdownButton
    {
        /// <summary>
        /// Identifies the <see cref="DropdownWindowChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent DropdownWindowChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(DropdownWindowChanged), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(MelmedexHaloButton));

        /// <summary>
        /// Identifies the <see cref="DropdownWindow"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DropdownWindowProperty = DependencyProperty.Register(
            nameof(DropdownWindow), typeof(MelmedexHaloButtonWindow), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="HaloGeometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloGeometryProperty = DependencyProperty.Register(
            nameof(HaloGeometry), typeof(RadialWedge), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="HaloItemContainerStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloItemContainerStyleProperty = DependencyProperty.Register(
            "HaloItemContainerStyle", typeof(Style), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="HaloItemsSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloItemsSourceProperty = DependencyProperty.Register(
            nameof(HaloItemsSource), typeof(IEnumerable), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="HaloItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloItemTemplateProperty = DependencyProperty.Register(
            "HaloItemTemplate", typeof(DataTemplate), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="HaloItemTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloItemTemplateSelectorProperty = DependencyProperty.Register(
            "HaloItemTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Identifies the <see cref="ItemContainerType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemContainerTypeProperty = DependencyProperty.Register(
            "ItemContainerType", typeof(Type), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(typeof(MelmedexRadialPopupLayoutItem)));

        /// <summary>
        /// Identifies the <see cref="HaloContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloContentProperty = DependencyProperty.Register(
            "HaloContent", typeof(object), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="HaloContentTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloContentTemplateProperty = DependencyProperty.Register(
            "HaloContentTemplate", typeof(DataTemplate), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="HaloContentTemplateSelector"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloContentTemplateSelectorProperty = DependencyProperty.Register(
            "HaloContentTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="HaloLayout"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HaloLayoutProperty = DependencyProperty.Register(
            "HaloLayout", typeof(MelmedexRadialListLayout), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(MelmedexRadialListLayout.Uniform));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutMaxHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutMaxHeightProperty = DependencyProperty.Register(
            nameof(RadialFlyoutMaxHeight), typeof(double), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutMaxWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutMaxWidthProperty = DependencyProperty.Register(
            nameof(RadialFlyoutMaxWidth), typeof(double), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(double.PositiveInfinity));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutHorizScrollPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutHorizScrollPositionProperty = DependencyProperty.Register(
            nameof(RadialFlyoutHorizScrollPosition), typeof(MelmedexHorizontalScrollPosition), 
            typeof(MelmedexHaloButton), new FrameworkPropertyMetadata(MelmedexHorizontalScrollPosition.Bottom));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutVertScrollPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutVertScrollPositionProperty = DependencyProperty.Register(
            nameof(RadialFlyoutVertScrollPosition), typeof(MelmedexVerticalScrollPosition), typeof(MelmedexHaloButton),
            new FrameworkPropertyMetadata(MelmedexVerticalScrollPosition.Right));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutHorizScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutHorizScrollBarVisibilityProperty =
            DependencyProperty.Register(
                nameof(RadialFlyoutHorizScrollBarVisibility), typeof(ScrollBarVisibility), typeof(MelmedexHaloButton),
                new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

        /// <summary>
        /// Identifies the <see cref="RadialFlyoutVertScrollBarVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadialFlyoutVertScrollBarVisibilityProperty =
            DependencyProperty.Register(
                nameof(RadialFlyoutVertScrollBarVisibility), typeof(ScrollBarVisibility), typeof(MelmedexHaloButton),
                new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

        static MelmedexHaloButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHaloButton),
                new FrameworkPropertyMetadata(typeof(MelmedexHaloButton)));
        }

        /// <summary>
        /// Instantiates the <see cref="MelmedexHaloButton"/> control.
        /// </summary>
        public MelmedexHaloButton()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            LayoutUpdated += OnLayoutUpdated;
        }

        /// <summary>
        /// Occurs when <see cref="DropdownWindow"/> is changed.
        /// </summary>
        public event RoutedEventHandler DropdownWindowChanged
        {
            add => AddHandler(DropdownWindowChangedEvent, value);
            remove => RemoveHandler(DropdownWindowChangedEvent, value);
        }

        /// <inheritdoc/>
        public MelmedexHaloButtonWindow DropdownWindow
        {
            get => (MelmedexHaloButtonWindow) GetValue(DropdownWindowProperty);
            protected set => SetValue(DropdownWindowProperty, value);
        }

        /// <summary>
        /// Gets or sets the content that is displayed in the center of the halo.
        /// </summary>
        public object HaloContent
        {
            get => GetValue(HaloContentProperty);
            set => SetValue(HaloContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the data template to apply to the halo content.
        /// </summary>
        public DataTemplate HaloContentTemplate
        {
            get => (DataTemplate) GetValue(HaloContentTemplateProperty);
            set => SetValue(HaloContentTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the template selector class to apply to the halo content.
        /// </summary>
        public DataTemplateSelector HaloContentTemplateSelector
        {
            get => (DataTemplateSelector) GetValue(HaloContentTemplateSelectorProperty);
            set => SetValue(HaloContentTemplateSelectorProperty, value);
        }

        /// <summary>
        /// Gets or sets the item container style that is applied to each data item displayed in the list.
        /// </summary>
        public Style HaloItemContainerStyle
        {
            get => (Style) GetValue(HaloItemContainerStyleProperty);
            set => SetValue(HaloItemContainerStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the layout constraints that are applied to the halo items.
        /// </summary>
        public MelmedexRadialListLayout HaloLayout
        {
            get => (MelmedexRadialListLayout) GetValue(HaloLayoutProperty);
            set => SetValue(HaloLayoutProperty, value);
        }

        /// <summary>
        /// Gets or sets <see cref="RadialWedge"/> data source used for configuring the halo geometry.
        /// </summary>
        public RadialWedge HaloGeometry
        {
            get => (RadialWedge) GetValue(HaloGeometryProperty);
            set => SetValue(HaloGeometryProperty, value);
        }

        /// <summary>
        /// Gets or sets a collection used to generate the contents of the halo.
        /// </summary>
        public IEnumerable HaloItemsSource
        {
            get => (IEnumerable) GetValue(HaloItemsSourceProperty);
            set => SetValue(HaloItemsSourceProperty, value);
        }

        /// <summary>
        /// Gets or sets the data template to apply to the halo items.
        /// </summary>
        public DataTemplate HaloItemTemplate
        {
            get => (DataTemplate) GetValue(HaloItemTemplateProperty);
            set => SetValue(HaloItemTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets the template selector class to apply to the halo items.
        /// </summary>
        public DataTemplateSelector HaloItemTemplateSelector
        {
            get => (DataTemplateSelector) GetValue(HaloItemTemplateSelectorProperty);
            set => SetValue(HaloItemTemplateSelectorProperty, value);
        }

        /// <summary>
        /// Gets or sets the type to use for items in the halo.
        /// </summary>
        public Type ItemContainerType
        {
            get => (Type) GetValue(ItemContainerTypeProperty);
            set => SetValue(ItemContainerTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the maximum height of the halo.
        /// </summary>
        public double RadialFlyoutMaxHeight
        {
            get => (double) GetValue(RadialFlyoutMaxHeightProperty);
            set => SetValue(RadialFlyoutMaxHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the maximum width of the halo.
        /// </summary>
        public double RadialFlyoutMaxWidth
        {
            get => (double) GetValue(RadialFlyoutMaxWidthProperty);
            set => SetValue(RadialFlyoutMaxWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the horizontal scrollbar position for the inner halo contents.
        /// </summary>
        public MelmedexHorizontalScrollPosition RadialFlyoutHorizScrollPosition
        {
            get => (MelmedexHorizontalScrollPosition) GetValue(RadialFlyoutHorizScrollPositionProperty);
            set => SetValue(RadialFlyoutHorizScrollPositionProperty, value);
        }

        /// <summary>
        /// Gets or sets the vertical scrollbar position for the inner halo contents.
        /// </summary>
        public MelmedexVerticalScrollPosition RadialFlyoutVertScrollPosition
        {
            get => (MelmedexVerticalScrollPosition) GetValue(RadialFlyoutVertScrollPositionProperty);
            set => SetValue(RadialFlyoutVertScrollPositionProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates if the horizontal scrollbar for the halo contents is visible.
        /// </summary>
        public ScrollBarVisibility RadialFlyoutHorizScrollBarVisibility
        {
            get => (ScrollBarVisibility) GetValue(RadialFlyoutHorizScrollBarVisibilityProperty);
            set => SetValue(RadialFlyoutHorizScrollBarVisibilityProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates if the vertical scrollbar for the halo contents is visible.
        /// </summary>
        public ScrollBarVisibility RadialFlyoutVertScrollBarVisibility
        {
            get => (ScrollBarVisibility) GetValue(RadialFlyoutVertScrollBarVisibilityProperty);
            set => SetValue(RadialFlyoutVertScrollBarVisibilityProperty, value);
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // A change to the bracket attached property can move the button, so the open halo is
            // recentred; when no window exists yet the call is skipped.
            if (e.Property == MelmedexHudLocator.BracketProperty)
            {
                DropdownWindow?.CenterHaloOverButtonAsync();
            }

            // HaloGeometry is not in the visual tree, so it does not inherit the data context and
            // has to be handed it by hand, both when the button's context changes and when a new
            // geometry is assigned.
            if (e.Property == DataContextProperty && HaloGeometry != null)
            {
                HaloGeometry.DataContext = DataContext;
            }

            if (e.Property == HaloGeometryProperty && HaloGeometry != null)
            {
                HaloGeometry.DataContext = DataContext;
            }

            // Pass down any inherited properties to our child popup.
            if (!e.Property.ReadOnly)
            {
                // Only inheriting properties such as font or flow direction are copied, since the
                // pop-up window sits outside this element's tree and would otherwise never receive
                // them.
                var metadata = e.Property.GetMetadata(this) as FrameworkPropertyMetadata;

                if (metadata != null && metadata.Inherits)
                {
                    // Values that change before the window is built are not replayed here; the
                    // window picks up only later changes this way.
                    DropdownWindow?.SetValue(e.Property, e.NewValue);
                }
            }

            // The base call comes last so the window and geometry already hold the new values when
            // base handlers run.
            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Every property is bound with this button as source, so later changes on the button flow
        /// to the window without extra code; the bindings are cleared again when the button
        /// unloads.
        /// </summary>
        private void BuildDownloadWindow()
        {
            // HaloButton is set first so the window can find the button it centres over before any
            // binding evaluates.
            DropdownWindow = new MelmedexHaloButtonWindow {HaloButton = this};

            // Mirror relevant control properties to popup
            var dataContextBinding = new Binding
            {
                Source = this, Path = new PropertyPath(DataContextProperty)
            };
            DropdownWindow.SetBinding(DataContextProperty, dataContextBinding);

            var haloContentBinding = new Binding
            {
                Source = this, Path = new PropertyPath(HaloContentProperty)
            };
            // The halo centre content goes into the window's own Content, so ContentTemplate and
            // its selector below apply to it as for any content control.
            DropdownWindow.SetBinding(ContentProperty, haloContentBinding);

            var haloContentTemplateBinding = new Binding
            {
                Source = this, Path = new PropertyPath(HaloContentTemplateProperty)
            };
            DropdownWindow.SetBinding(ContentTemplateProperty, haloContentTemplateBinding);

            var haloContentTemplateSelectorBinding = new Binding
            {
                Source = this, Path = new PropertyPath(HaloContentTemplateSelectorProperty)
            };
            DropdownWindow.SetBinding(ContentTemplateSelectorProperty, haloContentTemplateSelectorBinding);

            var toolTipEnabledBinding = new Binding
            {
                Source = this, Path = new PropertyPath(MelmedexToolTipService.IsEnabledProperty)
            };
            // Tooltip service settings are passed on because tooltips inside the separate window
            // would not see the values set on the button.
            DropdownWindow.SetBinding(MelmedexToolTipService.IsEnabledProperty, toolTipEnabledBinding);

            var toolTipBetweenShowDelay = new Binding
            {
                Source = this, Path = new PropertyPath(MelmedexToolTipService.BetweenShowDelayProperty)
            };
            DropdownWindow.SetBinding(MelmedexToolTipService.BetweenShowDelayProperty, toolTipBetweenShowDelay);

            var toolTipInitialShowDelay = new Binding
            {
                Source = this, Path = new PropertyPath(MelmedexToolTipService.InitialShowDelayProperty)
            };
            DropdownWindow.SetBinding(MelmedexToolTipService.InitialShowDelayProperty, toolTipInitialShowDelay);

            var toolTipShowDuration = new Binding
            {
                Source = this, Path = new PropertyPath(MelmedexToolTipService.ShowDurationProperty)
            };
            DropdownWindow.SetBinding(MelmedexToolTipService.ShowDurationProperty, toolTipShowDuration);

            var radialFlyoutMaxHeightProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutMaxHeightProperty)
            };
            // The sizing and scrolling settings target attached properties of the flyout list, so
            // the list inside the window reads them from the window.
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutMaxHeightProperty,
                radialFlyoutMaxHeightProperty);

            var radialFlyoutMaxWidthProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutMaxWidthProperty)
            };
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutMaxWidthProperty,
                radialFlyoutMaxWidthProperty);

            var radialFlyoutHorizScrollPositionProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutHorizScrollPositionProperty)
            };
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutHorizScrollPositionProperty,
                radialFlyoutHorizScrollPositionProperty);

            var radialFlyoutVertScrollPositionProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutVertScrollPositionProperty)
            };
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutVertScrollPositionProperty,
                radialFlyoutVertScrollPositionProperty);

            var radialFlyoutHorizScrollBarVisibilityProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutHorizScrollBarVisibilityProperty)
            };
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutHorizScrollBarVisibilityProperty,
                radialFlyoutHorizScrollBarVisibilityProperty);

            var radialFlyoutVertScrollBarVisibilityProperty = new Binding
            {
                Source = this, Path = new PropertyPath(RadialFlyoutVertScrollBarVisibilityProperty)
            };
            DropdownWindow.SetBinding(MelmedexRadialFlyoutList.RadialFlyoutVertScrollBarVisibilityProperty,
                radialFlyoutVertScrollBarVisibilityProperty);

            // Handing the window to the dropdown base makes it the thing shown when the button
            // opens.
            DropdownContent = DropdownWindow;

            // The event is raised after the window is fully wired so handlers see a working
            // DropdownWindow.
            RaiseEvent(new RoutedEventArgs(DropdownWindowChangedEvent, this));
        }

        /// <summary>
        /// LayoutUpdated fires for layout passes anywhere in the tree, not just this button, so
        /// recentring runs often while open and is limited to the open state.
        /// </summary>
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            if (IsOpen)
            {
                DropdownWindow?.CenterHaloOverButtonAsync();
            }
        }

        /// <summary>
        /// A new window is built on every load, which pairs with the teardown in OnUnloaded when
        /// the button is moved or reattached.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            OnUnloaded(sender, e);
            BuildDownloadWindow();
        }

        /// <summary>
        /// An unload without a prior load leaves nothing to tear down.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DropdownWindow == null)
            {
                return;
            }

            // Bindings are cleared first so the window no longer holds this button as a source and
            // reacts to no further changes during teardown.
            BindingOperations.ClearAllBindings(DropdownWindow);

            // Breaking the links both ways lets the button and the window be collected separately
            // once the window is closed.
            DropdownWindow.HaloButton = null;
            DropdownWindow.Content = null;
            DropdownContent = null;
            DropdownWindow.Close();
            DropdownWindow = null;
            // IsOpen is reset after the window is gone so a reopen after reload starts closed with
            // the new window.
            IsOpen = false;

            // The event also fires for removal, so handlers must allow DropdownWindow to be null.
            RaiseEvent(new RoutedEventArgs(DropdownWindowChangedEvent));
        }
    }
}
