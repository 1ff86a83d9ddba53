namespace Melmedex.Toolkit.Wpf.Controls
{
    using Melmedex.Toolkit.Wpf.Controls.Shapes;
    using Melmedex.Toolkit.Wpf.Extensions;
    using Melmedex.Toolkit.Wpf.Guides;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using WPoint = System.Windows.Point;
    using WSize = System.Windows.Size;

    /// <summary>
    /// Represent a perspective slider control that can be used to depict a vanishing point tool.
    /// </summary>
    [TemplatePart(Name = "PART_Slider", Type = typeof(VPTrapezoid))]
    [TemplatePart(Name = "PART_MarkerContainer", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_MarkerValueSlider", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_MarkerPreviewValueSlider", Type = typeof(Grid))]
    [TemplatePart(Name = "PART_Thumb", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_EditBox", Type = typeof(MelmedexNumericTextBox))]
    [TemplatePart(Name = "PART_MarkerPolygon", Type = typeof(Polygon))]
    public class MelmedexVanishingPointSlider : Slider, IMelmedexControlGuideGeometryProvider, IMelmedexControlGuideGeometryChanged
    {
        /// <summary>
        /// Caps the divider loop. With Minimum 0, Maximum 1000 and frequency 1, only 1 to 200 are
        /// kept.
        /// </summary>
        private const int MaxNoDividers = 200;

        /// <summary>
        /// Identifies the <see cref="Dividers"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey DividersPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(Dividers),
                typeof(DoubleCollection),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Dividers"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DividersProperty = DividersPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="DividerFrequency"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DividerFrequencyProperty =
            DependencyProperty.Register(
                nameof(DividerFrequency),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(0.0, OnDividerFrequencyChanged));

        /// <summary>
        /// Identifies the <see cref="IsEditable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.RegisterAttached(
                "IsEditable",
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="IsEditing"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey IsEditingPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsEditing),
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="IsEditing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = IsEditingPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsEditingAllowed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsEditingAllowedProperty =
            DependencyProperty.Register(
                nameof(IsEditingAllowed),
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="IsFirstKeyPressInEditBox"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey IsFirstKeyPressInEditBoxPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsFirstKeyPressInEditBox),
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="IsFirstKeyPressInEditBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFirstKeyPressInEditBoxProperty = IsFirstKeyPressInEditBoxPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsMarkerSliderReversed"/> dependency property key.
        /// </summary>
        public static readonly DependencyPropertyKey IsMarkerSliderReversedPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsMarkerSliderReversed),
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsMarkerSliderReversed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMarkerSliderReversedProperty = IsMarkerSliderReversedPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="IsMouseDownInSlider"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey IsMouseDownInSliderPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsMouseDownInSlider),
                typeof(bool),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsMouseDownInSlider"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsMouseDownInSliderProperty = IsMouseDownInSliderPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="MarkerHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerHeightProperty =
            DependencyProperty.Register(
                nameof(MarkerHeight),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnMarkerHeightChanged));

        /// <summary>
        /// Identifies the <see cref="MarkerPlacement"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MarkerPlacementProperty =
            DependencyProperty.Register(
                nameof(MarkerPlacement),
                typeof(PlacementMode),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(PlacementMode.Top, FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Identifies the <see cref="PreviewBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewBrushProperty =
            DependencyProperty.Register(
                nameof(PreviewBrush),
                typeof(Brush),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="PreviewValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewValueProperty =
            DependencyProperty.Register(
                nameof(PreviewValue),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="ThumbBorderThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThumbBorderThicknessProperty =
            DependencyProperty.Register(
                nameof(ThumbBorderThickness),
                typeof(Thickness),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="TickHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TickHeightProperty =
            DependencyProperty.Register(
                nameof(TickHeight),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="TrackHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TrackHeightProperty =
            DependencyProperty.Register(
                nameof(TrackHeight),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(10.0));

        /// <summary>
        /// Identifies the <see cref="TrackValue"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey TrackValuePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(TrackValue),
                typeof(double),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="TrackValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TrackValueProperty = TrackValuePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="TrapezoidSize"/> dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey TrapezoidSizePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(TrapezoidSize),
                typeof(WSize),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(new WSize()));

        /// <summary>
        /// Identifies the <see cref="TrapezoidSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TrapezoidSizeProperty = TrapezoidSizePropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="VanishingPoint"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VanishingPointProperty =
            DependencyProperty.Register(
                nameof(VanishingPoint),
                typeof(WPoint),
                typeof(MelmedexVanishingPointSlider),
                new FrameworkPropertyMetadata(new WPoint(100, 100), FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexVanishingPointSlider"/> class.
        /// </summary>
        static MelmedexVanishingPointSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexVanishingPointSlider), new FrameworkPropertyMetadata(typeof(MelmedexVanishingPointSlider)));
            // With a default TickFrequency of 0, UpdateTicks shows no ticks until a positive
            // frequency is set.
            TickFrequencyProperty.OverrideMetadata(typeof(MelmedexVanishingPointSlider), new FrameworkPropertyMetadata(0.0, OnTickFrequencyChanged));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexVanishingPointSlider"/> class.
        /// </summary>
        public MelmedexVanishingPointSlider()
        {
            this.AddHandler(KeyDownEvent, new KeyEventHandler(this.OnKeyDown));
            // Validation.ErrorEvent is a routed event, so errors raised by the edit box binding
            // bubble up to this handler.
            this.AddHandler(Validation.ErrorEvent, new RoutedEventHandler(this.OnKeyEntryError));
        }

        /// <inheritdoc/>
        public event EventHandler ControlGuideGeometryChanged;

        /// <summary>
        /// Occurs when the value of the <see cref="IsEditing"/> property changes.
        /// </summary>
        public event EventHandler IsEditingChanged;

        /// <summary>
        /// Occurs when the value of the <see cref="IsMouseOver"/> property changes.
        /// </summary>
        public event EventHandler IsMouseOverChanged;

        /// <summary>
        /// Gets the gradations within the scale (always within <see cref="RangeBase.Minimum"/> and <see cref="RangeBase.Maximum"/>, both inclusive).
        /// </summary>
        public DoubleCollection Dividers
        {
            get { return (DoubleCollection)this.GetValue(DividersProperty); }
            protected set { this.SetValue(DividersPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the gradation frequency for snapping the marker.
        /// </summary>
        public double DividerFrequency
        {
            get { return (double)this.GetValue(DividerFrequencyProperty); }
            set { this.SetValue(DividerFrequencyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the edit box used to type a value in the preview marker.
        /// </summary>
        protected MelmedexNumericTextBox EditBox { get; set; }

        /// <summary>
        /// Gets a value indicating whether the IsEditing mode is on.
        /// </summary>
        public bool IsEditing
        {
            get { return (bool)this.GetValue(IsEditingProperty); }
            protected set { this.SetValue(IsEditingPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is editing is allowed.
        /// </summary>
        public bool IsEditingAllowed
        {
            get { return (bool)this.GetValue(IsEditingAllowedProperty); }
            set { this.SetValue(IsEditingAllowedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the next key press in the edit box is the first one.
        /// </summary>
        public bool IsFirstKeyPressInEditBox
        {
            get { return (bool)this.GetValue(IsFirstKeyPressInEditBoxProperty); }
            set { this.SetValue(IsFirstKeyPressInEditBoxPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the slider has been reversed, and the arrow should be pointed backwards.
        /// </summary>
        public bool IsMarkerSliderReversed
        {
            get { return (bool)this.GetValue(IsMarkerSliderReversedProperty); }
            protected set { this.SetValue(IsMarkerSliderReversedPropertyKey, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the left mouse button is down within the slider.
        /// </summary>
        public bool IsMouseDownInSlider
        {
            get { return (bool)this.GetValue(IsMouseDownInSliderProperty); }
            protected set { this.SetValue(IsMouseDownInSliderPropertyKey, value); }
        }

        /// <summary>
        /// Gets the container that contains the markers in the slider template.
        /// </summary>
        protected Grid MarkerContainer { get; set; }

        /// <summary>
        /// Gets or sets the height of the value marker containing the value and variable dropdown (if any).
        /// </summary>
        public double MarkerHeight
        {
            get { return (double)this.GetValue(MarkerHeightProperty); }
            set { this.SetValue(MarkerHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the placement of the slider marker.
        /// </summary>
        public PlacementMode MarkerPlacement
        {
            get { return (PlacementMode)this.GetValue(MarkerPlacementProperty); }
            set { this.SetValue(MarkerPlacementProperty, value); }
        }

        /// <summary>
        /// Gets the slider that contains the preview value.
        /// </summary>
        protected Slider MarkerPreviewValueSlider { get; set; }

        /// <summary>
        /// Gets the shape of the preview value marker.
        /// </summary>
        protected Polygon MarkerPreviewValuePolygon { get; set; }

        /// <summary>
        /// Gets the shape of the value marker.
        /// </summary>
        protected Polygon MarkerValuePolygon { get; set; }

        /// <summary>
        /// Gets a value indicating the lower ruler divider nearest to the specified point.
        /// </summary>
        public double MouseDividerLow { get; protected set; }

        /// <summary>
        /// Gets a value indicating the upper ruler divider nearest to the specified point.
        /// </summary>
        public double MouseDividerHigh { get; protected set; }

        /// <summary>
        /// Gets or sets the <see cref="System.Windows.Media.Brush"/> that will be used for the preview marker.
        /// </summary>
        public Brush PreviewBrush
        {
            get { return (Brush)this.GetValue(PreviewBrushProperty); }
            set { this.SetValue(PreviewBrushProperty, value); }
        }

        /// <summary>
        /// Gets the value of the preview marker.
        /// </summary>
        public double PreviewValue
        {
            get { return (double)this.GetValue(PreviewValueProperty); }
            protected set { this.SetValue(PreviewValueProperty, value); }
        }

        /// <summary>
        /// Gets the slider.
        /// </summary>
        public VPTrapezoid Slider { get; protected set; }

        /// <summary>
        /// Gets or sets the border thickness of the marker and preview markers for finer detail control in the style.
        /// </summary>
        public Thickness ThumbBorderThickness
        {
            get { return (Thickness)this.GetValue(ThumbBorderThicknessProperty); }
            set { this.SetValue(ThumbBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the ticks.
        /// </summary>
        public double TickHeight
        {
            get { return (double)this.GetValue(TickHeightProperty); }
            set { this.SetValue(TickHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Height of the Track.
        /// </summary>
        public double TrackHeight
        {
            get { return (double)this.GetValue(TrackHeightProperty); }
            set { this.SetValue(TrackHeightProperty, value); }
        }

        /// <summary>
        /// Gets a slightly modified value for the traveling tick.
        /// </summary>
        public double TrackValue
        {
            get { return (double)this.GetValue(TrackValueProperty); }
            protected set { this.SetValue(TrackValuePropertyKey, value); }
        }

        /// <summary>
        /// Gets the size of the trapezoid slider.
        /// </summary>
        public WSize TrapezoidSize
        {
            get { return (WSize)this.GetValue(TrapezoidSizeProperty); }
            set { this.SetValue(TrapezoidSizePropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the vanishing point.
        /// </summary>
        public WPoint VanishingPoint
        {
            get { return (WPoint)this.GetValue(VanishingPointProperty); }
            set { this.SetValue(VanishingPointProperty, value); }
        }

        /// <summary>
        /// Gets the value that indicates whether the values are editable inline.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> value to check.</param>
        /// <returns>A boolean indicating whether the values are editable inline.</returns>
        public static bool GetIsEditable(DependencyObject obj) =>
            (bool)obj.GetValue(IsEditableProperty);

        /// <summary>
        /// Sets the value that indicates whether the values are editable inline.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> to set.</param>
        /// <param name="value">A boolean indicating whether the values are editable inline.</param>
        public static void SetIsEditable(DependencyObject obj, bool value) =>
            obj.SetValue(IsEditableProperty, value);

        /// <summary>
        /// Rebuilds the dividers and clears the ticks when the divider frequency changes.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> associated with the property change.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> containing the event information.</param>
        private static void OnDividerFrequencyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexVanishingPointSlider avps)
            {
                avps.UpdateDividers();
                // MouseDividerLow and MouseDividerHigh refer to the old dividers, so the ticks
                // built from them are dropped.
                avps.ClearTicks();
            }
        }

        /// <summary>
        /// Updates the <see cref="TrapezoidSize"/> when the marker height changes.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> associated with the property change.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> containing the event information.</param>
        private static void OnMarkerHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexVanishingPointSlider avps)
            {
                // MarkerHeight affects measure, so this value is recomputed from the final size on
                // the next arrange.
                avps.TrapezoidSize = new WSize(avps.Width, Math.Max(0, avps.Height - avps.MarkerHeight));
            }
        }

        /// <summary>
        /// Calls the <see cref="ClearTicks()"/> method.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> associated with the property change.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> containing the event information.</param>
        private static void OnTickFrequencyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexVanishingPointSlider avps)
            {
                // Ticks built with the old frequency are dropped and are rebuilt on the next
                // pressed mouse move.
                avps.ClearTicks();
            }
        }

        /// <inheritdoc/>
        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            base.OnMinimumChanged(oldMinimum, newMinimum);
            // Dividers depend on the range, so they are rebuilt when Minimum changes.
            this.UpdateDividers();
        }

        /// <inheritdoc/>
        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            base.OnMaximumChanged(oldMaximum, newMaximum);
            // Dividers depend on the range, so they are rebuilt when Maximum changes.
            this.UpdateDividers();
        }

        /// <inheritdoc/>
        protected override WSize ArrangeOverride(WSize finalSize)
        {
            base.ArrangeOverride(finalSize);
            var trapezoidHeight = finalSize.Height - this.MarkerHeight;
            // The height is clamped so that a MarkerHeight larger than the final height cannot
            // produce a negative Size, which would throw.
            if (trapezoidHeight < 0)
            {
                trapezoidHeight = 0;
            }

            this.TrapezoidSize = new WSize(finalSize.Width, trapezoidHeight);

            // This will calculate the marker location by taking the location of
            // the slider and minimum and maximum values
            WPoint startTicks;
            WPoint endTicks;
            if (this.MarkerPlacement == PlacementMode.Bottom)
            {
                // Slider and MarkerContainer are set in OnApplyTemplate, and the template must be
                // applied before this runs.
                startTicks = this.Slider.ConvertValueToBottomCoordinates(this.Minimum);
                endTicks = this.Slider.ConvertValueToBottomCoordinates(this.Maximum);
            }
            else
            {
                startTicks = this.Slider.ConvertValueToTopCoordinates(this.Minimum);
                endTicks = this.Slider.ConvertValueToTopCoordinates(this.Maximum);
            }

            // The container spans from the screen point of Minimum to the screen point of Maximum,
            // plus half a MarkerHeight on each side. With x values 20 and 220 and MarkerHeight 30,
            // the width is 230 and the left edge is 5.
            this.MarkerContainer.Width = Math.Abs(endTicks.X - startTicks.X) + this.MarkerHeight;
            this.MarkerContainer.Height = this.MarkerHeight;

            // When Minimum maps to the right of Maximum, the left edge comes from Maximum's point
            // and the marker is flagged as reversed.
            if (startTicks.X <= endTicks.X)
            {
                Canvas.SetLeft(this.MarkerContainer, startTicks.X - (this.MarkerHeight / 2));
                this.IsMarkerSliderReversed = false;
            }
            else
            {
                Canvas.SetLeft(this.MarkerContainer, endTicks.X - (this.MarkerHeight / 2));
                this.IsMarkerSliderReversed = true;
            }

            if (this.MarkerPlacement == PlacementMode.Bottom)
            {
                Canvas.SetLeft(this.MarkerContainer, Math.Min(startTicks.X, endTicks.X) - (this.MarkerHeight / 2));
            }

            return finalSize;
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template.FindName("PART_Slider", this) is VPTrapezoid slider)
            {
                this.Slider = slider;
                this.Slider.AddHandler(MouseMoveEvent, new MouseEventHandler(this.OnMouseMove));
                this.Slider.AddHandler(MouseDownEvent, new MouseButtonEventHandler(this.OnMouseDown));
                this.Slider.AddHandler(MouseUpEvent, new MouseButtonEventHandler(this.OnMouseUp));
                this.Slider.AddHandler(MouseEnterEvent, new MouseEventHandler(this.OnMouseEnter));
                // MouseLeave is attached to the whole control rather than the trapezoid, so moving
                // from the trapezoid onto a marker does not clear the ticks.
                this.AddHandler(MouseLeaveEvent, new MouseEventHandler(this.OnMouseLeave));
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Slider");
            }

            if (this.Template.FindName("PART_MarkerContainer", this) is Grid markerContainer)
            {
                this.MarkerContainer = markerContainer;
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_MarkerContainer");
            }

            if (this.Template.FindName("PART_MarkerValueSlider", this) is Slider markerValueSlider)
            {
                // Building the nested templates now lets FindName on their Template find the parts
                // during this call. Without this, the lookup can return null and the method
                // throws.
                markerValueSlider.ApplyTemplate();
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_MarkerValueSlider");
            }

            if (markerValueSlider.Template.FindName("PART_Thumb", markerValueSlider) is Thumb thumbMarkerValueSlider)
            {
                thumbMarkerValueSlider.ApplyTemplate();
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Thumb (Value Marker)");
            }

            if (thumbMarkerValueSlider.Template.FindName("PART_MarkerPolygon", thumbMarkerValueSlider) is Polygon valueMarkerPolygon)
            {
                this.MarkerValuePolygon = valueMarkerPolygon;
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_MarkerPolygon (Preview Value Marker)");
            }

            if (this.Template.FindName("PART_MarkerPreviewValueSlider", this) is Slider markerPreviewValueSlider)
            {
                this.MarkerPreviewValueSlider = markerPreviewValueSlider;
                markerPreviewValueSlider.ApplyTemplate();
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_MarkerPreviewValueSlider");
            }

            if (this.MarkerPreviewValueSlider.Template.FindName("PART_Thumb", this.MarkerPreviewValueSlider) is Thumb thumbMarkerPreviewValueSlider)
            {
                thumbMarkerPreviewValueSlider.ApplyTemplate();
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_Thumb (Preview Value Marker)");
            }

            if (thumbMarkerPreviewValueSlider.Template.FindName("PART_MarkerPolygon", thumbMarkerPreviewValueSlider) is Polygon MarkerPreviewValuePolygon)
            {
                this.MarkerPreviewValuePolygon = MarkerPreviewValuePolygon;
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_MarkerPolygon (Preview Value Marker)");
            }

            if (thumbMarkerPreviewValueSlider.Template.FindName("PART_EditBox", thumbMarkerPreviewValueSlider) is MelmedexNumericTextBox editBox)
            {
                this.EditBox = editBox;
                this.EditBox.AddHandler(KeyUpEvent, new KeyEventHandler(this.EditBoxKeyUp));
                this.EditBox.AddHandler(PreviewKeyDownEvent, new KeyEventHandler(this.EditBoxPreviewKeyDown));
            }
            else
            {
                throw new InvalidOperationException("TemplatePart missing: PART_EditBox (Preview Value Marker)");
            }
        }

        /// <inheritdoc/>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == IsMouseOverProperty)
            {
                if (this.IsMouseOver)
                {
                    // Focus is deferred to Background priority so it runs after the current input
                    // processing. The control needs focus so that a Space key press reaches
                    // OnKeyDown.
                    this.Dispatcher?.BeginInvoke(DispatcherPriority.Background, new Action(() => this.Focus()));
                }

                if (!this.IsMouseOver)
                {
                    this.ResetEditMode();
                }

                this.IsMouseOverChanged?.Invoke(this, new EventArgs());
            }

            if (e.Property == IsEditingProperty)
            {
                this.IsEditingChanged?.Invoke(this, new EventArgs());
                // GetControlGuideGeometry includes the marker polygons only while editing, so
                // guide listeners must re-query when this changes.
                this.ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
            }

            if (e.Property == PreviewValueProperty)
            {
                // The preview marker moves with PreviewValue, which changes the guide outline.
                this.ControlGuideGeometryChanged?.Invoke(this, EventArgs.Empty);
            }

            if (e.Property == ValueProperty)
            {
                // The traveling tick follows Value except while a drag writes raw positions into
                // TrackValue.
                this.TrackValue = this.Value;
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.KeyDown"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Space enters edit mode only when editing is allowed. The event is marked handled so
            // the base Slider does not also act on it.
            if (e.Key == Key.Space
                && this.IsEditingAllowed
                && !this.IsEditing)
            {
                this.IsEditing = true;
                // Re-arms first-key handling so the next key in the edit box selects all the text
                // or cancels editing.
                this.IsFirstKeyPressInEditBox = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.PreviewKeyDown"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void EditBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F1 passes through without using up the first-key state.
            if (e.Key == Key.F1)
            {
                return;
            }

            // The first key is treated specially. Space or a period cancels editing, and any other
            // key selects all the existing text so the typed key replaces it.
            if (this.IsFirstKeyPressInEditBox)
            {
                if (e.Key == Key.Space
                    || e.Key == Key.Decimal
                    || e.Key == Key.OemPeriod)
                {
                    this.ResetEditMode();
                    e.Handled = true;
                    return;
                }
                else
                {
                    this.IsFirstKeyPressInEditBox = false;
                    this.EditBox.TextBox.SelectAll();
                }
            }

            // After the first key, a period commits the edit instead of being typed.
            if (e.Key == Key.Decimal
                || e.Key == Key.OemPeriod)
            {
                try
                {
                    // UpdateSource pushes the typed text through its binding before PreviewValue
                    // is copied to Value. Edit mode ends whether or not this succeeds.
                    var bindExpr = BindingOperations.GetBindingExpression(this.EditBox.TextBox, TextBox.TextProperty);
                    bindExpr?.UpdateSource();
                    this.Value = this.PreviewValue;
                }
                catch
                {
                    // Intentionally leave blank
                }

                this.ResetEditMode();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.KeyUp"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void EditBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Return commits the preview value and Escape discards it. Both keys end editing.
            if (e.Key == Key.Return)
            {
                this.Value = this.PreviewValue;
            }

            if (e.Key == Key.Return
                || e.Key == Key.Escape)
            {
                this.ResetEditMode();
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.MouseEnter"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            this.OnMouseEnterHelper(e.LeftButton);
        }

        /// <summary>
        /// Helper that allows the test code to call <see cref="OnMouseEnter"/>.
        /// </summary>
        /// <param name="leftMouseButtonState">The state of the left mouse button.</param>
        protected void OnMouseEnterHelper(MouseButtonState leftMouseButtonState)
        {
            // A button already pressed on entry is treated as a drag that started outside.
            // Capturing the mouse keeps the move and up events coming to the trapezoid.
            if (leftMouseButtonState == MouseButtonState.Pressed)
            {
                this.IsMouseDownInSlider = true;
                this.Slider.CaptureMouse();
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.MouseLeave"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            this.OnMouseLeaveHelper();
        }

        /// <summary>
        /// Helper that allows the test code to call <see cref="OnMouseLeave"/>.
        /// </summary>
        protected void OnMouseLeaveHelper()
        {
            this.ClearTicks();
            // Leaving the control drops any drag position and puts the traveling tick back on the
            // committed value.
            this.TrackValue = this.Value;
            this.IsMouseDownInSlider = false;
        }

        /// <summary>
        /// Handles the <see cref="UIElement.MouseDown"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var sliderPoint = e.GetPosition(this.Slider);
            this.OnMouseDownHelper(sliderPoint, e.ChangedButton);
        }

        /// <summary>
        /// Helper that allows the test code to call <see cref="OnMouseDown"/>.
        /// </summary>
        /// <param name="sliderPoint">The location of the mouse relative to the slider.</param>
        /// <param name="changedButton">The <see cref="MouseButton"/> that was pressed.</param>
        protected void OnMouseDownHelper(WPoint sliderPoint, MouseButton changedButton)
        {
            if (changedButton == MouseButton.Left)
            {
                // TrackValue keeps the unrounded position here, and the ticks bunch around it.
                // Rounding happens only on mouse up.
                this.TrackValue = this.Slider.GetValueFromCoordinates(sliderPoint);
                this.UpdateTicks(this.TrackValue);

                this.IsMouseDownInSlider = true;
                this.Slider.CaptureMouse();
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.MouseUp"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var sliderPoint = e.GetPosition(this.Slider);
            this.OnMouseUpHelper(sliderPoint, e.ChangedButton);
        }

        /// <summary>
        /// Helper that allows the test code to call <see cref="OnMouseUp"/>.
        /// </summary>
        /// <param name="sliderPoint">The location of the mouse relative to the slider.</param>
        /// <param name="changedButton">The <see cref="MouseButton"/> that was pressed.</param>
        protected void OnMouseUpHelper(WPoint sliderPoint, MouseButton changedButton)
        {
            if (changedButton == MouseButton.Left)
            {
                var rawValue = this.Slider.GetValueFromCoordinates(sliderPoint);
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    this.Value = this.NearestDivider(rawValue);
                }
                else
                {
                    // Rounds to the nearest whole number, with halves going up: 2.5 gives 3 and
                    // -2.5 gives -2. Shift snaps to a divider instead.
                    this.Value = Math.Floor(rawValue + 0.5);
                }

                // PreviewValue and TrackValue are copied from Value after it is set, so they take
                // the value after RangeBase has coerced it into Minimum..Maximum.
                this.PreviewValue = this.Value;
                this.TrackValue = this.Value;
                this.ClearTicks();
                this.IsMouseDownInSlider = false;
                // Capture is released only after Value is committed, so the up event still arrives
                // when the pointer is outside the trapezoid.
                this.Slider.ReleaseMouseCapture();
                this.ResetEditMode();
            }
        }

        /// <summary>
        /// Handles the <see cref="UIElement.MouseMove"/> event.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="e">The event data.</param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var sliderPoint = e.GetPosition(this.Slider);
            this.OnMouseMoveHelper(sliderPoint, e.LeftButton);
        }

        /// <summary>
        /// Helper that allows the test code to call <see cref="OnMouseMove"/>.
        /// </summary>
        /// <param name="sliderPoint">The location of the mouse relative to the slider.</param>
        /// <param name="leftMouseButtonState">The state of the left mouse button.</param>
        protected void OnMouseMoveHelper(WPoint sliderPoint, MouseButtonState leftMouseButtonState)
        {
            // While the user is typing, IsFirstKeyPressInEditBox is false, so mouse moves cannot
            // overwrite the typed preview value. Moves are also ignored while guides are showing.
            if (!this.IsFirstKeyPressInEditBox || MelmedexControlGuides.GetIsShowingGuides(this))
            {
                return;
            }

            var rawValue = this.Slider.GetValueFromCoordinates(sliderPoint);
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                this.PreviewValue = this.NearestDivider(rawValue);
            }
            else
            {
                this.PreviewValue = rawValue;
            }

            this.IsFirstKeyPressInEditBox = true;

            if (leftMouseButtonState == MouseButtonState.Pressed)
            {
                this.TrackValue = this.PreviewValue;
                // Ticks are rebuilt only when the preview leaves the current divider band, so
                // small moves inside one band reuse the same tick set.
                if (this.PreviewValue < this.MouseDividerLow
                    || this.PreviewValue > this.MouseDividerHigh)
                {
                    this.UpdateTicks(this.PreviewValue);
                    return;
                }
            }
            else
            {
                // Ticks are shown only while the left button is held.
                this.ClearTicks();
            }
        }

        /// <summary>
        /// Resets the divider range around the mouse and removes the ticks.
        /// </summary>
        private void ClearTicks()
        {
            // Setting both bounds to double.MinValue makes any PreviewValue compare above
            // MouseDividerHigh. This makes the next pressed mouse move rebuild the ticks.
            this.MouseDividerLow = double.MinValue;
            this.MouseDividerHigh = double.MinValue;

            // This stops from ticks when not in use
            this.Ticks = null;
        }

        /// <inheritdoc/>
        public System.Windows.Media.Geometry GetControlGuideGeometry()
        {
            var guideGeometry = new GeometryGroup();

            // Each geometry is translated into this control's coordinate space, so that all parts
            // of the outline share one origin.
            var sliderTranslation = this.Slider.RenderedGeometry.Translate(this.Slider.GetTranslation(this));
            guideGeometry.Children.Add(sliderTranslation);

            if (this.IsEditing)
            {
                guideGeometry.Children.Add(this.MarkerPreviewValuePolygon.RenderedGeometry.Translate(this.MarkerPreviewValuePolygon.GetTranslation(this)));
                guideGeometry.Children.Add(this.MarkerValuePolygon.RenderedGeometry.Translate(this.MarkerValuePolygon.GetTranslation(this)));
            }

            return guideGeometry;
        }

        /// <summary>
        /// Calculates the slider divider at the specified coordinates.
        /// </summary>
        /// <param name="value">The coordinates to map to nearest divider.</param>
        /// <returns>The nearest divider value.</returns>
        protected double NearestDivider(double value)
        {
            // Minimum is the starting candidate and the comparisons are strict, so a tie keeps the
            // earlier candidate: Minimum first, then the lower divider. Maximum wins only when it
            // is strictly closer. With Minimum 0, Maximum 100 and dividers 25, 50 and 75, the
            // value 37.5 gives 25 and the value 90 gives 100. With null or empty Dividers the
            // result is Minimum or Maximum.
            var bestDistance = Math.Abs(value - this.Minimum);
            var bestValue = this.Minimum;

            if (this.Dividers != null)
            {
                foreach (var divider in this.Dividers)
                {
                    var distance = Math.Abs(value - divider);
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        bestValue = divider;
                    }
                }
            }

            if (Math.Abs(value - this.Maximum) < bestDistance)
            {
                return this.Maximum;
            }
            else
            {
                return bestValue;
            }
        }

        /// <summary>
        /// Fires when a Routed Error Event
        /// </summary>
        /// <param name="sender">event sender.</param>
        /// <param name="e">event args.</param>
        private void OnKeyEntryError(object sender, RoutedEventArgs e)
        {
            // Reverts the rejected text. ClearInvalid then removes the error state so the box does
            // not stay flagged after editing ends.
            if (e is ValidationErrorEventArgs validationArgs
                && validationArgs.Action != ValidationErrorEventAction.Added)
            {
                return;
            }

            this.EditBox.TextBox.Undo();

            // Clear the error state
            if (BindingOperations.GetBindingExpression(this.EditBox.TextBox, TextBox.TextProperty) is BindingExpression beTextBox)
            {
                Validation.ClearInvalid(beTextBox);
            }

            this.ResetEditMode();
        }

        /// <summary>
        /// Ends the editing mode; sets IsFirstKeyPressInEditBox to true; sets focus on this control.
        /// </summary>
        public void ResetEditMode()
        {
            this.IsEditing = false;
            this.IsFirstKeyPressInEditBox = true;
            // Takes keyboard focus back from the edit box so that Space can start editing again.
            this.Focus();
        }

        /// <summary>
        /// Constructs the ticks that are shown on the slider, taking into consideration the tick frequency, and the range
        /// between the traveling tick and the next(lower &amp; upper) divider (the ticks 'bunch up' under the traveling tick).
        /// </summary>
        /// <param name="value">The current value associated with the modifier tick.</param>
        protected void UpdateTicks(double value)
        {
            // A frequency of zero or less would make the tick loop never advance, so ticks are
            // cleared instead.
            if (this.TickFrequency <= 0)
            {
                // Self guard to save performing the calculation
                this.ClearTicks();
                return;
            }

            // With no dividers, the ticks span the whole range from Minimum to Maximum.
            if (this.Dividers == null || !this.Dividers.Any())
            {
                this.MouseDividerLow = this.Minimum;
                this.MouseDividerHigh = this.Maximum;
            }
            else
            {
                // The test against the first divider keeps the Last predicate from running with no
                // match, which would throw. Dividers are built in ascending order, so this finds
                // the divider at or below the value. With dividers 25, 50 and 75, a value of 30
                // gives low 25 and a value of 10 gives Minimum.
                this.MouseDividerLow = value < this.Dividers.First()
                    ? this.Minimum
                    : this.Dividers.Last(x => x <= value);

                // The test against the last divider keeps the First predicate from running with no
                // match, which would throw. A value of 30 gives high 50, and a value of 80 gives
                // Maximum.
                this.MouseDividerHigh = value >= this.Dividers.Last()
                    ? this.Maximum
                    : this.Dividers.First(x => x > value);
            }

            var tickSet = new DoubleCollection();

            // The first tick is the first multiple of TickFrequency strictly above
            // MouseDividerLow, and the loop stops below MouseDividerHigh, so neither bounding
            // divider gets a tick. With low 25, high 50 and TickFrequency 5 the ticks are 30, 35,
            // 40 and 45.
            for (var tick = Math.Floor((this.MouseDividerLow + this.TickFrequency) / this.TickFrequency) * this.TickFrequency
                ; tick < this.MouseDividerHigh
                ; tick += this.TickFrequency)
            {
                tickSet.Add(tick);
            }

            this.Ticks = tickSet;
        }

        /// <summary>
        /// Calculate the number of markers displayed by dividing the minimum and maximum values by the
        /// <see cref="DividerFrequency"/> and adding to <see cref="Dividers"/>.
        /// </summary>
        private void UpdateDividers()
        {
            var dividerSet = new DoubleCollection();

            // This limits the number of dividers to MaxNoDividers so the ruler won't have too many ticks
            var counter = 0;

            // A frequency of zero or less leaves Dividers as an empty collection rather than null.
            if (this.DividerFrequency > 0)
            {
                // The first divider is the first multiple of DividerFrequency strictly above
                // Minimum, so Minimum never appears even when it is itself a multiple. With
                // Minimum 0, Maximum 100 and frequency 25 the dividers are 25, 50 and 75; 100 is
                // left out because the loop stops below Maximum. With Minimum 3 and frequency 10
                // the first divider is 10. At most MaxNoDividers values are added.
                for (var i = Math.Floor((this.Minimum + this.DividerFrequency) / this.DividerFrequency) * this.DividerFrequency
                    ; i < this.Maximum && counter < MaxNoDividers
                    ; i += this.DividerFrequency, counter++)
                {
                    // This was made to 'pre-floor' the scale divider values that are set
                    dividerSet.Add(Math.Floor(i + 0.5));
                }
            }

            this.Dividers = dividerSet;
        }
    }
}
