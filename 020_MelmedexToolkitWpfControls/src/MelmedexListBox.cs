/*
 * A ListBox that moves a selection bar, the template's PART_Indicator, over a Canvas named
 * PART_Track so it covers the selected item's container. UpdateIndicatorPosition does the placing.
 * It runs without animation when the template parts or the list change size, when the items
 * collection changes, or when Orientation changes. It runs animated when the selection event comes
 * from an element other than the list. Orientation picks the axis the bar follows: in Vertical the
 * bar spans the track's width and the item's visible height, and in Horizontal the reverse.
 * Pointer movement and press events from child items feed two read-only flags,
 * IsSelectedItemMouseOver and IsPressed, for the style to bind to.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Both parts are optional, but if either is missing or of another type,
    /// UpdateIndicatorPosition returns at once and the bar is never placed.
    /// </summary>
    [TemplatePart(Name = "PART_Track", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_Indicator", Type = typeof(FrameworkElement))]
    public class MelmedexListBox : ListBox
    {
        /// <summary>
        /// TrackBorderBrush, TrackBackground, TrackBorderThickness and TrackTreatment are stored
        /// here for the template to bind to, and no code in this class reads them.
        /// </summary>
        public static readonly DependencyProperty TrackBorderBrushProperty =
            DependencyProperty.Register(nameof(TrackBorderBrush), typeof(Brush), typeof(MelmedexListBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty TrackBackgroundProperty =
            DependencyProperty.Register(nameof(TrackBackground), typeof(Brush), typeof(MelmedexListBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty TrackBorderThicknessProperty =
            DependencyProperty.Register(nameof(TrackBorderThickness), typeof(Thickness), typeof(MelmedexListBox), new FrameworkPropertyMetadata(new Thickness(0)));

        public static readonly DependencyProperty TrackTreatmentProperty =
            DependencyProperty.Register(nameof(TrackTreatment), typeof(MelmedexTrackTreatment), typeof(MelmedexListBox), new FrameworkPropertyMetadata(MelmedexTrackTreatment.Default));

        /// <summary>
        /// Registered as attached and inheriting, so a value set on this list or an ancestor flows
        /// down to descendants, which can read it through GetOrientation; the default is Vertical.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached(nameof(Orientation), typeof(Orientation), typeof(MelmedexListBox),
                new FrameworkPropertyMetadata(Orientation.Vertical,
                                              FrameworkPropertyMetadataOptions.Inherits,
                                              OnOrientationChanged));

        /// <summary>
        /// IndicatorBackground, IndicatorBorderBrush, IndicatorBorderThickness, IndicatorWidth and
        /// IndicatorOpacity are for the template only; the bar's size set in
        /// UpdateIndicatorPosition comes from the track and the selected container, not from
        /// IndicatorWidth.
        /// </summary>
        public static readonly DependencyProperty IndicatorBackgroundProperty =
            DependencyProperty.Register(nameof(IndicatorBackground), typeof(Brush), typeof(MelmedexListBox), new FrameworkPropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty IndicatorBorderBrushProperty =
            DependencyProperty.Register(nameof(IndicatorBorderBrush), typeof(Brush), typeof(MelmedexListBox), new FrameworkPropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty IndicatorBorderThicknessProperty =
            DependencyProperty.Register(nameof(IndicatorBorderThickness), typeof(Thickness), typeof(MelmedexListBox), new FrameworkPropertyMetadata(new Thickness()));

        public static readonly DependencyProperty IndicatorWidthProperty =
            DependencyProperty.Register(nameof(IndicatorWidth), typeof(double), typeof(MelmedexListBox), new FrameworkPropertyMetadata(defaultValue: 5.0));

        /// <summary>
        /// Default 100 ms; MakeAnimation gives this same duration to each of the four animations,
        /// so width, height, top and left finish together.
        /// </summary>
        public static readonly DependencyProperty IndicatorAnimationDurationProperty =
            DependencyProperty.Register(nameof(IndicatorAnimationDuration), typeof(Duration), typeof(MelmedexListBox), new FrameworkPropertyMetadata(defaultValue: new Duration(TimeSpan.FromMilliseconds(100))));

        public static readonly DependencyProperty IndicatorOpacityProperty =
            DependencyProperty.Register(nameof(IndicatorOpacity), typeof(double), typeof(MelmedexListBox), new FrameworkPropertyMetadata(1.0));

        /// <summary>
        /// Attached and inheriting like Orientation, so descendants see the list's treatment unless
        /// they set their own.
        /// </summary>
        public static readonly DependencyProperty IndicatorTreatmentProperty =
           DependencyProperty.RegisterAttached(nameof(IndicatorTreatment), typeof(MelmedexIndicatorTreatment), typeof(MelmedexListBox),
           new FrameworkPropertyMetadata(MelmedexIndicatorTreatment.Default, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Read-only to outside code; within this class only OnMouseMove and OnMouseLeave change
        /// it, through the private setter.
        /// </summary>
        private static readonly DependencyPropertyKey IsSelectedItemMouseOverPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsSelectedItemMouseOver), typeof(bool), typeof(MelmedexListBox), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsSelectedItemMouseOverProperty = IsSelectedItemMouseOverPropertyKey.DependencyProperty;

        /// <summary>
        /// Within this class the value is changed only in OnIsPressedChanged, through the private
        /// setter.
        /// </summary>
        public static readonly DependencyPropertyKey IsPressedPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(IsPressed), typeof(bool), typeof(MelmedexListBox), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsPressedProperty = IsPressedPropertyKey.DependencyProperty;

        /// <summary>
        /// Attached and inherited with a default of false; nothing in this class reads it, and
        /// descendants get the list's value through GetCanDeselect.
        /// </summary>
        public static readonly DependencyProperty CanDeselectProperty =
            DependencyProperty.RegisterAttached(nameof(CanDeselect), typeof(bool), typeof(MelmedexListBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Both fields are filled in OnApplyTemplate and stay null until then, or for good if the
        /// template lacks the part; every path in UpdateIndicatorPosition first checks them.
        /// </summary>
        private Canvas _track;
        private FrameworkElement _indicator;

        static MelmedexListBox()
        {
            // Without this override the control would take the plain ListBox style instead of a
            // style keyed to MelmedexListBox.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexListBox), new FrameworkPropertyMetadata(typeof(MelmedexListBox)));
        }

        public MelmedexListBox()
        {
            // Press state from any child MelmedexListBoxItem bubbles up here, so the list can
            // expose a single IsPressed value for its style.
            MelmedexListBoxItem.AddIsPressedChangedHandler(this, OnIsPressedChanged);
            // A resize of the list itself re-places the bar, since the selected container's place
            // inside the track can move with it.
            AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TemplatePartSizeChanged));
        }

        /// <summary>
        /// Gives other classes in the assembly the template's bar; it is null before the template
        /// is applied.
        /// </summary>
        internal FrameworkElement Indicator => _indicator;

        public Thickness TrackBorderThickness
        {
            get { return (Thickness)GetValue(TrackBorderThicknessProperty); }
            set { SetValue(TrackBorderThicknessProperty, value); }
        }

        public Brush TrackBorderBrush
        {
            get { return (Brush)GetValue(TrackBorderBrushProperty); }
            set { SetValue(TrackBorderBrushProperty, value); }
        }

        public Brush TrackBackground
        {
            get { return (Brush)GetValue(TrackBackgroundProperty); }
            set { SetValue(TrackBackgroundProperty, value); }
        }

        public MelmedexTrackTreatment TrackTreatment
        {
            get { return (MelmedexTrackTreatment)GetValue(TrackTreatmentProperty); }
            set { SetValue(TrackTreatmentProperty, value); }
        }

        public bool CanDeselect
        {
            get { return (bool)GetValue(CanDeselectProperty); }
            set { SetValue(CanDeselectProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public Brush IndicatorBackground
        {
            get { return (Brush)GetValue(IndicatorBackgroundProperty); }
            set { SetValue(IndicatorBackgroundProperty, value); }
        }

        public Brush IndicatorBorderBrush
        {
            get { return (Brush)GetValue(IndicatorBorderBrushProperty); }
            set { SetValue(IndicatorBorderBrushProperty, value); }
        }

        public Thickness IndicatorBorderThickness
        {
            get { return (Thickness)GetValue(IndicatorBorderThicknessProperty); }
            set { SetValue(IndicatorBorderThicknessProperty, value); }
        }

        public double IndicatorWidth
        {
            get { return (double)GetValue(IndicatorWidthProperty); }
            set { SetValue(IndicatorWidthProperty, value); }
        }

        public Duration IndicatorAnimationDuration
        {
            get { return (Duration)GetValue(IndicatorAnimationDurationProperty); }
            set { SetValue(IndicatorAnimationDurationProperty, value); }
        }

        public double IndicatorOpacity
        {
            get { return (double)GetValue(IndicatorOpacityProperty); }
            set { SetValue(IndicatorOpacityProperty, value); }
        }

        public MelmedexIndicatorTreatment IndicatorTreatment
        {
            get { return (MelmedexIndicatorTreatment)GetValue(IndicatorTreatmentProperty); }
            set { SetValue(IndicatorTreatmentProperty, value); }
        }

        /// <summary>
        /// Mirrors the press state of whichever item last raised the press-changed event, not
        /// whether any item is pressed.
        /// </summary>
        public bool IsPressed
        {
            get { return (bool)GetValue(IsPressedProperty); }
            private set { SetValue(IsPressedPropertyKey, value); }
        }

        /// <summary>
        /// Recomputed only on mouse move and on leave, so a selection change under a still pointer
        /// does not refresh it.
        /// </summary>
        public bool IsSelectedItemMouseOver
        {
            get { return (bool)GetValue(IsSelectedItemMouseOverProperty); }
            private set { SetValue(IsSelectedItemMouseOverPropertyKey, value); }
        }

        public static Orientation GetOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }

        public static bool GetCanDeselect(DependencyObject obj)
        {
            return (bool)obj.GetValue(CanDeselectProperty);
        }

        public static void SetCanDeselect(DependencyObject obj, bool value)
        {
            obj.SetValue(CanDeselectProperty, value);
        }

        public static MelmedexIndicatorTreatment GetIndicatorTreatment(DependencyObject obj)
        {
            return (MelmedexIndicatorTreatment)obj.GetValue(IndicatorTreatmentProperty);
        }

        public static void SetIndicatorTreatment(DependencyObject obj, MelmedexIndicatorTreatment value)
        {
            obj.SetValue(IndicatorTreatmentProperty, value);
        }

        /// <summary>
        /// Orientation inherits down the tree, so this callback also fires on descendants. Only a
        /// MelmedexListBox acts on it, and it re-places the bar at once because the axis the bar
        /// follows has changed.
        /// </summary>
        private static void OnOrientationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as MelmedexListBox;

            element?.UpdateIndicatorPosition(animate: false);
        }

        /// <summary>
        /// Items that are not already MelmedexListBoxItem get one as their container, so the press
        /// event and FindParent lookups find a matching type.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexListBoxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items given as MelmedexListBoxItem are used as they are, so no second container
            // wraps them.
            return item is MelmedexListBoxItem;
        }

        public override void OnApplyTemplate()
        {
            // The as cast turns a part of the wrong type into null, which UpdateIndicatorPosition
            // then treats like a missing part.
            _track = Template.FindName("PART_Track", this) as Canvas;
            // A track resize must re-place the bar, because the bar's size across the list is
            // taken from the track's ActualWidth or ActualHeight.
            _track?.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TemplatePartSizeChanged));

            _indicator = Template.FindName("PART_Indicator", this) as FrameworkElement;
            _indicator?.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(TemplatePartSizeChanged));

            base.OnApplyTemplate();
        }

        private void TemplatePartSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Size-driven updates move the bar straight to its place; only OnSelectionChanged may
            // ask for animation.
            UpdateIndicatorPosition(animate: false);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            // True only when the event's original source is a FrameworkElement other than this
            // list; then the bar animates, otherwise it jumps.
            var hasContainerSelected = e.OriginalSource is FrameworkElement && e.OriginalSource != this;
            UpdateIndicatorPosition(animate: hasContainerSelected);
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // If a data templated item has its size set after it is realized, size changed will
            // never be called because the item itself did not change size.
            // The items changed event here will be called when the item templates are loaded.
            // In this case, we want to recalculate the indicator position.
            UpdateIndicatorPosition(animate: false);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // Once the pointer is outside, OnMouseMove no longer runs, so the flag is cleared here
            // or it would keep its last value.
            IsSelectedItemMouseOver = false;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The original source is the innermost element under the pointer, often inside an
            // item's template, so the enclosing MelmedexListBoxItem is looked up. When FindParent
            // returns null the flag becomes false, and when the source is not a FrameworkElement
            // the flag keeps its previous value.
            if (e.OriginalSource is FrameworkElement element)
            {
                var parent = element.FindParent<MelmedexListBoxItem>();
                IsSelectedItemMouseOver = parent != null && parent.IsSelected;
            }

            base.OnMouseMove(e);
        }

        private void UpdateIndicatorPosition(bool animate)
        {
            // Before the template is applied, or with either part missing, nothing is placed.
            if (_track == null || _indicator == null)
                return;

            // No selection (SelectedIndex of -1) or a list with zero width or height collapses the
            // bar to a 0 by 0 box at the track's top-left.
            if (SelectedIndex < 0 || ActualHeight.IsEqualTo(0) || ActualWidth.IsEqualTo(0))
            {
                _indicator.Width = 0;
                _indicator.Height = 0;
                Canvas.SetTop(_indicator, 0);
                Canvas.SetLeft(_indicator, 0);
            }
            else
            {
                // ContainerFromIndex gives null when the selected item has no generated container,
                // for example when a virtualizing panel has not realized it; then the bar keeps
                // its previous size and place.
                if (ItemContainerGenerator.ContainerFromIndex(SelectedIndex) is MelmedexListBoxItem container)
                {
                    // The container's bounds in the track's coordinates, as returned by the
                    // GetBoundsAsGeometry extension.
                    var relativePosition = container.GetBoundsAsGeometry(_track).Bounds;
                    // Example, Vertical, with a track 200 high and container bounds (0, 180, 50,
                    // 40): the intersection with (0, 0, 50, 200) gives (0, 180, 50, 20), so the
                    // bar is 20 high at top 180.
                    var relativePositionClipped = container.GetBoundsAsGeometry(_track).Bounds;
                    // Clipped to the track along the list only; across it the track may sit beside the items.
                    relativePositionClipped.Intersect(Orientation == Orientation.Vertical
                        ? new Rect(relativePosition.X, 0, relativePosition.Width, _track.ActualHeight)
                        : new Rect(0, relativePosition.Y, _track.ActualWidth, relativePosition.Height));
                    // A container lying wholly outside the track along the list makes Intersect
                    // return Rect.Empty, whose size is negative infinity; a zero Rect gives a bar
                    // 0 long at offset 0 instead.
                    if (relativePositionClipped.IsEmpty)
                        relativePositionClipped = new Rect();

                    double indicatorWidth, indicatorHeight, indicatorTop, indicatorLeft;

                    // In Vertical the size across the list comes from the track rather than the
                    // item, so the bar fills the track's width with left held at 0.
                    if (Orientation == Orientation.Vertical)
                    {
                        indicatorWidth = _track.ActualWidth;
                        indicatorHeight = relativePositionClipped.Height;

                        indicatorTop = relativePositionClipped.Top;
                        indicatorLeft = 0;
                    }
                    else
                    {
                        // Horizontal mirrors the vertical case: the visible item width and left,
                        // with the track's full height and top held at 0.
                        indicatorWidth = relativePositionClipped.Width;
                        indicatorHeight = _track.ActualHeight;

                        indicatorTop = 0;
                        indicatorLeft = relativePositionClipped.Left;
                    }

                    // Each value gets its own animation, so the bar slides and resizes at the same
                    // time along both axes.
                    if (animate)
                    {
                        _indicator.BeginAnimation(WidthProperty, MakeAnimation(indicatorWidth));
                        _indicator.BeginAnimation(HeightProperty, MakeAnimation(indicatorHeight));

                        _indicator.BeginAnimation(Canvas.TopProperty, MakeAnimation(indicatorTop));
                        _indicator.BeginAnimation(Canvas.LeftProperty, MakeAnimation(indicatorLeft));
                    }
                    else
                    {
                        // Direct local values make the bar jump to place with no transition.
                        _indicator.Width = indicatorWidth;
                        _indicator.Height = indicatorHeight;
                        Canvas.SetTop(_indicator, indicatorTop);
                        Canvas.SetLeft(_indicator, indicatorLeft);
                    }
                }
            }
        }

        private DoubleAnimation MakeAnimation(double toValue)
        {
            // Only the target and duration are set, so each animation starts from the property's
            // current value, including a value still mid-animation, and ends at toValue.
            return new DoubleAnimation(toValue, IndicatorAnimationDuration);
        }

        /// <summary>
        /// The cast assumes this routed event is raised only by MelmedexListBoxItem. Marking it
        /// handled keeps outer lists from also taking the press state of a nested list's item.
        /// </summary>
        private void OnIsPressedChanged(object sender, RoutedEventArgs e)
        {
            var item = (MelmedexListBoxItem)e.OriginalSource;
            IsPressed = item.IsPressed;

            e.Handled = true;
        }

        /// <summary>
        /// Supplies the custom automation peer so screen readers see this control through
        /// MelmedexListBoxAutomationPeer.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexListBoxAutomationPeer(this);
        }
    }
}
