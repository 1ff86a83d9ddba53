/*
 * Implements a two-thumb range slider in which each thumb drives a private value, Value1 or
 * Value2, through a two-way binding to a template Track. The public range ends are the inherited
 * LowValue and HighValue. The thumbs are not ordered: the larger value feeds HighValue and the
 * smaller feeds LowValue, so one thumb can be dragged past the other and the two swap roles.
 * Changes flow both ways. Thumb values reach LowValue and HighValue through the value change
 * callbacks, and LowValue or HighValue return to the matching thumb through OnPropertyChanged,
 * with equality checks ending the round trip. After each value change the outer repeat buttons of
 * both tracks are shown or collapsed, and after every track layout pass a separate button on a
 * canvas is resized to fill the gap between the thumbs.
 */
namespace Melmedex.Toolkit.Wpf.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;

    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Wpf.Controls.Automation;
    using Melmedex.Toolkit.Wpf.Controls.Primitives;

    /// <summary>
    /// Represents a control with two dynamic values defining a defining a range.
    /// </summary>
    [TemplatePart(Name = "PART_Track1", Type = typeof(Track))]
    [TemplatePart(Name = "PART_Track2", Type = typeof(Track))]
    [TemplatePart(Name = "PART_Repeat", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_RepeatCanvas", Type = typeof(Canvas))]
    public class MelmedexRangeSlider : MelmedexValueRangeBase
    {
        /// <summary>
        /// Identifies the <see cref="IncreaseLarge"/> command.
        /// </summary>
        public static readonly RoutedCommand IncreaseLarge = new RoutedCommand();

        /// <summary>
        /// Identifies the <see cref="DecreaseLarge"/> command.
        /// </summary>
        public static readonly RoutedCommand DecreaseLarge = new RoutedCommand();

        /// <summary>
        /// Identifies the <see cref="ReduceLarge"/> command.
        /// </summary>
        public static readonly RoutedCommand ReduceLarge = new RoutedCommand();

        /// <summary>
        /// One geometry instance is the default ThumbShape of every slider; it is a circle of
        /// radius 14, so 28 units across.
        /// </summary>
        private static readonly System.Windows.Media.Geometry _defaultThumbShape = new EllipseGeometry
            {
                RadiusX = 14,
                RadiusY = 14,
            };

        /// <summary>
        /// Identifies the <see cref="ThumbShape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbShapeProperty =
            DependencyProperty.Register(
                nameof(ThumbShape),
                typeof(System.Windows.Media.Geometry),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(_defaultThumbShape));

        /// <summary>
        /// Identifies the <see cref="ThumbWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbWidthProperty =
            DependencyProperty.Register(
                nameof(ThumbWidth),
                typeof(double),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(14.0));

        /// <summary>
        /// Identifies the <see cref="ThumbHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbHeightProperty =
            DependencyProperty.Register(
                nameof(ThumbHeight),
                typeof(double),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(14.0));

        /// <summary>
        /// Identifies the <see cref="Value1"/> dependency property.
        /// </summary>
        private static readonly DependencyProperty Value1Property =
            DependencyProperty.Register(
                nameof(Value1),
                typeof(double),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(
                    0.0,
                    Value1PropertyChanged,
                    CoerceValue1));

        /// <summary>
        /// Identifies the <see cref="Value2"/> dependency property.
        /// </summary>
        private static readonly DependencyProperty Value2Property =
            DependencyProperty.Register(
                nameof(Value2),
                typeof(double),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(
                    0.0,
                    Value2PropertyChanged,
                    CoerceValue2));

        /// <summary>
        /// Identifies the <see cref="Sliding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SlidingProperty =
            DependencyProperty.Register(
                nameof(Sliding),
                typeof(bool),
                typeof(MelmedexRangeSlider),
                new FrameworkPropertyMetadata(
                    false,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null));

        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached(
                nameof(Orientation),
                typeof(Orientation),
                typeof(MelmedexRangeSlider),
                new FrameworkPropertyMetadata(
                    Orientation.Horizontal,
                    FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="ThumbStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbStyleProperty =
            DependencyProperty.Register(
                nameof(ThumbStyle),
                typeof(Style),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="OuterRepeatButtonStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OuterRepeatButtonStyleProperty =
            DependencyProperty.Register(
                nameof(OuterRepeatButtonStyle),
                typeof(Style),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="InnerRepeatButtonStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerRepeatButtonStyleProperty =
            DependencyProperty.Register(
                nameof(InnerRepeatButtonStyle),
                typeof(Style),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="LimitValuesToMaxima"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LimitValuesToMaximaProperty =
            DependencyProperty.Register(
                nameof(LimitValuesToMaxima),
                typeof(bool),
                typeof(MelmedexRangeSlider),
                new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="SmallChange"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SmallChangeProperty = DependencyProperty.Register(
            nameof(SmallChange),
            typeof(double),
            typeof(MelmedexRangeSlider),
            new PropertyMetadata(5.0));

        /// <summary>
        /// Identifies the <see cref="LargeChange"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LargeChangeProperty = DependencyProperty.Register(
            nameof(LargeChange),
            typeof(double),
            typeof(MelmedexRangeSlider),
            new PropertyMetadata(10.0));

        /// <summary>
        /// Template tracks holding the two thumbs. OnApplyTemplate binds each track's Value two-way
        /// to Value1 or Value2. Both stay null until a template supplies them, and the update
        /// methods check for that.
        /// </summary>
        private Track _track1;
        private Track _track2;
        /// <summary>
        /// Canvas and repeat button from the template that form the inner region between the
        /// thumbs; UpdateInnerRepeatButton moves and sizes the button in the canvas's coordinate
        /// space.
        /// </summary>
        private Canvas _repeatCanvas;
        private RepeatButton _repeat;
        /// <summary>
        /// Backing flags for DraggingValue1 and DraggingValue2, set from mouse capture events
        /// raised on the matching thumb.
        /// </summary>
        private bool _draggingValue1;
        private bool _draggingValue2;

        /// <summary>
        /// Points the default style key at this type, so the style keyed by MelmedexRangeSlider
        /// supplies the template with the named parts.
        /// </summary>
        static MelmedexRangeSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRangeSlider),
                new FrameworkPropertyMetadata(typeof(MelmedexRangeSlider)));
        }

        /// <summary>Initializes a new instance of the <see cref="MelmedexRangeSlider"/> class.</summary>
        public MelmedexRangeSlider()
        {
            // Bind the command handlers
            CommandBindings.Add(new CommandBinding(IncreaseLarge, IncreaseLargeExecuted));
            CommandBindings.Add(new CommandBinding(DecreaseLarge, DecreaseLargeExecuted));
            CommandBindings.Add(new CommandBinding(ReduceLarge, ReduceLargeExecuted));

            // Seeds the thumbs from the range ends the base class starts with. The control is not
            // loaded yet, so the instance change handlers return before writing back into LowValue
            // or HighValue. UpdateRepeatButtons also returns because no tracks exist, so only
            // coercion takes effect here.
            var high = HighValue;
            var low = LowValue;

            Value2 = high;
            Value1 = low;
        }

        /// <summary>
        /// Gets or sets the value that is added to or subtracted from the <see cref="MelmedexRangeSlider"/> value when
        /// the mouse wheel moves. It's the <see cref="HighValue"/> and the <see cref="LowValue"/> that get changed, and
        /// both by the same amount.
        /// </summary>
        public double SmallChange
        {
            // Defaults to 5. OnMouseWheel uses only the sign of the wheel delta, so each wheel
            // event shifts the range by exactly this amount, whatever the delta's size.
            get => (double)GetValue(SmallChangeProperty);
            set => SetValue(SmallChangeProperty, value);
        }

        /// <summary>
        /// Gets or sets the value that is added to or subtracted from the <see cref="MelmedexRangeSlider"/> value when
        /// the large change commands are executed.
        /// </summary>
        public double LargeChange
        {
            // Defaults to 10. IncreaseLarge and DecreaseLarge move one end by the full amount,
            // while ReduceLarge moves each end inward by half of it.
            get => (double)GetValue(LargeChangeProperty);
            set => SetValue(LargeChangeProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the values are limited by the maxima.
        /// </summary>
        public bool LimitValuesToMaxima
        {
            // Defaults to true. In this class it is read only by CoerceValue1Or2, where it decides
            // whether thumb values are clamped to Minimum and Maximum.
            get => (bool)GetValue(LimitValuesToMaximaProperty);
            set => SetValue(LimitValuesToMaximaProperty, value);
        }

        /// <summary>
        /// Gets or sets the style used for the thumb of the <see cref="MelmedexRangeSlider"/> control.
        /// </summary>
        public Style ThumbStyle
        {
            get => (Style)GetValue(ThumbStyleProperty);
            set => SetValue(ThumbStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the style used for the repeat buttons located outside the selected range.
        /// </summary>
        public Style OuterRepeatButtonStyle
        {
            get => (Style)GetValue(OuterRepeatButtonStyleProperty);
            set => SetValue(OuterRepeatButtonStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets the style used for the repeat button located between the two thumbs.
        /// </summary>
        public Style InnerRepeatButtonStyle
        {
            get => (Style)GetValue(InnerRepeatButtonStyleProperty);
            set => SetValue(InnerRepeatButtonStyleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the slider is horizontal or vertical.
        /// </summary>
        public Orientation Orientation
        {
            // Registered as attached with inheritance, so elements in the template can read the
            // value through the element tree. UpdateInnerRepeatButton reads it to choose the axis
            // along which the inner button is laid out.
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Gets or sets the shape of the thumb.
        /// </summary>
        public System.Windows.Media.Geometry ThumbShape
        {
            get => (System.Windows.Media.Geometry)GetValue(ThumbShapeProperty);
            set => SetValue(ThumbShapeProperty, value);
        }

        /// <summary>
        /// Gets or sets the width of the thumb shape.
        /// </summary>
        public double ThumbWidth
        {
            get => (double)GetValue(ThumbWidthProperty);
            set => SetValue(ThumbWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the height of the thumb shape.
        /// </summary>
        public double ThumbHeight
        {
            get => (double)GetValue(ThumbHeightProperty);
            set => SetValue(ThumbHeightProperty, value);
        }

        /// <summary>
        /// Value of the first thumb, bound two-way to PART_Track1. It may lie above or below
        /// Value2, and the larger of the two is the high end of the range.
        /// </summary>
        private double Value1
        {
            get => (double)GetValue(Value1Property);
            set => SetValue(Value1Property, value);
        }

        /// <summary>
        /// Value of the second thumb, bound two-way to PART_Track2, with the same coercion as
        /// Value1.
        /// </summary>
        private double Value2
        {
            get => (double)GetValue(Value2Property);
            set => SetValue(Value2Property, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether a thumb is being dragged by the user.
        /// </summary>
        public bool Sliding
        {
            // Registered to bind two-way by default, so a binding on Sliding receives the updates
            // pushed by DraggingValue1 and DraggingValue2 without setting Mode.
            get => (bool)GetValue(SlidingProperty);
            set => SetValue(SlidingProperty, value);
        }

        /// <summary>
        /// Setting this recomputes Sliding as the OR of both flags, but only when the flag actually
        /// changes. Value1PropertyChanged also reads it to decide whether the other thumb must be
        /// re-applied.
        /// </summary>
        private bool DraggingValue1
        {
            get => _draggingValue1;
            set
            {
                if (_draggingValue1 != value)
                {
                    _draggingValue1 = value;
                    Sliding = _draggingValue1 || _draggingValue2;
                }
            }
        }

        /// <summary>
        /// Mirrors DraggingValue1 for the second thumb, so Sliding stays true while either thumb is
        /// being dragged.
        /// </summary>
        private bool DraggingValue2
        {
            get => _draggingValue2;
            set
            {
                if (_draggingValue2 != value)
                {
                    _draggingValue2 = value;
                    Sliding = _draggingValue1 || _draggingValue2;
                }
            }
        }

        /// <summary>
        /// Both thumb values use one shared coercion, so the clamping rule is identical for either
        /// thumb.
        /// </summary>
        private static object CoerceValue1(DependencyObject d, object baseValue)
        {
            return CoerceValue1Or2(d, baseValue);
        }

        private static object CoerceValue2(DependencyObject d, object baseValue)
        {
            return CoerceValue1Or2(d, baseValue);
        }

        /// <summary>
        /// Clamps a proposed thumb value to Minimum and Maximum when LimitValuesToMaxima is true
        /// and returns it unchanged otherwise. For example, with Minimum 0 and Maximum 100, a
        /// proposed 120 becomes 100 and -5 becomes 0.
        /// </summary>
        private static object CoerceValue1Or2(DependencyObject d, object baseValue)
        {
            var value = (double)baseValue;
            var range = (MelmedexRangeSlider)d;

            if (range.LimitValuesToMaxima)
            {
                if (value.IsLessThan(range.Minimum))
                {
                    value = range.Minimum;
                }

                if (value.IsGreaterThan(range.Maximum))
                {
                    value = range.Maximum;
                }
            }

            return value;
        }

        /// <summary>
        /// While the first thumb is dragged it can pass the second, which swaps which thumb is the
        /// low end, so the second thumb's value is re-applied as well. Example: Value1 20 and
        /// Value2 50 give LowValue 20 and HighValue 50. Dragging Value1 to 60 sets HighValue to 60,
        /// and the extra Value2 pass sets LowValue to 50, which would otherwise stay at 20.
        /// </summary>
        private static void Value1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var range = (MelmedexRangeSlider)d;

            range.Value1PropertyChanged();
            if (range.DraggingValue1)
            {
                range.Value2PropertyChanged();
            }

            // Runs on every change, loaded or not; it returns by itself until both tracks exist.
            range.UpdateRepeatButtons();
        }

        /// <summary>
        /// Mirrors the Value1 callback: dragging the second thumb past the first re-applies Value1,
        /// so the end that Value1 now represents is updated.
        /// </summary>
        private static void Value2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var range = (MelmedexRangeSlider)d;
            range.Value2PropertyChanged();

            if (range.DraggingValue2)
            {
                range.Value1PropertyChanged();
            }

            range.UpdateRepeatButtons();
        }

        /// <summary>
        /// Pushes Value1 into whichever range end it currently represents. Value1 counts as the
        /// high end when it is greater than or equal to Value2, so equal values write HighValue.
        /// The equality checks stop the loop through OnPropertyChanged, which writes a changed
        /// range end back into a thumb.
        /// </summary>
        private void Value1PropertyChanged()
        {
            // Before loading, thumb changes are not written into LowValue or HighValue, so the
            // seeding in the constructor only moves the thumbs.
            if (!IsLoaded)
            {
                return;
            }

            if (Value1.IsGreaterThanOrEqualTo(Value2))
            {
                if (!Value1.IsEqualTo(HighValue))
                {
                    HighValue = Value1;
                }
            }
            else if (!Value1.IsEqualTo(LowValue))
            {
                LowValue = Value1;
            }
        }

        /// <summary>
        /// Value2 is the low end when Value1 is greater than or equal to it and the high end
        /// otherwise. This matches the tie rule in Value1PropertyChanged, so both methods agree on
        /// which thumb holds which end.
        /// </summary>
        private void Value2PropertyChanged()
        {
            if (!IsLoaded)
            {
                return;
            }

            if (Value1.IsGreaterThanOrEqualTo(Value2))
            {
                if (!Value2.IsEqualTo(LowValue))
                {
                    LowValue = Value2;
                }
            }
            else if (!Value2.IsEqualTo(HighValue))
            {
                HighValue = Value2;
            }
        }

        /// <summary>
        /// Each track shows only the repeat button on its outer side of the range and collapses the
        /// one facing the other thumb, whose area the separate inner button covers. With Value1 20
        /// and Value2 70, the first track keeps its decrease button and the second keeps its
        /// increase button. On a tie, the first thumb is treated as the high end.
        /// </summary>
        private void UpdateRepeatButtons()
        {
            if (_track1 == null || _track2 == null)
            {
                return;
            }

            // Thumb 1 is the low end here, so the area between the minimum and thumb 1 lies
            // outside the range.
            if (Value2.IsGreaterThan(Value1))
            {
                _track1.DecreaseRepeatButton.Visibility = Visibility.Visible;
            }
            else
            {
                _track1.DecreaseRepeatButton.Visibility = Visibility.Collapsed;
            }

            // Thumb 1 is the high end here, so the area from thumb 1 to the maximum lies outside
            // the range.
            if (Value1.IsGreaterThanOrEqualTo(Value2))
            {
                _track1.IncreaseRepeatButton.Visibility = Visibility.Visible;
            }
            else
            {
                _track1.IncreaseRepeatButton.Visibility = Visibility.Collapsed;
            }

            // The second track uses the opposite conditions, since its thumb always holds the
            // other end.
            if (Value2.IsGreaterThan(Value1))
            {
                _track2.IncreaseRepeatButton.Visibility = Visibility.Visible;
            }
            else
            {
                _track2.IncreaseRepeatButton.Visibility = Visibility.Collapsed;
            }

            if (Value1.IsGreaterThanOrEqualTo(Value2))
            {
                _track2.DecreaseRepeatButton.Visibility = Visibility.Visible;
            }
            else
            {
                _track2.DecreaseRepeatButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handler attached to LayoutUpdated on both tracks, so the inner button is repositioned
        /// after each of their layout passes, including those caused by thumb moves.
        /// </summary>
        private void UpdateInnerRepeatButton(object sender, EventArgs e)
        {
            UpdateInnerRepeatButton();
        }

        /// <summary>
        /// Needs all four template parts; if any is missing it does nothing.
        /// </summary>
        private void UpdateInnerRepeatButton()
        {
            if (_track1 == null || _track2 == null || _repeatCanvas == null || _repeat == null)
            {
                return;
            }

            if (Orientation == Orientation.Horizontal)
            {
                UpdateHorizontalInnerRepeatButton();
            }
            else
            {
                UpdateVerticalInnerRepeatButton();
            }
        }

        /// <summary>
        /// Sizes the inner button to span the vertical gap between the thumbs in canvas
        /// coordinates, whichever track's thumb is on top.
        /// </summary>
        private void UpdateVerticalInnerRepeatButton()
        {
            // Get the position of the top of the thumb of the track on screen
            var track1ThumbTop =
                _track1.Thumb.TranslatePoint(new Point(0, 0), _repeatCanvas).Y;

            var track2ThumbTop =
                _track2.Thumb.TranslatePoint(new Point(0, 0), _repeatCanvas).Y;

            // Get the position of the bottom of the thumbs of the tracks on screen
            var track1ThumbBottom =
                _track1.Thumb.TranslatePoint(new Point(0, _track1.Thumb.ActualHeight), _repeatCanvas).Y;

            var track2ThumbBottom =
                _track2.Thumb.TranslatePoint(new Point(0, _track2.Thumb.ActualHeight), _repeatCanvas).Y;

            // The gap runs from the lower edge of the upper thumb to the upper edge of the lower
            // thumb, rounded outward to whole units. With thumbs at 10 to 24 and 60 to 74, the
            // button gets a top of 24 and a height of 36.
            var repeatButtonTop = Math.Floor(Math.Min(track1ThumbBottom, track2ThumbBottom));
            var repeatButtonBottom = Math.Ceiling(Math.Max(track1ThumbTop, track2ThumbTop));

            // Position and resize the repeat button
            Canvas.SetTop(_repeat, repeatButtonTop);
            Canvas.SetLeft(_repeat, 0);

            var repeatButtonHeight = repeatButtonBottom - repeatButtonTop;
            // Overlapping thumbs give a negative span; for example, a top of 24 and a bottom of 18
            // is clamped to a height of 0.
            _repeat.Height = Math.Max(0, repeatButtonHeight);
            // Across the slider's axis, the button fills the canvas.
            _repeat.Width = _repeatCanvas.ActualWidth;
        }

        /// <summary>
        /// Horizontal counterpart of UpdateVerticalInnerRepeatButton, measuring the left and right
        /// thumb edges instead of the top and bottom.
        /// </summary>
        private void UpdateHorizontalInnerRepeatButton()
        {
            // Get the position of the left of the thumb of the track on screen
            var track1ThumbLeft =
                _track1.Thumb.TranslatePoint(new Point(0, 0), _repeatCanvas).X;

            var track2ThumbLeft =
                _track2.Thumb.TranslatePoint(new Point(0, 0), _repeatCanvas).X;

            // Get the position of the right of the thumbs of the tracks on screen
            var track1ThumbRight =
                _track1.Thumb.TranslatePoint(
                    new Point(_track1.Thumb.ActualWidth, 0),
                    _repeatCanvas).X;

            var track2ThumbRight =
                _track2.Thumb.TranslatePoint(
                    new Point(_track2.Thumb.ActualWidth, 0),
                    _repeatCanvas).X;

            // The span runs from the right edge of the left thumb to the left edge of the right
            // thumb, rounded outward. With thumbs at 10 to 24 and 60 to 74, the button gets a left
            // of 24 and a width of 36. With 10 to 24 and 18 to 32, the span is -6 and the width
            // becomes 0.
            var repeatButtonLeft = Math.Floor(Math.Min(track1ThumbRight, track2ThumbRight));
            var repeatButtonRight = Math.Ceiling(Math.Max(track1ThumbLeft, track2ThumbLeft));

            // Position and resize the repeat button
            Canvas.SetLeft(_repeat, repeatButtonLeft);
            Canvas.SetTop(_repeat, 0);

            var repeatButtonWidth = repeatButtonRight - repeatButtonLeft;
            _repeat.Width = Math.Max(0, repeatButtonWidth);
            _repeat.Height = _repeatCanvas.ActualHeight;
        }

        /// <summary>
        /// Writes a new LowValue into the thumb that holds the low end: Value2 when Value1 is
        /// strictly greater, otherwise Value1. The write is skipped when the thumb already has the
        /// value, which ends the round trip started by the thumb change handlers. Unlike those
        /// handlers, it does not check IsLoaded.
        /// </summary>
        private void LowValuePropertyChanged()
        {
            if (Value1.IsGreaterThan(Value2))
            {
                if (!Value2.IsEqualTo(LowValue))
                {
                    Value2 = LowValue;
                }
            }
            else if (!Value1.IsEqualTo(LowValue))
            {
                Value1 = LowValue;
            }
        }

        /// <summary>
        /// Writes a new HighValue into the thumb that holds the high end: Value1 when it is
        /// strictly greater than Value2, otherwise Value2.
        /// </summary>
        private void HighValuePropertyChanged()
        {
            if (Value1.IsGreaterThan(Value2))
            {
                if (!Value1.IsEqualTo(HighValue))
                {
                    Value1 = HighValue;
                }
            }
            else if (!Value2.IsEqualTo(HighValue))
            {
                Value2 = HighValue;
            }
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Range end changes reach the thumbs here, before base.OnPropertyChanged runs for the
            // same change.
            if (e.Property == LowValueProperty)
            {
                LowValuePropertyChanged();
            }
            else if (e.Property == HighValueProperty)
            {
                HighValuePropertyChanged();
            }

            // A new Minimum or Maximum re-assigns both thumbs from the range ends, which runs
            // their coercion again against the new limits. Here Value1 takes the high end and
            // Value2 the low end, the reverse of the constructor, which the unordered thumb
            // mapping allows.
            if (e.Property == MinimumProperty)
            {
                Value1 = HighValue;
                Value2 = LowValue;
            }

            if (e.Property == MaximumProperty)
            {
                Value1 = HighValue;
                Value2 = LowValue;
            }

            base.OnPropertyChanged(e);
        }

        /// <inheritdoc/>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Supplies the automation peer that represents this slider to UI automation clients.
            return new MelmedexRangeSliderAutomationPeer(this);
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // Looks up the named parts, hooks each thumb's mouse handling, and binds each track to
            // the control's limits and its thumb value. It then brings the repeat buttons in line
            // with the current values.
            base.OnApplyTemplate();

            // A part that is missing, or of another type, leaves the earlier field value in place.
            if (Template.FindName("PART_RepeatCanvas", this) is Canvas repeatCanvas)
            {
                _repeatCanvas = repeatCanvas;
            }

            if (Template.FindName("PART_Repeat", this) is RepeatButton repeat)
            {
                _repeat = repeat;
            }

            if (Template.FindName("PART_Track1", this) is Track track1)
            {
                // When a template is re-applied, this detaches the old track so it no longer calls
                // UpdateInnerRepeatButton on its layout passes.
                if (_track1 != null)
                {
                    _track1.LayoutUpdated -= UpdateInnerRepeatButton;
                }

                _track1 = track1;
                // Pressing on the thumb captures the mouse on the track, and releasing the button
                // releases that capture. DraggingValue1 instead follows the capture events raised
                // on the thumb, so Sliding reflects when the thumb gains and loses capture.
                _track1.Thumb.AddHandler(PreviewMouseLeftButtonDownEvent,
                    new MouseButtonEventHandler(
                        (s, e) => { _track1.CaptureMouse(); }));
                _track1.Thumb.AddHandler(PreviewMouseLeftButtonUpEvent,
                    new MouseButtonEventHandler(
                        (s, e) => { _track1.ReleaseMouseCapture(); }));

                _track1.Thumb.AddHandler(GotMouseCaptureEvent, new MouseEventHandler((s, e) => { DraggingValue1 = true; }));

                _track1.Thumb.AddHandler(LostMouseCaptureEvent,
                    new MouseEventHandler((s, e) => { DraggingValue1 = false; }));
                _track1.LayoutUpdated += UpdateInnerRepeatButton;

                // Dragging is driven from the track's preview mouse move; see
                // Track1PreviewMouseMove.
                _track1.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(Track1PreviewMouseMove));

                // The track takes its limits one-way from this control, so it maps pointer
                // positions over the same range as Minimum and Maximum.
                _track1.SetBinding(
                    Track.MinimumProperty,
                    new Binding
                        {
                            Path = new PropertyPath(MinimumProperty),
                            Source = this,
                            Mode = BindingMode.OneWay,
                        });

                _track1.SetBinding(
                    Track.MaximumProperty,
                    new Binding
                        {
                            Path = new PropertyPath(MaximumProperty),
                            Source = this,
                            Mode = BindingMode.OneWay,
                        });

                // Bound two-way to the private Value1 property: thumb moves feed Value1, and
                // coerced or re-synced values move the thumb back.
                _track1.SetBinding(
                    Track.ValueProperty,
                    new Binding
                        {
                            Path = new PropertyPath(Value1Property),
                            Source = this,
                            Mode = BindingMode.TwoWay,
                        });
            }

            // PART_Track2 is wired the same way, with the second thumb bound to Value2 and its
            // capture driving DraggingValue2.
            if (Template.FindName("PART_Track2", this) is Track track2)
            {
                if (_track2 != null)
                {
                    _track2.LayoutUpdated -= UpdateInnerRepeatButton;
                }

                _track2 = track2;
                _track2.Thumb.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(
                    (s, e) => { _track2.CaptureMouse(); }));
                _track2.Thumb.AddHandler(PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(
                    (s, e) => { _track2.ReleaseMouseCapture(); }));

                _track2.Thumb.AddHandler(GotMouseCaptureEvent, new MouseEventHandler((s, e) => { DraggingValue2 = true; }));

                _track2.Thumb.AddHandler(LostMouseCaptureEvent,
                    new MouseEventHandler((s, e) => { DraggingValue2 = false; }));

                _track2.LayoutUpdated += UpdateInnerRepeatButton;

                _track2.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(Track2PreviewMouseMove));

                _track2.SetBinding(
                    Track.MinimumProperty,
                    new Binding
                        {
                            Path = new PropertyPath(MinimumProperty),
                            Source = this,
                            Mode = BindingMode.OneWay,
                        });

                _track2.SetBinding(
                    Track.MaximumProperty,
                    new Binding
                        {
                            Path = new PropertyPath(MaximumProperty),
                            Source = this,
                            Mode = BindingMode.OneWay,
                        });

                _track2.SetBinding(
                    Track.ValueProperty,
                    new Binding
                        {
                            Path = new PropertyPath(Value2Property),
                            Source = this,
                            Mode = BindingMode.TwoWay,
                        });
            }

            // Brings the new parts in line with the current values immediately, instead of waiting
            // for the next value change or layout pass.
            UpdateRepeatButtons();
            UpdateInnerRepeatButton();
        }

        /// <summary>
        /// While the first thumb holds capture, each move maps the pointer position over the track
        /// to a value with Track.ValueFromPoint and writes it to Track.Value. The two-way binding
        /// carries that value into Value1, where coercion and the change callbacks update the range
        /// ends.
        /// </summary>
        private void Track1PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse.Captured == _track1.Thumb)
            {
                _track1.Value = _track1.ValueFromPoint(e.GetPosition(_track1));
            }
        }

        /// <summary>
        /// Works like Track1PreviewMouseMove, for the second thumb and Value2.
        /// </summary>
        private void Track2PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse.Captured == _track2.Thumb)
            {
                _track2.Value = _track2.ValueFromPoint(e.GetPosition(_track2));
            }
        }

        /// <summary>
        /// Widens the range upward. For example, HighValue 80 with LargeChange 10 becomes 90, and
        /// HighValuePropertyChanged moves the thumb that holds the high end.
        /// </summary>
        private void IncreaseLargeExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            HighValue += LargeChange;
        }

        /// <summary>
        /// Widens the range downward; with the default LargeChange, LowValue 20 becomes 10.
        /// </summary>
        private void DecreaseLargeExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            LowValue -= LargeChange;
        }

        /// <summary>
        /// Narrows the range from both ends by half of LargeChange each. With LowValue 20,
        /// HighValue 80 and LargeChange 10, the range becomes 25 to 75, ten units shorter.
        /// </summary>
        private void ReduceLargeExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            HighValue -= LargeChange / 2;
            LowValue += LargeChange / 2;
        }

        /// <inheritdoc/>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            // Shifts the whole range by SmallChange while keeping its width, and a negative wheel
            // delta moves it down. With SmallChange 5 and a range of 20 to 50, one wheel-down
            // event gives 15 to 45.
            var delta = SmallChange;

            if (e.Delta < 0)
            {
                delta *= -1;
            }

            HighValue += delta;
            LowValue += delta;

            // Marks the event handled so it stops here and is not also acted on by elements higher
            // in the tree, such as a scrolling container.
            e.Handled = true;

            base.OnMouseWheel(e);
        }
    }
}
