/*
 * Range control that keeps a low and a high value inside a minimum and maximum, with the low value
 * never above the high value. Coercion callbacks clamp each value, and when resetting is allowed a
 * value beyond a bound can move that bound instead, with the first bound value kept in
 * OriginalMinimum or OriginalMaximum. Change callbacks re-coerce the opposite value or both
 * values, and they switch the reset flags off while doing so. Coercion is skipped until the
 * control has loaded; the Loaded handler then clamps both values once.
 */
namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Provides a base class for controls that select a low and a high value between a minimum and a maximum.
    /// </summary>
    public class MelmedexValueRangeBase : Control
    {
        /// <summary>
        /// Raised directly on this control by HighValuePropertyChanged after every HighValue
        /// change, after LowValue has been re-coerced.
        /// </summary>
        public static readonly RoutedEvent HighValueChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(HighValueChanged), RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MelmedexValueRangeBase));

        /// <summary>
        /// Raised by LowValuePropertyChanged after every LowValue change, after HighValue has been
        /// re-coerced.
        /// </summary>
        public static readonly RoutedEvent LowValueChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(LowValueChanged), RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(MelmedexValueRangeBase));

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.RegisterAttached(
                nameof(Minimum),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(
                    0.0,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(MinimumPropertyChanged)));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.RegisterAttached(
                nameof(Maximum),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(
                    100.0,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(MaximumPropertyChanged)));

        /// <summary>
        /// Holds the minimum that was in effect before a low value first pushed it down, so it
        /// stays fixed while further resets move Minimum.
        /// </summary>
        private static readonly DependencyPropertyKey OriginalMinimumPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(OriginalMinimum),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata());

        public static readonly DependencyProperty OriginalMinimumProperty = OriginalMinimumPropertyKey.DependencyProperty;

        /// <summary>
        /// The default of 100 matches the default Maximum, so the original and current bounds agree
        /// before any change.
        /// </summary>
        private static readonly DependencyPropertyKey OriginalMaximumPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(OriginalMaximum),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(100.0));

        public static readonly DependencyProperty OriginalMaximumProperty = OriginalMaximumPropertyKey.DependencyProperty;

        /// <summary>
        /// True while OriginalMinimum equals the current Minimum; CoerceLowValue records the
        /// original only when this is true and then clears it.
        /// </summary>
        private static readonly DependencyPropertyKey IsOriginalMinimumPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsOriginalMinimum),
                typeof(bool),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty IsOriginalMinimumProperty = IsOriginalMinimumPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey IsOriginalMaximumPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsOriginalMaximum),
                typeof(bool),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty IsOriginalMaximumProperty = IsOriginalMaximumPropertyKey.DependencyProperty;

        /// <summary>
        /// The default range is 0 to 100 with LowValue 40 and HighValue 60, which already satisfies
        /// the ordering rule.
        /// </summary>
        public static readonly DependencyProperty HighValueProperty =
            DependencyProperty.RegisterAttached(
                nameof(HighValue),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(
                    60.0,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(HighValuePropertyChanged),
                    new CoerceValueCallback(CoerceHighValue)));

        public static readonly DependencyProperty LowValueProperty =
            DependencyProperty.RegisterAttached(
                nameof(LowValue),
                typeof(double),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(
                    40.0,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(LowValuePropertyChanged),
                    new CoerceValueCallback(CoerceLowValue)));

        /// <summary>
        /// Public switch for letting HighValue raise Maximum; its callback copies it into
        /// AllowMaximumReset, the flag that CoerceHighValue actually reads.
        /// </summary>
        public static readonly DependencyProperty AllowHighToResetMaximumProperty =
            DependencyProperty.Register(
                nameof(AllowHighToResetMaximum),
                typeof(bool),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(AllowHighToResetMaximumChanged)));

        public static readonly DependencyProperty AllowLowToResetMinimumProperty =
            DependencyProperty.Register(
                nameof(AllowLowToResetMinimum),
                typeof(bool),
                typeof(MelmedexValueRangeBase),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(AllowLowToResetMinimumChanged)));

        static MelmedexValueRangeBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexValueRangeBase), new FrameworkPropertyMetadata(typeof(MelmedexValueRangeBase)));
        }

        /// <summary>
        /// Until Loaded, both coerce callbacks return values unchanged, so values set in any order
        /// before loading are kept; here LowValue is clamped first, then HighValue.
        /// </summary>
        public MelmedexValueRangeBase()
        {
            this.Loaded += (s, e) =>
            {
                IsLoaded = true;
                this.CoerceValue(LowValueProperty);
                this.CoerceValue(HighValueProperty);
            };
        }

        public event RoutedEventHandler HighValueChanged
        {
            add => AddHandler(HighValueChangedEvent, value);
            remove => RemoveHandler(HighValueChangedEvent, value);
        }

        public event RoutedEventHandler LowValueChanged
        {
            add => AddHandler(LowValueChangedEvent, value);
            remove => RemoveHandler(LowValueChangedEvent, value);
        }

        /// <summary>
        /// Set only while CoerceHighValue assigns Maximum, so MaximumPropertyChanged can tell that
        /// change apart from an outside one.
        /// </summary>
        private bool IsCoerceHighValueInProgress { get; set; }

        private bool IsCoerceLowValueInProgress { get; set; }

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double OriginalMinimum
        {
            get => (double)GetValue(OriginalMinimumProperty);
            private set => SetValue(OriginalMinimumPropertyKey, value);
        }

        public double OriginalMaximum
        {
            get => (double)GetValue(OriginalMaximumProperty);
            private set => SetValue(OriginalMaximumPropertyKey, value);
        }

        public bool IsOriginalMinimum
        {
            get => (bool)GetValue(IsOriginalMinimumProperty);
            private set => SetValue(IsOriginalMinimumPropertyKey, value);
        }

        public bool IsOriginalMaximum
        {
            get => (bool)GetValue(IsOriginalMaximumProperty);
            private set => SetValue(IsOriginalMaximumPropertyKey, value);
        }

        public double HighValue
        {
            get => (double)GetValue(HighValueProperty);
            set => SetValue(HighValueProperty, value);
        }

        public double LowValue
        {
            get => (double)GetValue(LowValueProperty);
            set => SetValue(LowValueProperty, value);
        }

        public bool AllowHighToResetMaximum
        {
            get => (bool)GetValue(AllowHighToResetMaximumProperty);
            set => SetValue(AllowHighToResetMaximumProperty, value);
        }

        public bool AllowLowToResetMinimum
        {
            get => (bool)GetValue(AllowLowToResetMinimumProperty);
            set => SetValue(AllowLowToResetMinimumProperty, value);
        }

        /// <summary>
        /// Working copy of AllowHighToResetMaximum that change callbacks turn off temporarily so
        /// re-coercion cannot move Maximum.
        /// </summary>
        protected bool AllowMaximumReset { get; set; }

        protected bool AllowMinimumReset { get; set; }

        /// <summary>
        /// Gates both coerce callbacks and is set by the Loaded handler.
        /// </summary>
        public bool IsLoaded { get; set; }

        /// <summary>
        /// Clamps to Maximum, then Minimum, then LowValue, so LowValue has the last word. For
        /// example, with range 0 to 100 and LowValue 40, a request of 120 yields 100 and a request
        /// of 30 yields 40.
        /// </summary>
        private static object CoerceHighValue(DependencyObject d, object v)
        {
            if (d is not MelmedexValueRangeBase range || !range.IsLoaded)
            {
                return v;
            }

            double value = Convert.ToDouble(v);
            double requested = value;

            // With reset allowed, a request of 120 against Maximum 100 records OriginalMaximum 100
            // the first time, then raises Maximum to 120, so the clamp below returns 120.
            if (value > range.Maximum && range.AllowMaximumReset)
            {
                if (range.IsOriginalMaximum)
                {
                    range.OriginalMaximum = range.Maximum;
                    range.IsOriginalMaximum = false;
                }

                // The flag stops MaximumPropertyChanged from overwriting OriginalMaximum with the
                // raised value.
                range.IsCoerceHighValueInProgress = true;
                range.Maximum = value;
                range.IsCoerceHighValueInProgress = false;
            }

            value = Math.Min(value, range.Maximum);
            value = Math.Max(value, range.Minimum);
            value = Math.Max(value, range.LowValue);

            // When the result differs from the request, it is also stored as the current value of
            // HighValue.
            if (value != requested)
            {
                range.SetCurrentValue(HighValueProperty, value);
            }

            return value;
        }

        /// <summary>
        /// Mirror of CoerceHighValue: it clamps to Minimum, then Maximum, then HighValue. For
        /// example, with range 0 to 100 and HighValue 60, a request of 70 yields 60, and with reset
        /// allowed a request of minus 10 lowers Minimum to minus 10.
        /// </summary>
        private static object CoerceLowValue(DependencyObject d, object v)
        {
            if (d is not MelmedexValueRangeBase range || !range.IsLoaded)
            {
                return v;
            }

            double value = Convert.ToDouble(v);
            double requested = value;

            if (value < range.Minimum && range.AllowMinimumReset)
            {
                if (range.IsOriginalMinimum)
                {
                    range.OriginalMinimum = range.Minimum;
                    range.IsOriginalMinimum = false;
                }

                // Keeps MinimumPropertyChanged from treating the lowered Minimum as a new
                // original.
                range.IsCoerceLowValueInProgress = true;
                range.Minimum = value;
                range.IsCoerceLowValueInProgress = false;
            }

            value = Math.Max(value, range.Minimum);
            value = Math.Min(value, range.Maximum);
            value = Math.Min(value, range.HighValue);

            if (value != requested)
            {
                range.SetCurrentValue(LowValueProperty, value);
            }

            return value;
        }

        /// <summary>
        /// Re-coerces HighValue against the new low value with maximum reset switched off, then
        /// restores the previous flag, so moving the low value cannot push Maximum.
        /// </summary>
        private static void LowValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            bool temp = range.AllowMaximumReset;
            range.AllowMaximumReset = false;
            d.CoerceValue(HighValueProperty);
            range.AllowMaximumReset = temp;
            range.RaiseEvent(new RoutedEventArgs(LowValueChangedEvent));
        }

        /// <summary>
        /// Re-coerces LowValue with minimum reset switched off, so moving the high value cannot
        /// pull Minimum down.
        /// </summary>
        private static void HighValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            bool temp = range.AllowMinimumReset;
            range.AllowMinimumReset = false;
            d.CoerceValue(LowValueProperty);
            range.AllowMinimumReset = temp;
            range.RaiseEvent(new RoutedEventArgs(HighValueChangedEvent));
        }

        /// <summary>
        /// Both values are re-clamped to the new minimum with resets off. For example, raising
        /// Minimum to 70 with LowValue 40 and HighValue 60 lifts HighValue to 70 first, and
        /// LowValue then reaches 70.
        /// </summary>
        private static void MinimumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            range.AllowMinimumReset = false;
            range.AllowMaximumReset = false;
            d.CoerceValue(HighValueProperty);
            d.CoerceValue(LowValueProperty);
            // The reset flags are restored from the public properties rather than from their
            // values before this call.
            range.AllowMaximumReset = range.AllowHighToResetMaximum;
            range.AllowMinimumReset = range.AllowLowToResetMinimum;

            // A Minimum lowered by CoerceLowValue keeps its recorded original; any other change
            // makes the new Minimum the original again.
            if (range.IsCoerceLowValueInProgress)
            {
                return;
            }

            range.OriginalMinimum = range.Minimum;
            range.IsOriginalMinimum = true;
        }

        /// <summary>
        /// Same steps as MinimumPropertyChanged, but LowValue is clamped before HighValue; a
        /// Maximum raised by CoerceHighValue keeps OriginalMaximum, and any other change resets it.
        /// </summary>
        private static void MaximumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            range.AllowMinimumReset = false;
            range.AllowMaximumReset = false;
            d.CoerceValue(LowValueProperty);
            d.CoerceValue(HighValueProperty);
            range.AllowMaximumReset = range.AllowHighToResetMaximum;
            range.AllowMinimumReset = range.AllowLowToResetMinimum;

            if (range.IsCoerceHighValueInProgress)
            {
                return;
            }

            range.OriginalMaximum = range.Maximum;
            range.IsOriginalMaximum = true;
        }

        private static void AllowHighToResetMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            range.AllowMaximumReset = range.AllowHighToResetMaximum;
        }

        private static void AllowLowToResetMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not MelmedexValueRangeBase range)
            {
                return;
            }

            range.AllowMinimumReset = range.AllowLowToResetMinimum;
        }

        /// <summary>
        /// Attached-property accessors for the range values; they read and write the values on any
        /// dependency object and do not run the instance logic unless that object is this control.
        /// </summary>
        public static double GetMinimum(DependencyObject obj)
        {
            return (double)obj.GetValue(MinimumProperty);
        }

        public static void SetMinimum(DependencyObject obj, double value)
        {
            obj.SetValue(MinimumProperty, value);
        }

        public static double GetMaximum(DependencyObject obj)
        {
            return (double)obj.GetValue(MaximumProperty);
        }

        public static void SetMaximum(DependencyObject obj, double value)
        {
            obj.SetValue(MaximumProperty, value);
        }

        public static double GetHighValue(DependencyObject obj)
        {
            return (double)obj.GetValue(HighValueProperty);
        }

        public static void SetHighValue(DependencyObject obj, double value)
        {
            obj.SetValue(HighValueProperty, value);
        }

        public static double GetLowValue(DependencyObject obj)
        {
            return (double)obj.GetValue(LowValueProperty);
        }

        public static void SetLowValue(DependencyObject obj, double value)
        {
            obj.SetValue(LowValueProperty, value);
        }
    }
}
