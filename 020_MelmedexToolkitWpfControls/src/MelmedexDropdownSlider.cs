/*
 * Implements a slider that sits behind a dropdown button. Opening the button shows an inner slider
 * inside the PART_Window template part, and moving that slider drives this control's Value. When
 * Minimum or Maximum is at an extreme, as with the defaults, IsInfinite is true and the inner
 * slider is left unbound. On each open that inner slider is re-ranged in pixel units so that zero
 * sits under the button, and Value becomes the value captured at opening plus the mapped inner
 * offset, clamped to the range. Otherwise the inner slider is two-way bound to Minimum, Maximum
 * and Value. OnApplyTemplate must run first, because every handler uses the template parts it
 * caches.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Animations;
using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The <see cref="MelmedexDropdownSlider"/>.
    /// </summary>
    [TemplatePart(Name = "PART_Slider", Type = typeof(MelmedexSlider))]
    [TemplatePart(Name = "PART_Dropdown", Type = typeof(MelmedexDropdownButton))]
    [TemplatePart(Name = "PART_Window", Type = typeof(Window))]
    [TemplatePart(Name = "PART_Border", Type = typeof(Border))]
    [ContentProperty("Content")]
    public class MelmedexDropdownSlider : MelmedexSlider
    {
        /// <summary>
        /// Signature of ValueFunctionCallback; handlers receive the raw inner-slider offset in
        /// e.Value and may overwrite it with the mapped amount.
        /// </summary>
        public delegate void ValueFunctionEventHandler (object sender, ValueFunctionEventArgs e);

        #region Properties

        public static readonly DependencyProperty BackgroundAnimationProperty = DependencyProperty.Register(
            nameof(BackgroundAnimation), typeof(BackgroundAnimation), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(BackgroundAnimation.None));

        public static readonly DependencyProperty ImagePositionProperty = DependencyProperty.Register(
            nameof(ImagePosition), typeof(Dock), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata(Dock.Left));

        public static readonly DependencyProperty ImageSizeProperty = DependencyProperty.Register("ImageSize",
            typeof(double), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata(16.0));

        public static readonly DependencyProperty ImageSizeConstraintProperty = DependencyProperty.Register(
            nameof(ImageSizeConstraint), typeof(MelmedexImageSizeConstraint), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(MelmedexImageSizeConstraint.WidthAndHeight));

        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            nameof(ImageSource), typeof(ImageSource), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageResourceKeyProperty = DependencyProperty.Register(
            nameof(ImageResourceKey), typeof(object), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register(
            nameof(ImageStretch), typeof(Stretch), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(Stretch.Uniform));

        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content",
            typeof(object), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ValueFunctionProperty = DependencyProperty.Register(
            nameof(ValueFunction), typeof(Func<double, double>), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen",
            typeof(bool), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata((bool) false));

        /// <summary>
        /// Binds two-way by default, so a binding on Sliding receives the true/false written by the
        /// thumb capture handlers without setting Mode.
        /// </summary>
        public static readonly DependencyProperty SlidingProperty = DependencyProperty.Register(
            nameof(Sliding), typeof(bool), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Read-only; the coerce callback ignores the value it is given and derives the flag from
        /// Minimum and Maximum alone, so the default of true only holds until the first coercion.
        /// </summary>
        private static readonly DependencyPropertyKey IsInfinitePropertyKey =
            DependencyProperty.RegisterReadOnly("IsInfinite", typeof(bool), typeof(MelmedexDropdownSlider),
                new FrameworkPropertyMetadata((bool) true, IsInfinitePropertyChanged,
                    IsInfinitePropertyCoerceValue));

        public static readonly DependencyProperty IsInfiniteProperty = IsInfinitePropertyKey.DependencyProperty;

        public static readonly DependencyProperty DropdownMinWidthProperty = DependencyProperty.Register(
            nameof(DropdownMinWidth), typeof(double), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(300.0));

        public static readonly DependencyProperty DropdownMinHeightProperty = DependencyProperty.Register(
            nameof(DropdownMinHeight), typeof(double), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(120.0));

        public static readonly DependencyProperty DropdownPaddingProperty = DependencyProperty.Register(
            nameof(DropdownPadding), typeof(Thickness), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(new Thickness(5)));

        public static readonly DependencyProperty DropdownBorderThicknessProperty = DependencyProperty.Register(
            nameof(DropdownBorderThickness), typeof(Thickness), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(new Thickness(1)));

        public static readonly DependencyProperty DropdownBorderBrushProperty = DependencyProperty.Register(
            nameof(DropdownBorderBrush), typeof(Brush), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(Brushes.DarkGray));

        public static readonly DependencyProperty DropdownBackgroundProperty = DependencyProperty.Register(
            nameof(DropdownBackground), typeof(Brush), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(Brushes.White));

        public static readonly DependencyProperty DropdownIndicatorPositionProperty = DependencyProperty.Register(
            nameof(DropdownIndicatorPosition), typeof(Dock), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(Dock.Right));

        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register(
            nameof(ContentMargin), typeof(Thickness), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ImageMarginProperty = DependencyProperty.Register(
            nameof(ImageMargin), typeof(Thickness), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ButtonTreatmentProperty = DependencyProperty.Register(
            nameof(ButtonTreatment), typeof(MelmedexButtonTreatment), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(MelmedexButtonTreatment.Default));

        public static readonly DependencyProperty UpdateModeProperty = DependencyProperty.Register(
            nameof(UpdateMode), typeof(MelmedexDropdownSliderUpdateMode), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(MelmedexDropdownSliderUpdateMode.Continuous));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly), typeof(bool), typeof(MelmedexDropdownSlider), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty StaysOpenProperty = DependencyProperty.Register(
            nameof(StaysOpen), typeof(bool), typeof(MelmedexDropdownSlider),
            new FrameworkPropertyMetadata(false));

        #endregion

        #region Events

        /// <summary>
        /// Consulted by FromValueFunction only when ValueFunction is null; handlers run in sequence
        /// on one shared args object, so the last handler to write Value decides the result.
        /// </summary>
        public event ValueFunctionEventHandler ValueFunctionCallback;

        #endregion

        #region Constructors

        static MelmedexDropdownSlider()
        {
            // Points the default style lookup at this type, so the theme template that supplies
            // the PART_ elements is picked up instead of the base slider's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDropdownSlider),
                new FrameworkPropertyMetadata(typeof(MelmedexDropdownSlider)));
            // Minimum and Maximum default to the extremes of double, so a freshly created instance
            // is infinite, which agrees with the IsInfinite default of true.
            RangeBase.MinimumProperty.OverrideMetadata(typeof(MelmedexDropdownSlider),
                new FrameworkPropertyMetadata(double.MinValue));
            RangeBase.MaximumProperty.OverrideMetadata(typeof(MelmedexDropdownSlider),
                new FrameworkPropertyMetadata(double.MaxValue));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The PART_Window instance found by OnApplyTemplate; null until a template has been
        /// applied.
        /// </summary>
        public Window Window { get { return _window; } }

        /// <summary>
        /// Gets a reference to the dropdown button.
        /// </summary>
        public MelmedexDropdownButton Dropdown { get { return _dropdown; } }

        public bool StaysOpen
        {
            get { return (bool) GetValue(StaysOpenProperty); }
            set { SetValue(StaysOpenProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool) GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public MelmedexDropdownSliderUpdateMode UpdateMode
        {
            get { return (MelmedexDropdownSliderUpdateMode) GetValue(UpdateModeProperty); }
            set { SetValue(UpdateModeProperty, value); }
        }
        /// <summary>
        /// True while the thumb is being dragged.
        /// </summary>
        public bool Sliding
        {
            get { return (bool) GetValue(SlidingProperty); }
            set { SetValue(SlidingProperty, value); }
        }

        #region Image

        public BackgroundAnimation BackgroundAnimation
        {
            get { return (BackgroundAnimation) GetValue(BackgroundAnimationProperty); }
            set { SetValue(BackgroundAnimationProperty, value); }
        }

        public Dock ImagePosition
        {
            get { return (Dock) GetValue(ImagePositionProperty); }
            set { SetValue(ImagePositionProperty, value); }
        }

        /// <summary>
        /// LengthConverter lets XAML give the size as a plain number or with a unit such as px, in,
        /// cm or pt, converted to device-independent pixels.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double ImageSize
        {
            get { return (double) GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }
        }

        public MelmedexImageSizeConstraint ImageSizeConstraint
        {
            get { return (MelmedexImageSizeConstraint) GetValue(ImageSizeConstraintProperty); }
            set { SetValue(ImageSizeConstraintProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource) GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public object ImageResourceKey
        {
            get { return (object) GetValue(ImageResourceKeyProperty); }
            set { SetValue(ImageResourceKeyProperty, value); }
        }

        public Stretch ImageStretch
        {
            get { return (Stretch) GetValue(ImageStretchProperty); }
            set { SetValue(ImageStretchProperty, value); }
        }

        #endregion

        /// <summary>
        /// Maps the inner slider's offset to the amount added to the value captured at opening; it
        /// takes precedence over ValueFunctionCallback. For example, x =&gt; x * 0.1 turns a
        /// 50-pixel drag into +5.
        /// </summary>
        public Func<double, double> ValueFunction
        {
            get { return (Func<double, double>) GetValue(ValueFunctionProperty); }
            set { SetValue(ValueFunctionProperty, value); }
        }

        /// <summary>
        /// No setter; the value changes only through coercion when Minimum or Maximum changes.
        /// </summary>
        public bool IsInfinite
        {
            get { return (bool) GetValue(IsInfiniteProperty); }
        }

        public bool IsOpen
        {
            get { return (bool) GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public double DropdownMinWidth
        {
            get { return (double) GetValue(DropdownMinWidthProperty); }
            set { SetValue(DropdownMinWidthProperty, value); }
        }

        public double DropdownMinHeight
        {
            get { return (double) GetValue(DropdownMinHeightProperty); }
            set { SetValue(DropdownMinHeightProperty, value); }
        }

        public Thickness DropdownPadding
        {
            get { return (Thickness) GetValue(DropdownPaddingProperty); }
            set { SetValue(DropdownPaddingProperty, value); }
        }

        public Thickness DropdownBorderThickness
        {
            get { return (Thickness) GetValue(DropdownBorderThicknessProperty); }
            set { SetValue(DropdownBorderThicknessProperty, value); }
        }

        public Brush DropdownBorderBrush
        {
            get { return (Brush) GetValue(DropdownBorderBrushProperty); }
            set { SetValue(DropdownBorderBrushProperty, value); }
        }

        public Brush DropdownBackground
        {
            get { return (Brush) GetValue(DropdownBackgroundProperty); }
            set { SetValue(DropdownBackgroundProperty, value); }
        }

        public Dock DropdownIndicatorPosition
        {
            get { return (Dock) GetValue(DropdownIndicatorPositionProperty); }
            set { SetValue(DropdownIndicatorPositionProperty, value); }
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public Thickness ContentMargin
        {
            get { return (Thickness) GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        public Thickness ImageMargin
        {
            get { return (Thickness) GetValue(ImageMarginProperty); }
            set { SetValue(ImageMarginProperty, value); }
        }

        public MelmedexButtonTreatment ButtonTreatment
        {
            get { return (MelmedexButtonTreatment) GetValue(ButtonTreatmentProperty); }
            set { SetValue(ButtonTreatmentProperty, value); }
        }
        #endregion
#region Private Methods
        /// <summary>
        /// An infinite end is either a true infinity or the extreme finite double. For example,
        /// Minimum 0 with Maximum double.MaxValue counts as infinite, and Minimum 0 with Maximum
        /// 100 does not.
        /// </summary>
        private static object IsInfinitePropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexDropdownSlider self = (MelmedexDropdownSlider) d;
            bool maximumIsInfinite = double.IsPositiveInfinity(self.Maximum) || self.Maximum == double.MaxValue;
            bool minimumIsInfinite = double.IsNegativeInfinity(self.Minimum) || self.Minimum == double.MinValue;
            bool isInfinite = minimumIsInfinite || maximumIsInfinite;
            return isInfinite;
        }

        /// <summary>
        /// Switches the inner slider between unbound (infinite) and bound (finite) whenever the
        /// coerced flag actually changes.
        /// </summary>
        private static void IsInfinitePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MelmedexDropdownSlider self = (MelmedexDropdownSlider) d;
            self.UpdateIsInfinite();
        }
        #endregion
#region Public Methods
        /// <summary>
        /// Gives the start of the visible strip along the slider axis. It starts from the strip
        /// centred on the button, moves back to the thumb's leading edge if the thumb lies further
        /// out, and is clamped into [0, length - paddedLength]. Example: centre 500 and padded 288
        /// give 356; with the thumb edge at 300 the result is 300; with length 1920 the upper bound
        /// is 1632.
        /// </summary>
        private static double CalculateLowCoordinate(double centerOffset, double length, double paddedLength, double thumblength)
        {
            double lowOffset = centerOffset - (paddedLength / 2);
            lowOffset = Math.Floor(Math.Min(thumblength, lowOffset));
            lowOffset = Math.Max(0, lowOffset);
            lowOffset = Math.Min(length - paddedLength, lowOffset);
            return lowOffset;
        }
        /// <summary>
        /// Mirror of CalculateLowCoordinate for the end of the strip. It takes the larger of centre
        /// + padded/2 and the thumb's trailing edge, rounds it up, caps it at the slider length and
        /// keeps at least paddedLength. Example: centre 500 and padded 288 give 644; a thumb edge
        /// at 700 widens it to 700.
        /// </summary>
        private static double CalculateHighCoordinate(double centerOffset, double length, double paddedLength, double thumblength)
        {
            double highOffset = centerOffset + (paddedLength / 2);
            highOffset = Math.Ceiling(Math.Max(thumblength, highOffset));
            highOffset = Math.Min(length, highOffset);
            highOffset = Math.Max(paddedLength, highOffset);
            return highOffset;
        }
        /// <summary>
        /// Each required part is looked up by name, and a missing part throws
        /// InvalidOperationException. The slider must come first because UpdateIsInfinite and
        /// ApplyTrackTemplate both use it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Slider template part
            _slider = this.Template.FindName("PART_Slider", this) as MelmedexSlider;

            if (_slider == null)
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Slider");
            }

            // Forces the inner slider's own template to build now, so its PART_Track exists for
            // ApplyTrackTemplate a few lines below.
            _slider.ApplyTemplate();
            _slider.AddHandler(RangeBase.ValueChangedEvent, new RoutedPropertyChangedEventHandler<double>(SliderValueChanged));
            // The inner slider and border stay hidden until the dropdown opens; DropdownOpened
            // shows them and DropdownClosed hides them again.
            _slider.Visibility = Visibility.Hidden;
            // Called here because the IsInfinite change callback returns early while _slider is
            // still null, so bindings for a finite range would otherwise never be set.
            UpdateIsInfinite();
            ApplyTrackTemplate();

            // Dropdown button template part
            var dropdown = this.Template.FindName("PART_Dropdown", this) as MelmedexDropdownButton;

            if (dropdown == null)
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Dropdown");
            }

            dropdown.AddHandler(MelmedexDropdownButton.OpenedEvent, new RoutedEventHandler(DropdownOpened));
            dropdown.AddHandler(MelmedexDropdownButton.ClosedEvent, new RoutedEventHandler(DropdownClosed));
            _dropdown = dropdown;

            // Window template part
            _window = this.Template.FindName("PART_Window", this) as Window;

            if (_window == null)
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Window");
            }

            _border = this.Template.FindName("PART_Border", this) as Border;

            if (_border == null)
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Border");
            }

            _border.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Also called again from DropdownOpened after an Orientation change. Each handler is
        /// removed before it is added: delegates for the same method and target compare equal, so
        /// repeated calls never leave a second handler on the thumb.
        /// </summary>
        public void ApplyTrackTemplate()
        {
            // Thumb template part lives in the track
            Track track = _slider.Template.FindName("PART_Track", _slider) as Track;

            if (track == null)
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Track");
            }

            _thumb = track.Thumb;
            _thumb.RemoveHandler(Thumb.LostMouseCaptureEvent, new MouseEventHandler(ThumbLostMouseCapture));
            _thumb.AddHandler(Thumb.LostMouseCaptureEvent, new MouseEventHandler(ThumbLostMouseCapture));
            _thumb.RemoveHandler(Thumb.GotMouseCaptureEvent, new MouseEventHandler(ThumbGotMouseCapture));
            _thumb.AddHandler(Thumb.GotMouseCaptureEvent, new MouseEventHandler(ThumbGotMouseCapture));
            _thumb.RemoveHandler(Thumb.PreviewMouseMoveEvent, new MouseEventHandler(ThumbPreviewMouseMove));
            _thumb.AddHandler(Thumb.PreviewMouseMoveEvent, new MouseEventHandler(ThumbPreviewMouseMove));
        }

        /// <summary>
        /// In Released mode the value is instead pushed once when the dropdown closes.
        /// </summary>
        private void SliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (UpdateMode == MelmedexDropdownSliderUpdateMode.Continuous)
            {
                UpdateSourceValue();
            }
        }

        /// <summary>
        /// Only the infinite mode needs this, because in finite mode the two-way binding already
        /// carries the inner value to Value. _resetting skips the zeroing done inside UpdateRange.
        /// Example: _lastValue 10, inner value 40, no mapping gives 50, which is then clamped to
        /// [Minimum, Maximum].
        /// </summary>
        private void UpdateSourceValue()
        {
            // handle infinite slider scrollbar movements
            if (IsInfinite && !_resetting)
            {
                double newValue = _lastValue + FromValueFunction(_slider.Value);
                newValue = Math.Min(newValue, Maximum);
                newValue = Math.Max(newValue, Minimum);
                Value = newValue;
            }
        }

        /// <summary>
        /// In Released mode the last inner offset, still held by the hidden slider, is applied once
        /// here.
        /// </summary>
        private void DropdownClosed(object sender, RoutedEventArgs e)
        {
            _slider.Visibility = Visibility.Hidden;
            _border.Visibility = Visibility.Hidden;

            if (UpdateMode == MelmedexDropdownSliderUpdateMode.Released)
            {
                UpdateSourceValue();
            }
        }

        /// <summary>
        /// The order matters. The window is placed before UpdateRange measures screen positions,
        /// the range is reset to zero before the slider is shown, and _lastValue is captured last
        /// as the base for offsets in this session.
        /// </summary>
        private void DropdownOpened(object sender, RoutedEventArgs e)
        {
            if (_reApplyThumbTemplate)
            {
                ApplyTrackTemplate();
                _reApplyThumbTemplate = false;
            }
            UpdatePlacement();
            UpdateRange();
            _slider.Visibility = Visibility.Visible;
            _border.Visibility = Visibility.Visible;
            _slider.Focus();
            _lastValue = Value;
        }

        /// <summary>
        /// Marks the start of a drag through Sliding.
        /// </summary>
        private void ThumbGotMouseCapture(object sender, MouseEventArgs e)
        {
            Sliding = true;
            // Re-baseline at drag start only while the slider offset is zero, so an earlier
            // offset is never counted twice.
            if (_slider.Value.IsEqualTo(0.0))
                _lastValue = Value;
        }

        /// <summary>
        /// Ending the drag also sets IsOpen to false, so one press-drag-release finishes the
        /// interaction.
        /// </summary>
        private void ThumbLostMouseCapture(object sender, MouseEventArgs e)
        {
            Sliding = false;
            IsOpen = false;
        }

        /// <summary>
        /// The clip is recomputed only while the left button drags in infinite mode; in finite mode
        /// UpdateClip would just reset it to the full slider.
        /// </summary>
        private void ThumbPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed) && IsInfinite)
                UpdateClip();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Re-runs the IsInfinite coercion, because its value depends on these two properties
            // and nothing else triggers it.
            if (Equals(e.Property, MinimumProperty) || Equals(e.Property, MaximumProperty))
            {
                CoerceValue(IsInfiniteProperty);
            }

            // Closes the window from the outgoing template before a new template supplies its own
            // PART_Window.
            if (Equals(e.Property, TemplateProperty) && this._window != null)
            {
                this._window.Close();
            }

            if (Equals(e.Property, OrientationProperty))
            {
                // Deferred to the next open, where the track's thumb is looked up again so the
                // handlers sit on the thumb that exists then.
                this._reApplyThumbTemplate = true;
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Infinite mode only: the window spans the whole screen along the slider axis, so the
        /// slider is clipped to a strip of DropdownMinWidth or DropdownMinHeight around the button,
        /// less padding and border on both sides. The strip stretches to keep the dragged thumb
        /// visible.
        /// </summary>
        private void UpdateClip()
        {
            if (IsInfinite)
            {
                double horizontalAbsolutePadding, verticalAbsolutePadding, horizontalAbsoluteBorderThickness, verticalAbsoluteBorderThickness;
                double left, right, lowValue, highValue;
                Rect slider;
                if (Orientation == Orientation.Horizontal)
                {
                    // The two sums are the left and right insets: padding plus border thickness on
                    // each side.
                    horizontalAbsolutePadding = DropdownPadding.Left + DropdownBorderThickness.Left;
                    horizontalAbsoluteBorderThickness = DropdownPadding.Right + DropdownBorderThickness.Right;
                    double paddedWidth = DropdownMinWidth - horizontalAbsolutePadding - horizontalAbsoluteBorderThickness;
                    double screenSliderLeft = _slider.GetScreenCoordinateLeft();
                    // Thumb edges and button centre are all converted to offsets from the slider's
                    // left edge on screen, the coordinate space the clip uses.
                    double thumbLeft = _thumb.GetScreenCoordinateLeft() - screenSliderLeft;
                    double thumbRight = _thumb.GetScreenCoordinateRight() - screenSliderLeft;
                    double buttonCenter = this.GetScreenCoordinateCenter().X - screenSliderLeft;
                    // At offset zero the thumb sits under the button. The extreme sentinels make
                    // the Min and Max inside the Calculate helpers ignore the thumb, so the strip
                    // is simply centred on the button.
                    if (_slider.Value.IsEqualTo (0.0))
                    {
                        thumbRight = double.MinValue;
                        thumbLeft = double.MaxValue;
                    }
                    //Computing alternatives for dropdown rendering
                    left = CalculateLowCoordinate(buttonCenter, _slider.ActualWidth, paddedWidth, thumbLeft);
                    right = CalculateHighCoordinate(buttonCenter, _slider.ActualWidth, paddedWidth, thumbRight);
                    Rect clip = new Rect(left, 0, right - left, _slider.ActualHeight);
                    _slider.Clip = new RectangleGeometry(clip);
                    UpdateBorder(clip);
                }
                else
                {
                    // Same as the horizontal case but along Y, with top and bottom insets.
                    verticalAbsolutePadding = DropdownPadding.Top + DropdownBorderThickness.Top;
                    verticalAbsoluteBorderThickness = DropdownPadding.Bottom + DropdownBorderThickness.Bottom;
                    double paddedHeight = DropdownMinHeight - verticalAbsolutePadding - verticalAbsoluteBorderThickness;
                    double screenSliderTop = _slider.GetScreenCoordinateTop();
                    double thumbTop = _thumb.GetScreenCoordinateTop() - screenSliderTop;
                    double thumbBottom = _thumb.GetScreenCoordinateBottom() - screenSliderTop;
                    double buttonCenter = this.GetScreenCoordinateCenter().Y - screenSliderTop;
                    // Same sentinel trick as the horizontal branch: at offset zero the thumb edges
                    // drop out of the clip calculation.
                    if (_slider.Value.IsEqualTo(0.0))
                    {
                        thumbBottom = double.MinValue;
                        thumbTop = double.MaxValue;
                    }
                    //Computing alternatives for dropdown rendering
                    lowValue = CalculateLowCoordinate(buttonCenter, _slider.ActualHeight, paddedHeight, thumbTop);
                    highValue = CalculateHighCoordinate(buttonCenter, _slider.ActualHeight, paddedHeight, thumbBottom);
                    Rect clip = new Rect(0, lowValue, _slider.ActualWidth, highValue - lowValue);
                    _slider.Clip = new RectangleGeometry(clip);
                    this.UpdateBorder(clip);
                }
            }
            else
            {
                // With a finite range the whole slider is shown and the border wraps its full
                // bounds.
                _slider.Clip = null;
                UpdateBorder (new Rect (new Point (0, 0), new Size(_slider.ActualWidth, _slider.ActualHeight)));
            }
        }

        /// <summary>
        /// The border is positioned through Canvas attached properties and sized to the clip grown
        /// by DropdownPadding and then by DropdownBorderThickness, so it frames the visible strip.
        /// </summary>
        private void UpdateBorder (Rect clip)
        {
            Rect borderSize = clip.Inflate(DropdownPadding);
            borderSize = borderSize.Inflate(DropdownBorderThickness);
            _border.SetValue (Canvas.LeftProperty, borderSize.Left);
            _border.SetValue (Canvas.TopProperty, borderSize.Top);
            _border.Width = borderSize.Width;
            _border.Height = borderSize.Height;
        }

        /// <summary>
        /// By default the window's corner is placed at the control's bottom-right screen corner.
        /// Infinite mode stretches it over the full screen along the slider axis. Finite mode gives
        /// it DropdownMinWidth or DropdownMinHeight, centred on the button but shifted to stay on
        /// screen. The cross-axis size follows the content.
        /// </summary>
        private void UpdatePlacement()
        {
            double windowLeft = this.GetScreenCoordinateRight();
            double windowTop = this.GetScreenCoordinateBottom();
            double windowWidth = 0;
            double windowHeight = 0;

            // The screen that contains this control's origin, in DPI-scaled units; the clamping
            // below keeps the window inside it.
            Rect screen = this.DpiScaledScreenFromPoint(new Point(0, 0));

            if (IsInfinite && Orientation == Orientation.Vertical)
            {
                windowTop = screen.Top;
                windowHeight = screen.Height;
            }
            else if (IsInfinite && Orientation == Orientation.Horizontal)
            {
                windowLeft = screen.Left;
                windowWidth = screen.Width;
            }
                        
            else if (!IsInfinite && Orientation == Orientation.Vertical)
            {
                // Example: screen 0 to 1080, height 120, button centre Y 30. Then yOffset is 60,
                // yTarget is raised to 60 and the top becomes 0, so the window is not cut off at
                // the top edge.
                windowHeight = DropdownMinHeight;

                double yOffset = windowHeight/2;
                double yTarget = this.GetScreenCoordinateCenter().Y;

                yTarget = Math.Max(screen.Top + yOffset, yTarget);
                yTarget = Math.Min(screen.Bottom - yOffset, yTarget);

                windowTop = yTarget - yOffset;
            }
            else
            {
                windowWidth = DropdownMinWidth;

                double xOffset = windowWidth / 2;
                double xTarget = this.GetScreenCoordinateCenter().X;

                xTarget = Math.Max(screen.Left + xOffset, xTarget);
                xTarget = Math.Min(screen.Right - xOffset, xTarget);

                windowLeft = xTarget - xOffset;
            }

            _window.Left = windowLeft;
            _window.Top = windowTop;

            // Only the slider axis gets an explicit size; the other axis is sized to the window
            // content.
            if (Orientation == Orientation.Vertical)
            {
                _window.SizeToContent = SizeToContent.Width;
                _window.Height = windowHeight;
            }
            else
            {
                _window.SizeToContent = SizeToContent.Height;
                _window.Width = windowWidth;
            }
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexDropdownSliderAutomationPeer(this);
        }

        /// <summary>
        /// Returns early while the inner slider has no measured width, which also skips the clip
        /// update.
        /// </summary>
        private void UpdateRange()
        {
            if (double.IsNaN(_slider.ActualWidth) || _slider.ActualWidth.IsEqualTo(0))
                return;
            if (IsInfinite)
            {
                // The inner range becomes pixel-based and spans the thumb's travel length, with
                // zero placed at the button's relative position. dropdownCenter is clamped so the
                // strip of DropdownMinWidth fits. Example: travel 1900 and centre 0.25 give
                // Minimum -475 and Maximum 1425.
                if (Orientation == Orientation.Horizontal)
                {
                    double thumbWidth = _thumb.ActualWidth;
                    double sliderWidth = _slider.ActualWidth - thumbWidth;
                    double dropdownWidth = DropdownMinWidth - DropdownPadding.Left - DropdownPadding.Right;
                    // compute range average
                    double dropdownCenter = (this.GetScreenCoordinateCenter().X - _slider.GetScreenCoordinateLeft() - thumbWidth / 2) / sliderWidth;
                    double low = dropdownWidth / sliderWidth / 2;
                    double high = 1 - low;
                    dropdownCenter = Math.Max(low, dropdownCenter);
                    dropdownCenter = Math.Min(high, dropdownCenter);
                    // set new slider range, keeping the value at zero
                    _resetting = true;
                    _slider.Value = 0;
                    _resetting = false;
                    _slider.Minimum = ((sliderWidth) * -dropdownCenter);
                    _slider.Maximum = ((sliderWidth) * (1.0 - dropdownCenter));
                }
                else
                {
                    double thumbHeight = _thumb.ActualHeight;
                    double sliderHeight = _slider.ActualHeight - thumbHeight;
                    double dropdownHeight = DropdownMinHeight - DropdownPadding.Top - DropdownPadding.Bottom;
                    // compute range average
                    double dropdownCenter = (this.GetScreenCoordinateCenter().Y - _slider.GetScreenCoordinateTop() - thumbHeight / 2) / sliderHeight;
                    double low = dropdownHeight / sliderHeight / 2;
                    double high = 1 - low;
                    dropdownCenter = Math.Max(low, dropdownCenter);
                    dropdownCenter = Math.Min(high, dropdownCenter);
                    // set new slider range, keeping the value at zero
                    _resetting = true;
                    _slider.Value = 0;
                    _resetting = false;
                    _slider.Minimum = ((sliderHeight) * -(1.0 - dropdownCenter));
                    _slider.Maximum = ((sliderHeight) * (dropdownCenter));
                }
            }
            UpdateClip();
        }

        /// <summary>
        /// An infinite range cannot be shown pixel by pixel, so the inner slider is unbound and
        /// driven by offsets. A finite range is mirrored directly, and only Value is bound two-way.
        /// Returns early before the template is applied.
        /// </summary>
        private void UpdateIsInfinite()
        {
            if (_slider == null)
            {
                return;
            }

            if (IsInfinite)
            {
                BindingOperations.ClearBinding(_slider, MinimumProperty);
                BindingOperations.ClearBinding(_slider, MaximumProperty);
                BindingOperations.ClearBinding(_slider, ValueProperty);
            }
            else
            {
                _slider.SetBinding(MinimumProperty, new Binding(MinimumProperty.Name) {Source = this});
                _slider.SetBinding(MaximumProperty, new Binding(MaximumProperty.Name) {Source = this});
                _slider.SetBinding(ValueProperty, new Binding(ValueProperty.Name) {Source = this, Mode = BindingMode.TwoWay});
            }
        }
        /// <summary>
        /// Precedence is ValueFunction, then ValueFunctionCallback, then the identity, so with
        /// neither set a 40-pixel offset adds 40.
        /// </summary>
        private double FromValueFunction(double value)
        {
            if (ValueFunction != null)
            {
                return ValueFunction(value);
            }

            ValueFunctionEventArgs args = new ValueFunctionEventArgs()
            {
                Value = value
            };

            if (ValueFunctionCallback != null)
            {
                ValueFunctionCallback(this, args);
                return args.Value;
            }

            return value;
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// The thumb found in the inner slider's track; it carries the drag handlers.
        /// </summary>
        private Thumb _thumb;
        private Window _window;
        private MelmedexSlider _slider;
        private Border _border;
        /// <summary>
        /// Value captured when the dropdown opens, or when a drag starts at zero offset; the base
        /// to which infinite-mode offsets are added.
        /// </summary>
        private double _lastValue;
        /// <summary>
        /// True only while UpdateRange zeroes the inner slider.
        /// </summary>
        private bool _resetting;
        private MelmedexDropdownButton _dropdown;
        /// <summary>
        /// Set by an Orientation change and cleared after the next open looks the thumb up again.
        /// </summary>
        private bool _reApplyThumbTemplate;
        #endregion

        /// <summary>
        /// Carries one value: the raw offset on the way in and the mapped amount on the way out.
        /// </summary>
        public class ValueFunctionEventArgs : EventArgs
        {
            public double Value { get; set; }
        }
    }
}
