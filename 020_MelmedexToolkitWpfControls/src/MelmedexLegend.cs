/*
 * Implements a legend bar whose Background is a gradient built from Stops over Minimum..Maximum,
 * with movable low/high items on top of it and an optional value item and mark items. Most derived
 * state comes from coerce callbacks: OnPropertyChanged watches the inputs (Stops, Orientation,
 * Minimum, Maximum, LowValue, HighValue, focus and visibility flags) and re-coerces Background,
 * RangeGradientBrush, SnapPadding and IsFullScale whenever one of them changes. OnApplyTemplate
 * finds the named parts and subscribes to their text-size changes. Those changes and the control's
 * own SizeChanged both feed UpdateDisplaySize, which writes DisplayWidth and DisplayHeight. Drag
 * start and end events from the items toggle IsDragging, which is copied into IsSliding.
 * Mouse-over can force IsFullScale on, and a delayed-leave handler turns it off again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Behaviors;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls {
    /// <summary>
    /// Represents a control that graphically displays a range, the extremities of which can be modified by dragging small
    /// digit buttons in order to recongigure the display of the legend. 
    /// </summary>
    [TemplatePart(Name = "PART_Max", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_Min", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_OriginalMax", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_OriginalMin", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_Range1", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_Range2", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_Value", Type = typeof(MelmedexLegendItem))]
    [TemplatePart(Name = "PART_Bounds", Type = typeof(MelmedexLegendBoundsItem))]
    public class MelmedexLegend : MelmedexValueRangeBase
    {
        #region Static

        /// <summary>
        /// Read-only, so only the private setter can write it, and only UpdateDisplaySize calls
        /// that setter; it holds the control's size plus whatever the items reach past its edges.
        /// </summary>
        private static readonly DependencyPropertyKey DisplayWidthPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "DisplayWidth",
                typeof(double),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(0.0d));
        public static readonly DependencyProperty DisplayWidthProperty = DisplayWidthPropertyKey.DependencyProperty;


        private static readonly DependencyPropertyKey DisplayHeightPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "DisplayHeight",
                typeof(double),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(0.0d));
        public static readonly DependencyProperty DisplayHeightProperty = DisplayHeightPropertyKey.DependencyProperty;

        /// <summary>
        /// Read-only and inherited by descendants; it is set by the drag started/completed
        /// handlers, and its change callback copies the new value into IsSliding.
        /// </summary>
        private static readonly DependencyPropertyKey IsDraggingPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "IsDragging",
                typeof(bool),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(false,
                    FrameworkPropertyMetadataOptions.Inherits, IsDraggingPropertyChanged));
        public static readonly DependencyProperty IsDraggingProperty = IsDraggingPropertyKey.DependencyProperty;

        /// <summary>
        /// Two-way by default so a binding can observe sliding, but any change of IsDragging
        /// overwrites whatever value was set here.
        /// </summary>
        public static readonly DependencyProperty IsSlidingProperty =
            DependencyProperty.Register(
                "IsSliding",
                typeof(bool),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(false,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ValueUpperBoundProperty =
            DependencyProperty.Register(
                "ValueUpperBound",
                typeof(double),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(600.0d,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ValueLowerBoundProperty =
            DependencyProperty.Register(
                "ValueLowerBound",
                typeof(double),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(300.0d,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsValueBoundVisibleProperty =
            DependencyProperty.Register(
                "IsValueBoundVisible",
                typeof(bool),
                typeof(MelmedexLegend),
                new PropertyMetadata(false));


        public static readonly DependencyProperty IsRangeVisibleProperty =
            DependencyProperty.Register(
                "IsRangeVisible",
                typeof(bool),
                typeof(MelmedexLegend),
                new PropertyMetadata(true));

        /// <summary>
        /// The registered default is null; the real value is produced only by
        /// RangeGradientBrushPropertyCoerceValue, which OnPropertyChanged triggers when Stops, the
        /// range ends, the scale ends or Orientation change.
        /// </summary>
        private static readonly DependencyPropertyKey RangeGradientBrushPropertyKey =
            DependencyProperty.RegisterReadOnly(
                "RangeGradientBrush",
                typeof(LinearGradientBrush),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(null,null, RangeGradientBrushPropertyCoerceValue));
        public static readonly DependencyProperty RangeGradientBrushProperty = RangeGradientBrushPropertyKey.DependencyProperty;

        /// <summary>
        /// Source gradient for both brushes; a change re-coerces Background and RangeGradientBrush
        /// in OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty StopsProperty =
            DependencyProperty.Register(
                "Stops", 
                typeof(GradientStopCollection), 
                typeof(MelmedexLegend),
                new PropertyMetadata(null));

        /// <summary>
        /// Attached and inherited, so items inside the template can read the converter through the
        /// tree; defaults to the shared DisplayUnitConverter instance.
        /// </summary>
        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.RegisterAttached(
                "Converter",
                typeof(IValueConverter),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(DisplayUnitConverter.Instance, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Attached and inherited like Converter; FormatStringPropertyChanged replaces it whenever
        /// FormatString changes.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.RegisterAttached(
                "Format", 
                typeof(IFormatProvider), 
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(default(IFormatProvider), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Writing this property does not format anything itself; its callback wraps the string in
        /// a DoubleFormatter and stores that in Format.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register(
                "FormatString",
                typeof(string),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(null, FormatStringPropertyChanged));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value", 
                typeof(double), 
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(50.0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsValueVisibleProperty =
            DependencyProperty.Register(
                "IsValueVisible",
                typeof(bool),
                typeof(MelmedexLegend),
                new PropertyMetadata(false));


        public static readonly DependencyProperty MaximaForegroundProperty =
            DependencyProperty.Register(
                "MaximaForeground", 
                typeof(Brush), 
                typeof(MelmedexLegend), 
                new PropertyMetadata(Brushes.Black));
        
        public static readonly DependencyProperty RangeForegroundProperty =
            DependencyProperty.Register(
                "RangeForeground", 
                typeof(Brush), 
                typeof(MelmedexLegend), 
                new PropertyMetadata(Brushes.Black));
        
        public static readonly DependencyProperty ValueForegroundProperty =
            DependencyProperty.Register(
                "ValueForeground", 
                typeof(Brush), 
                typeof(MelmedexLegend), 
                new PropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty MarkForegroundProperty =
            DependencyProperty.Register(
                "MarkForeground", 
                typeof(Brush), 
                typeof(MelmedexLegend),
                new PropertyMetadata(Brushes.Black));

        public static readonly DependencyProperty MarkOpacityProperty =
            DependencyProperty.Register(
                "MarkOpacity", 
                typeof(double), 
                typeof(MelmedexLegend), 
                new PropertyMetadata(1.0));

        public static readonly DependencyProperty IsMaximaReadonlyProperty =
            DependencyProperty.Register(
                "IsMaximaReadonly",
                typeof(bool),
                typeof(MelmedexLegend),
                new PropertyMetadata(true));

        /// <summary>
        /// The change callback rebuilds MarkItems only when a different enumerable is assigned;
        /// adding to or removing from the same collection in place does not raise a property
        /// change.
        /// </summary>
        public static readonly DependencyProperty MarksProperty =
            DependencyProperty.Register("Marks",
                typeof(IEnumerable<double>),
                typeof(MelmedexLegend),
                new PropertyMetadata(null, MarksPropertyChanged));

        /// <summary>
        /// Read-only; the constructor creates the collection once and UpdateMarkItems keeps adding,
        /// removing and updating items in it instead of replacing it.
        /// </summary>
        private static readonly DependencyPropertyKey MarkItemsPropertyKey =
            DependencyProperty.RegisterReadOnly("MarkItems",
                typeof(System.Collections.ObjectModel.ObservableCollection<MelmedexLegendItem>),
                typeof(MelmedexLegend),
                new PropertyMetadata(null));
        public static readonly DependencyProperty MarkItemsProperty = MarkItemsPropertyKey.DependencyProperty;

        /// <summary>
        /// Attached and inherited; there is no setter, and whenever CoerceValue runs for a legend
        /// the callback discards the incoming value and computes the padding from the range and
        /// focus state.
        /// </summary>
        public static readonly DependencyProperty SnapPaddingProperty =
            DependencyProperty.RegisterAttached(
                "SnapPadding", 
                typeof(Thickness), 
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(new Thickness(0,16,0,16), FrameworkPropertyMetadataOptions.Inherits, null, new CoerceValueCallback(SnapPaddingPropertyCoerceValue)));

        /// <summary>
        /// Coerced to true while IsRangeVisible is false; OnPropertyChanged re-coerces it when
        /// IsRangeVisible changes, so the local value comes back once the range is shown again.
        /// </summary>
        public static readonly DependencyProperty IsFullScaleProperty =
            DependencyProperty.Register(
                "IsFullScale", 
                typeof(bool), 
                typeof(MelmedexLegend), 
                new FrameworkPropertyMetadata(false, null, IsFullScalePropertyCoerceValue));

        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.RegisterAttached(
                "TextAlignment", 
                typeof(TextAlignment), 
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached(
                "Orientation",
                typeof(Orientation),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.Inherits));        

        /// <summary>
        /// When true, a change of IsMouseOver sets IsFullScale to true; the delayed-leave handler
        /// is what sets it back to false.
        /// </summary>
        public static readonly DependencyProperty SnapToFullRangeOnMouseOverProperty =
            DependencyProperty.Register("SnapToFullRangeOnMouseOver",
                typeof(bool), 
                typeof(MelmedexLegend), new PropertyMetadata(false));

        /// <summary>
        /// Read by the SnapPadding coercion, but only in vertical orientation, to keep top padding
        /// while the high item has keyboard focus.
        /// </summary>
        public static readonly DependencyProperty IsKeyboardFocusWithinHighLegendItemProperty =
           DependencyProperty.Register("IsKeyboardFocusWithinHighLegendItem",
               typeof(bool),
               typeof(MelmedexLegend),
               new PropertyMetadata(false));

        /// <summary>
        /// Counterpart of the high-item flag, keeping bottom padding in vertical orientation while
        /// the low item has keyboard focus.
        /// </summary>
        public static readonly DependencyProperty IsKeyboardFocusWithinLowLegendItemProperty =
           DependencyProperty.Register("IsKeyboardFocusWithinLowLegendItem",
               typeof(bool),
               typeof(MelmedexLegend),
               new PropertyMetadata(false));

        public static readonly DependencyProperty OriginalMaximumBorderBrushProperty =
          DependencyProperty.Register("OriginalMaximumBorderBrush",
              typeof(Brush),
              typeof(MelmedexLegend), new PropertyMetadata(Brushes.Red));

        public static readonly DependencyProperty OriginalMinimumBorderBrushProperty =
          DependencyProperty.Register("OriginalMinimumBorderBrush",
              typeof(Brush), 
              typeof(MelmedexLegend), new PropertyMetadata(Brushes.Blue));
        /// <summary>
        /// Read-only; OnMouseMove sets it from a bounds test and OnMouseLeave clears it.
        /// </summary>
        private static readonly DependencyPropertyKey IsMouseOverLegendBarPropertyKey =
            DependencyProperty.RegisterReadOnly("IsMouseOverLegendBar",
                typeof(bool),
                typeof(MelmedexLegend),
                new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty IsMouseOverLegendBarProperty = IsMouseOverLegendBarPropertyKey.DependencyProperty;

        static MelmedexLegend()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexLegend), new FrameworkPropertyMetadata(typeof(MelmedexLegend)));
            // Replaces the inherited Background metadata so every Background value on a legend
            // goes through BackgroundPropertyCoerceValue.
            BackgroundProperty.OverrideMetadata(typeof(MelmedexLegend), new FrameworkPropertyMetadata(null, null, BackgroundPropertyCoerceValue));
        }

        #endregion

        /// <summary>
        /// Wires up everything that does not depend on the template: the delayed-leave callback,
        /// the mark item collection, size tracking and the drag events raised by legend items
        /// beneath this control.
        /// </summary>
        public MelmedexLegend()
        {
            // delayed leave
            DelayedLeaveBehavior.AddDelayedLeaveEventHandler(this, OnDelayedLeaveTimerExpired);

            // items
            MarkItems = new System.Collections.ObjectModel.ObservableCollection<MelmedexLegendItem>();
            this.SizeChanged += PartSizeChanged;
            // Registered with AddHandler on the legend itself, so drag events from any item routed
            // through the legend reach these handlers.
            this.AddHandler(MelmedexLegendItem.DragStartedEvent, new RoutedEventHandler(DragStarted));
            this.AddHandler(MelmedexLegendItem.DragCompletedEvent, new RoutedEventHandler(DragCompleted));
        }

        #region Properties

        /// <summary>
        /// The part properties stay null until OnApplyTemplate finds a matching named element, and
        /// they keep their previous value if a later template lacks that part.
        /// </summary>
        public MelmedexLegendItem PartMax { get; protected set; }
        public MelmedexLegendItem PartMin { get; protected set; }
        public MelmedexLegendItem PartOriginalMax { get; protected set; }
        public MelmedexLegendItem PartOriginalMin { get; protected set; }
        public MelmedexLegendItem PartRange1 { get; protected set; }
        public MelmedexLegendItem PartRange2 { get; protected set; }
        public MelmedexLegendItem PartValue { get; protected set; }
        public MelmedexLegendBoundsItem PartBounds { get; protected set; }

        /// <summary>
        /// Derived value, true if the range is currently sliding
        /// </summary>
        public bool IsSliding
        {
            get { return (bool)base.GetValue(IsSlidingProperty); }
            set { base.SetValue(IsSlidingProperty, value); }
        }
        public bool SnapToFullRangeOnMouseOver
        {
            get { return (bool)base.GetValue(SnapToFullRangeOnMouseOverProperty); }
            set { base.SetValue(SnapToFullRangeOnMouseOverProperty, value); }
        }


        /// <summary>
        /// Returns the width of the legend as currently displayed, in pixels, including any items that may 
        /// be currently overlapping the boundaries of the legend
        /// </summary>
        public double DisplayWidth
        {
            get { return (double)GetValue(DisplayWidthProperty); }
            // Only UpdateDisplaySize writes this, after it has combined the item text sizes with
            // the margins.
            private set { SetValue(DisplayWidthPropertyKey, value); }
        }

        /// <summary>
        /// Returns the height of the legend as currently displayed, in pixels, including any items that may 
        /// be currently overlapping the boundaries of the legend
        /// </summary>
        public double DisplayHeight
        {
            get { return (double)GetValue(DisplayHeightProperty); }
            private set { SetValue(DisplayHeightPropertyKey, value); }
        }

        
        public bool IsDragging
        {
            get { return (bool)GetValue(IsDraggingProperty); }
            // Written only by DragStarted and DragCompleted; the property's change callback copies
            // the value to IsSliding.
            private set { SetValue(IsDraggingPropertyKey, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<MelmedexLegendItem> MarkItems
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<MelmedexLegendItem>)GetValue(MarkItemsProperty); }
            private set { SetValue(MarkItemsPropertyKey, value); }
        }
        public bool IsRangeVisible
        {
            get { return (bool)GetValue(IsRangeVisibleProperty); }
            set { SetValue(IsRangeVisibleProperty, value); }
        }
        public double ValueUpperBound
        {
            get { return (double)GetValue(ValueUpperBoundProperty); }
            set { SetValue(ValueUpperBoundProperty, value); }
        }
        public double ValueLowerBound
        {
            get { return (double)GetValue(ValueLowerBoundProperty); }
            set { SetValue(ValueLowerBoundProperty, value); }
        }
        public bool IsValueBoundVisible
        {
            get { return (bool)GetValue(IsValueBoundVisibleProperty); }
            set { SetValue(IsValueBoundVisibleProperty, value); }
        }

        public bool IsFullScale
        {
            get { return (bool)GetValue(IsFullScaleProperty); }
            set { SetValue(IsFullScaleProperty, value); }
        }

        /// <summary>
        /// No setter: the value is always the result of SnapPaddingPropertyCoerceValue.
        /// </summary>
        public Thickness SnapPadding
        {
            get { return (Thickness)GetValue(SnapPaddingProperty); }
        }

        public LinearGradientBrush RangeGradientBrush
        {
            get
            {
                // The cast holds when the coerce callback returns Background, because
                // BackgroundPropertyCoerceValue only ever yields a LinearGradientBrush or null.
                return (LinearGradientBrush)GetValue(RangeGradientBrushProperty);
            }
        }
        public double MarkOpacity
        {
            get { return (double)GetValue(MarkOpacityProperty); }
            set { SetValue(MarkOpacityProperty, value); }
        }

        public Brush MarkForeground
        {
            get { return (Brush)GetValue(MarkForegroundProperty); }
            set { SetValue(MarkForegroundProperty, value); }
        }
        public IEnumerable<double> Marks
        {
            get { return (IEnumerable<double>)GetValue(MarksProperty); }
            set { SetValue(MarksProperty, value); }
        }
        public bool IsMaximaReadonly
        {
            get { return (bool)GetValue(IsMaximaReadonlyProperty); }
            set { SetValue(IsMaximaReadonlyProperty, value); }
        }
        
        public Brush ValueForeground
        {
            get { return (Brush)GetValue(ValueForegroundProperty); }
            set { SetValue(ValueForegroundProperty, value); }
        }
        public Brush RangeForeground
        {
            get { return (Brush)GetValue(RangeForegroundProperty); }
            set { SetValue(RangeForegroundProperty, value); }
        }
        public Brush MaximaForeground
        {
            get { return (Brush)GetValue(MaximaForegroundProperty); }
            set { SetValue(MaximaForegroundProperty, value); }
        }

        public bool IsValueVisible
        {
            get { return (bool)GetValue(IsValueVisibleProperty); }
            set { SetValue(IsValueVisibleProperty, value); }
        }
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }


        public GradientStopCollection Stops
        {
            get { return (GradientStopCollection)GetValue(StopsProperty); }
            set { SetValue(StopsProperty, value); }
        }


        public IValueConverter Converter
        {
            get { return (IValueConverter)GetValue(ConverterProperty); } set
            {
                SetValue(ConverterProperty, value);
            }
        }

        /// <summary>
        /// Overwritten with a new DoubleFormatter every time FormatString changes, so a value set
        /// here lasts only until FormatString is next assigned.
        /// </summary>
        public IFormatProvider Format { get { return (IFormatProvider)GetValue(FormatProperty); } set { SetValue(FormatProperty, value); } }

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }
        public bool IsKeyboardFocusWithinHighLegendItem
        {
            get { return (bool)GetValue(IsKeyboardFocusWithinHighLegendItemProperty); }
            set { SetValue(IsKeyboardFocusWithinHighLegendItemProperty, value); }
        }
        public bool IsKeyboardFocusWithinLowLegendItem
        {
            get { return (bool)GetValue(IsKeyboardFocusWithinLowLegendItemProperty); }
            set { SetValue(IsKeyboardFocusWithinLowLegendItemProperty, value); }
        }

        public Brush OriginalMaximumBorderBrush
        {
            get { return (Brush)GetValue(OriginalMaximumBorderBrushProperty); }
            set { SetValue(OriginalMaximumBorderBrushProperty, value); }
        }
        public Brush OriginalMinimumBorderBrush
        {
            get { return (Brush)GetValue(OriginalMinimumBorderBrushProperty); }
            set { SetValue(OriginalMinimumBorderBrushProperty, value); }
        }
        public bool IsMouseOverLegendBar
        {
            get { return (bool)GetValue(IsMouseOverLegendBarProperty); }
            private set { SetValue(IsMouseOverLegendBarPropertyKey, value); }
        }

        public static Orientation GetOrientation(DependencyObject obj)
        {
            return ((Orientation)obj.GetValue(OrientationProperty));
        }
        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// There is no matching setter, because SnapPadding is always computed by coercion.
        /// </summary>
        public static Thickness GetSnapPadding(DependencyObject obj)
        {
            return ((Thickness)obj.GetValue(SnapPaddingProperty));
        }


        public static TextAlignment GetTextAlignment(DependencyObject obj)
        {
            return ((TextAlignment)obj.GetValue(TextAlignmentProperty));
        }
        public static void SetTextAlignment(DependencyObject obj, TextAlignment value)
        {
            obj.SetValue(TextAlignmentProperty, value);
        }

        #endregion

        


        #region Implementation of IsDraggingPropertyChanged

        /// <summary>
        /// The type test keeps the copy to legend instances; IsSliding follows IsDragging in both
        /// directions.
        /// </summary>
        private static void IsDraggingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexLegend legend)
            {
                legend.IsSliding = legend.IsDragging;
            }
        }

        #endregion

        #region Implementation of IsFullScalePropertyCoerceValue

        /// <summary>
        /// Example: with IsRangeVisible false, setting IsFullScale to false still reads back true;
        /// the base value is kept and is returned again once the range is visible.
        /// </summary>
        private static object IsFullScalePropertyCoerceValue(DependencyObject d, object value)
        {

            // when the range is not visible, always return true
            if (d is MelmedexLegend legend && legend.IsRangeVisible == false)
            {
                return true;
            }
            return value;
        }

        #endregion

        #region Implementation of SnapPaddingPropertyCoerceValue

        /// <summary>
        /// Builds a new Thickness from zero and ignores the incoming value for legends. Each side
        /// gets 16 only where the range end has moved inward from the scale end. Example: vertical,
        /// Minimum 0, Maximum 100, LowValue 0, HighValue 80, no focus gives Top 16 and Bottom 0.
        /// </summary>
        private static object SnapPaddingPropertyCoerceValue(DependencyObject d, object value)
        {
            const double itemPadding = 16;
            if (d is MelmedexLegend legend)
            {
                Thickness thickness = new Thickness();
                if (legend.Orientation == Orientation.Vertical)
                {
                    // In vertical orientation the high end is at the top and the low end at the
                    // bottom; keyboard focus on an item also keeps its padding even when its value
                    // sits at the scale end.
                    if (legend.HighValue.IsLessThan(legend.Maximum) || legend.IsKeyboardFocusWithinHighLegendItem)
                    {
                        thickness.Top = itemPadding;
                    }
                    if (legend.LowValue.IsGreaterThan(legend.Minimum) || legend.IsKeyboardFocusWithinLowLegendItem)
                    {
                        thickness.Bottom = itemPadding;
                    }
                }
                else
                {

                    // In horizontal orientation the high end maps to Right and the low end to
                    // Left, and the keyboard focus flags are not consulted.
                    if (legend.HighValue.IsLessThan(legend.Maximum))
                    {
                        thickness.Right = itemPadding;
                    }
                    if (legend.LowValue.IsGreaterThan(legend.Minimum))
                    {
                        thickness.Left = itemPadding;
                    }
                }
                value = thickness;
            }
            return value;
        }

        #endregion

        #region Implementation of RangeGradientBrushPropertyCoerceValue

        /// <summary>
        /// When LowValue and HighValue match Minimum and Maximum (tested with IsEqualTo), the range
        /// brush is simply the Background brush, so both show the same gradient. Otherwise Stops
        /// are normalized over LowValue..HighValue. A horizontal brush uses angle 0, and a vertical
        /// brush runs from bottom to top.
        /// </summary>
        private static object RangeGradientBrushPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexLegend legend = (MelmedexLegend)d;
            if (legend.HighValue.IsEqualTo(legend.Maximum) && legend.LowValue.IsEqualTo(legend.Minimum))
            {
                return legend.Background;
            }

            // Null-conditional: when Stops is null, stops stays null and is passed on to the brush
            // constructor as is.
            var stops = legend.Stops?.NormalizeRange(legend.LowValue, legend.HighValue);
            if (legend.Orientation == Orientation.Horizontal)
            {
                return new LinearGradientBrush(stops, 0);
            }

            // StartPoint (0,1) to EndPoint (0,0) runs the gradient from the bottom to the top, so
            // the lower end of the range sits at the bottom of a vertical bar.
            LinearGradientBrush brush = new LinearGradientBrush(stops) { StartPoint = new Point(0, 1), EndPoint = new Point(0, 0) };
            return brush;
        }

        #endregion

        #region Implementation of BackgroundPropertyCoerceValue
        
        /// <summary>
        /// Background is always derived from Stops over Minimum..Maximum. Any value set on the
        /// legend is replaced, and the result is null when Stops is null. OnPropertyChanged
        /// re-coerces it when Stops, Orientation, Minimum or Maximum changes.
        /// </summary>
        private static object BackgroundPropertyCoerceValue(DependencyObject d, object value)
        {
            MelmedexLegend legend = (MelmedexLegend)d;
            var normalizedRange = legend.Stops?.NormalizeRange(legend.Minimum, legend.Maximum);
            if (normalizedRange != null)
            {
                if(legend.Orientation == Orientation.Horizontal)
                {
                    return new LinearGradientBrush(normalizedRange, 0);
                }

                // Uses the same bottom-to-top direction as the vertical range brush, so the two
                // gradients line up.
                LinearGradientBrush brush = new LinearGradientBrush(normalizedRange) { StartPoint = new Point(0, 1), EndPoint = new Point(0, 0) };
                return brush;
            }
            return null;
        }
        #endregion
        
        #region Implementation of MarksPropertyChanged

        /// <summary>
        /// Any assignment, including null, rebuilds the mark items; a null Marks empties MarkItems.
        /// </summary>
        private static void MarksPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexLegend)d).UpdateMarkItems();
        }

        #endregion

        #region Implementation of FormatStringPropertyChanged

        /// <summary>
        /// A null FormatString is passed to DoubleFormatter unchanged; Format always receives a new
        /// formatter instance.
        /// </summary>
        private static void FormatStringPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MelmedexLegend)d).Format = new DoubleFormatter((string)e.NewValue);
        }

        #endregion

        #region Implementation of OnApplyTemplate

        /// <summary>
        /// Runs once for each template application. For each text part found, it detaches
        /// OnItemTextSizeChanged from the previously held item before taking the new one, so an
        /// element is not subscribed twice. RemoveHandler with a freshly created delegate still
        /// matches, because delegates compare by target and method. PART_Bounds gets no text-size
        /// subscription.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (Template.FindName("PART_Max", this) is MelmedexLegendItem partMax)
            {
                PartMax?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartMax = partMax;
                PartMax.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_Min", this) is MelmedexLegendItem partMin)
            {
                PartMin?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartMin = partMin;
                PartMin.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_OriginalMax", this) is MelmedexLegendItem partOriginalMax)
            {
                PartOriginalMax?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartOriginalMax = partOriginalMax;
                PartOriginalMax.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_OriginalMin", this) is MelmedexLegendItem partOriginalMin)
            {
                PartOriginalMin?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartOriginalMin = partOriginalMin;
                PartOriginalMin.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_Range1", this) is MelmedexLegendItem partRange1)
            {
                PartRange1?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartRange1 = partRange1;
                PartRange1.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_Range2", this) is MelmedexLegendItem partRange2)
            {
                PartRange2?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartRange2 = partRange2;
                PartRange2.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_Value", this) is MelmedexLegendItem partValue)
            {
                PartValue?.RemoveHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
                PartValue = partValue;
                PartValue.AddHandler(MelmedexLegendItem.TextSizeChangedEvent, new RoutedEventHandler(OnItemTextSizeChanged));
            }
            if (Template.FindName("PART_Bounds", this) is MelmedexLegendBoundsItem partBounds)
            {
                PartBounds = partBounds;
            }
        }

        #endregion

        #region Implementation of OnItemTextSizeChanged

        /// <summary>
        /// Any change in an item's text size changes how far labels reach past the bar, so the
        /// display size is recomputed.
        /// </summary>
        private void OnItemTextSizeChanged(object sender, RoutedEventArgs e)
        {
            UpdateDisplaySize();
        }

        #endregion

        #region Implementation of PartSizeChanged

        /// <summary>
        /// The bar's own size is part of both display dimensions, so any resize recomputes them.
        /// </summary>
        private void PartSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateDisplaySize();
        }

        #endregion

        #region Implementation of OnPropertyChanged
        /// <summary>
        /// Re-coerces each derived property whose inputs changed, before calling base. Background
        /// depends on Stops, Orientation and the scale ends. RangeGradientBrush also depends on the
        /// range ends. SnapPadding depends on the ends, Orientation and the keyboard focus flags.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == StopsProperty || e.Property == OrientationProperty || e.Property == MinimumProperty || e.Property == MaximumProperty)
            {
                CoerceValue(BackgroundProperty);
            }
            if (e.Property == StopsProperty || 
                e.Property == HighValueProperty ||
                e.Property == LowValueProperty || 
                e.Property ==MinimumProperty ||
                e.Property == MaximumProperty ||
                e.Property == OrientationProperty)
            {
                CoerceValue(RangeGradientBrushProperty);
            }

            if(e.Property == HighValueProperty || e.Property == LowValueProperty || e.Property == MinimumProperty || e.Property == MaximumProperty || e.Property == OrientationProperty || e.Property == IsKeyboardFocusWithinHighLegendItemProperty || e.Property == IsKeyboardFocusWithinLowLegendItemProperty)
            {
                CoerceValue(SnapPaddingProperty);
            }

            // Fires on both entering and leaving, so with the flag set even a leave sets
            // IsFullScale to true; only OnDelayedLeaveTimerExpired turns it off.
            if(e.Property == IsMouseOverProperty)
            {
                if(SnapToFullRangeOnMouseOver)
                {
                    IsFullScale = true;
                }
            }
            // Re-running the coercion applies the forced true when the range is hidden, or
            // restores the base value when it is shown again.
            if(e.Property == IsRangeVisibleProperty)
            {
                CoerceValue(IsFullScaleProperty);
            }
            

            base.OnPropertyChanged(e);
        }
        #endregion

        #region Implementation of OnMouseLeaveOverride

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // A leave always clears the flag, because the OnMouseMove bounds test stops running
            // once the mouse leaves the control.
            IsMouseOverLegendBar = false;
        }

        #endregion

        #region OnMouseMoveOverride
        /// <summary>
        /// Method is used to determine when the mouse is over the MelmedexLegendBar (not its border) for mouse over purposes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The position is taken relative to the legend, so the test is true only inside
            // 0..ActualWidth by 0..ActualHeight; a pointer over an item sticking out past the bar
            // gives false.
            var pointPosition = e.GetPosition(this);
            IsMouseOverLegendBar = pointPosition.X >= 0 && pointPosition.X <= ActualWidth &&
                pointPosition.Y >= 0 && pointPosition.Y <= ActualHeight;
        }
        #endregion

        #region Implementation of OnDelayedLeaveTimerExpired

        /// <summary>
        /// The only place where IsFullScale is set back to false after mouse-over snapping.
        /// </summary>
        private void OnDelayedLeaveTimerExpired(object sender, RoutedEventArgs e)
        {
            IsFullScale = false;
        }

        #endregion

        #region Implementation of UpdateDisplaySize

        /// <summary>
        /// Vertical: the width is the widest item text (at least Margin.Left), plus ActualWidth and
        /// Margin.Right, plus any part of the slider wider than Margin.Left. The height is
        /// ActualHeight plus, at each end, the larger of half the text height and that margin.
        /// Horizontal does the same with widths, using the Min and Max label halves. It reads
        /// PartMax, PartMin and PartBounds directly, so the template parts need to be in place.
        /// </summary>
        private void UpdateDisplaySize()
        {
            double width = 0;
            double height = 0;
            // Order matters for the vertical loop below, which stops at the first entry with no
            // text element, so items after it are not measured.
            var items = new List<MelmedexLegendItem> { PartMax, PartMin, PartRange1, PartRange2, PartValue };
            if (Orientation == Orientation.Vertical)
            {
                foreach (MelmedexLegendItem item in items)
                {
                    if (item?.PartText == null)
                    {
                        // break rather than continue: one missing item or text element ends the
                        // search for the widest label.
                        break;
                    }
                    var itemWidth = item.PartText.ActualWidth;
                    if (itemWidth > width)
                    {
                        width = itemWidth;
                    }
                }
                if (width < Margin.Left)
                {
                    width = Margin.Left;
                }
                
                // Example: widest text 40, Margin.Left 10, ActualWidth 30, Margin.Right 5 gives 40
                // + 30 + 5 = 75 before the slider check.
                width += (ActualWidth + Margin.Right);
                if (PartBounds != null)
                {
                    if (PartBounds.PartSlider.ActualWidth > Margin.Left)
                    {
                        // Only the part of the slider wider than the left margin is added; a
                        // slider of 25 with Margin.Left 10 adds 15.
                        width += PartBounds.PartSlider.ActualWidth - Margin.Left;
                    }
                }
                var itemHeight = PartMax.PartText.ActualHeight;
                // Example: ActualHeight 200, text height 14, Margin.Top 4, Margin.Bottom 10 gives
                // 200 + max(7,4) + max(7,10) = 217, because the labels are centered on the ends.
                double firstHeight = Math.Max(itemHeight/2,Margin.Top);
                double secondHeight = Math.Max(itemHeight/2, Margin.Bottom);
                height = ActualHeight + firstHeight + secondHeight;
            }
            else
            {
                // Despite the names, these hold the text widths of the Min and Max labels, which
                // overhang the left and right ends by half their width.
                var firstHeight = PartMin.PartText.ActualWidth;
                var secondHeight = PartMax.PartText.ActualWidth;
                var firstWidth = Math.Max(firstHeight / 2, Margin.Left);
                var secondWidth = Math.Max(secondHeight / 2, Margin.Right);

                width = ActualWidth + firstWidth + secondWidth;

                var firstItemHeight = Math.Max(PartMin.PartText.ActualHeight, Margin.Top);
                // Below the bar it reserves the larger of the slider height and the bottom margin;
                // above it, the larger of the Min text height and the top margin.
                var secondItemHeight = Math.Max(PartBounds.PartSlider.ActualHeight, Margin.Bottom);
                height = ActualHeight + firstItemHeight + secondItemHeight;
            }
            DisplayWidth = width;
            DisplayHeight = height;
        }

        #endregion

        #region Implementation of UpdateMarkItems

        /// <summary>
        /// Reuses existing items instead of rebuilding them. The count is matched first, removing
        /// surplus items from the front or appending new ones. The values are then assigned in
        /// enumeration order. Example: 5 items and marks {10,20,30} remove two items, then the
        /// remaining three get 10, 20 and 30. Marks is enumerated twice, once to count and once to
        /// assign.
        /// </summary>
        private void UpdateMarkItems()
        {
            IEnumerable<double> marks = Marks ?? Enumerable.Empty<double>();
            int difference = MarkItems.Count - marks.Count();
            if (difference > 0)
            {
                for(int index = 0; index < difference; index++)
                {
                    MarkItems.RemoveAt(0);
                }
            }
            else if (difference < 0)
            {
                for(int index = 0; index < -difference; index++)
                {
                    // Mark items only display a value: they show no line, cannot be edited and
                    // cannot be dragged.
                    MarkItems.Add(new MelmedexLegendItem { IsLineVisible = false, IsReadOnly = true, IsDraggable = false });
                }
            }

            int i = 0;
            foreach(double mark in marks)
            {
                MarkItems[i].Value = mark;
                i++;
            }
        }

        #endregion

        #region Implementation of DragCompleted

        /// <summary>
        /// Clearing IsDragging also clears IsSliding through the change callback.
        /// </summary>
        private void DragCompleted(object sender, RoutedEventArgs e)
        {
            IsDragging = false;
        }
        #endregion

        #region Implementation of DragStarted
        /// <summary>
        /// Setting IsDragging to true also sets IsSliding to true and flows down to descendants,
        /// because the property is inherited.
        /// </summary>
        private void DragStarted(object sender, RoutedEventArgs e)
        {
            IsDragging = true;
        }

        #endregion
    }
}
