using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Extensions;
using TimeSpan = System.TimeSpan;
using Timer = System.Timers.Timer;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// A control that represents an array of colors for selection/choosing.
    /// </summary>
    public class MelmedexColorPalette : ListBox, IDisposable
    {
        #region Fields

        /// <summary>
        /// One converter instance shared by all palettes for the default color names.
        /// </summary>
        private static readonly ColorToRgbStringConverter _rgbConverter = new ColorToRgbStringConverter();

        /// <summary>
        /// Gets a default palette of 72 colors, 12 hues x 6 luminance/saturation variations
        /// </summary>
        public static readonly IEnumerable<Color> DefaultPalette =
            ColorExtensions.GeneratePalette(
                new double[]
                {
                    0, 30, 60, 90, 120, 150, 180, 210,
                    240, 270, 300, 330
                },
                new Tuple<double, double>(0.5, 1),
                new Tuple<double, double>(0.5, 1),
                6, 2, 10);

        /// <summary>
        /// Identifies the Palette dependency property.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register(
                nameof(Palette),
                typeof(System.Collections.ObjectModel.ObservableCollection<Color>),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(
                    new System.Collections.ObjectModel.ObservableCollection<Color>(DefaultPalette),
                    null,
                    PaletteCoerceValue));

        /// <summary>
        /// Read-only dependency property key that can be used in control templates for doing custom color comparison visualizations.
        /// </summary>
        private static readonly DependencyPropertyKey ValueBrushPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ValueBrush),
                typeof(Brush),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(
                    null,
                    null,
                    ValueBrushCoerceValue));

        /// <summary>
        /// Read-only dependency property containing a brush representation of the selected color
        /// </summary>
        public static readonly DependencyProperty ValueBrushProperty = ValueBrushPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                nameof(Value),
                typeof(Color),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(
                    default(Color),
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    ValuePropertyChanged));

        /// <summary>
        /// Identifies the SwatchSize attached property.
        /// </summary>
        public static readonly DependencyProperty SwatchSizeProperty =
            DependencyProperty.RegisterAttached(
            "SwatchSize",
            typeof(double),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(20d, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Inherited like SwatchSize, so a margin set on the palette reaches every swatch item.
        /// Defaults to no margin.
        /// </summary>
        public static readonly DependencyProperty SwatchMarginProperty =
            DependencyProperty.RegisterAttached(
            "SwatchMargin",
            typeof(Thickness),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(new Thickness(0), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the IsPreviewing dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPreviewingProperty =
            DependencyProperty.Register(
                nameof(IsPreviewing),
                typeof(bool),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the PreviewDelay dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewDelayProperty =
            DependencyProperty.Register(
                nameof(PreviewDelay),
                typeof(Duration),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(
                    new Duration(TimeSpan.FromSeconds(1)),
                    OnPreviewDurationChanged,
                    CoercePreviewDuration));

        /// <summary>
        /// Identifies the PreviewValue dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviewValueProperty =
            DependencyProperty.Register(
                nameof(PreviewValue),
                typeof(Color?),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Attached and inherited, so swatch items inside the palette can read the callback from
        /// their ancestor.
        /// </summary>
        public static readonly DependencyProperty ColorNameCallbackProperty =
            DependencyProperty.RegisterAttached(
                nameof(ColorNameCallback),
                typeof(Func<Color, string>),
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(
                    new Func<Color, string>(DefaultColorNameCallback),
                    FrameworkPropertyMetadataOptions.Inherits,
                    null,
                    ColorNameCallbackCoerceValue));

        // Fields for synchronizing Value with SelectedItem, so its safe to have them named Value and SelectedItem without risk
        // of triggering each other's Coerce- and PropertyChangedCallback-methods.
        private bool _isSettingValue;
        /// <summary>
        /// True while OnSelectionChanged writes Value; read by ValuePropertyChanged.
        /// </summary>
        private bool _isSettingSelection;

        /// <summary>
        /// Swatch under the pointer whose preview is pending or showing. It is set on enter and
        /// cleared only by a leave from that same swatch.
        /// </summary>
        private MelmedexColorPaletteItem _preliminaryPreviewPaletteItem;

        private bool _isDisposed;

        #endregion Fields

        #region Constructors

        static MelmedexColorPalette()
        {
            // Makes the theme style keyed to this type apply instead of the plain ListBox style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexColorPalette),
                new FrameworkPropertyMetadata(typeof(MelmedexColorPalette)));
        }

        /// <summary>
        /// Replaced in OnLoaded. This instance only exists until the first load.
        /// </summary>
        private Timer _timer = new Timer();

        public MelmedexColorPalette()
        {
            // Handlers are attached per instance. MouseOver changes bubble up from the swatch
            // items.
            SetCurrentValue(PaletteProperty, new System.Collections.ObjectModel.ObservableCollection<Color>(DefaultPalette));
            AddHandler(LoadedEvent, new RoutedEventHandler(OnLoaded));
            AddHandler(UnloadedEvent, new RoutedEventHandler(OnUnloaded));
            AddHandler(
                MelmedexColorPaletteItem.IsMouseOverChangedEvent,
                new RoutedEventHandler(OnPaletteItemIsMouseOverChanged));
        }

        /// <summary>
        /// Passes false so the finalizer never touches the timer, which may already have been
        /// finalized.
        /// </summary>
        ~MelmedexColorPalette()
        {
            Dispose(false);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets/sets the method used to determine the name of a color for default tooltip content.
        /// </summary>
        /// <seealso cref="GetColorNameCallback"/>
        /// <seealso cref="SetColorNameCallback"/>
        public Func<Color, string> ColorNameCallback
        {
            get => (Func<Color, string>) GetValue(ColorNameCallbackProperty);
            set => SetValue(ColorNameCallbackProperty, value);
        }

        /// <summary>
        /// Gets/sets the SwatchSize attached property for this object and its children.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double SwatchSize
        {
            get => (double)GetValue(SwatchSizeProperty);
            set => SetValue(SwatchSizeProperty, value);
        }

        public Thickness SwatchMargin
        {
            get => (Thickness)GetValue(SwatchMarginProperty);
            set => SetValue(SwatchMarginProperty, value);
        }

        /// <summary>
        /// Gets/sets a palette of colors represented as an observable collection of colors that can be bound to.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Color> Palette
        {
            get => (System.Collections.ObjectModel.ObservableCollection<Color>) GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        /// <summary>
        /// Gets/sets the selected color value.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(ColorConverter))]
        public Color Value
        {
            get => (Color) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Gets a SolidColorBrush obtained from the selected color, available for use in custom visuals.
        /// Can be used for comparing color options.
        /// </summary>
        public Brush ValueBrush => (Brush) GetValue(ValueBrushProperty);

        /// <summary>
        /// Gets/sets whether a preview of some color is in progress. The value is controlled by setting PreviewDelay.
        /// When true, the preview color can be found from the PreviewValue property.
        /// </summary>
        public bool IsPreviewing
        {
            get => (bool) GetValue(IsPreviewingProperty);
            set => SetValue(IsPreviewingProperty, value);
        }

        /// <summary>
        /// Gets/sets the duration a full-color representation of a MelmedexColorPaletteItem's value needs to be remain visible
        /// once the mouse pointer is moved over the item. Changing the value also changes the behavior related to
        /// setting IsPreviewing to false and triggering the preview fade out animation.
        /// </summary>
        public Duration PreviewDelay
        {
            get => (Duration) GetValue(PreviewDelayProperty);
            set => SetValue(PreviewDelayProperty, value);
        }

        /// <summary>
        /// Gets a temporary preview color as an alternative to the incomplete preview transition.
        /// Null if no preview is taking place.
        /// </summary>
        public Color? PreviewValue
        {
            get => (Color?) GetValue(PreviewValueProperty);
            set => SetValue(PreviewValueProperty, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the SwatchSize for a given DependencyObject.
        /// </summary>
        public static double GetSwatchSize(DependencyObject obj)
        {
            return (double)obj.GetValue(SwatchSizeProperty);
        }

        /// <summary>
        /// Sets the SwatchSize for a given DependencyObject.
        /// </summary>
        public static void SetSwatchSize(DependencyObject obj, double value)
        {
            obj.SetValue(SwatchSizeProperty, value);
        }

        public static Thickness GetSwatchMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(SwatchMarginProperty);
        }

        public static void SetSwatchMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(SwatchMarginProperty, value);
        }

        public static Func<Color, string> GetColorNameCallback(DependencyObject obj)
        {
            return (Func<Color, string>) obj.GetValue(ColorNameCallbackProperty);
        }

        public static void SetColorNameCallback(DependencyObject obj, Func<Color, string> value)
        {
            obj.SetValue(ColorNameCallbackProperty, value);
        }

        /// <summary>
        /// Default tooltip name: the color formatted by the shared RGB converter in the current
        /// culture.
        /// </summary>
        private static string DefaultColorNameCallback(Color color)
        {
            return (string)_rgbConverter.Convert(color, null, null, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The timer is stopped so a pending preview does not fire with the old delay.
        /// System.Timers.Timer rejects an Interval of zero or less, so a zero delay keeps the old
        /// interval. Hovering bypasses the timer in that case anyway. Example: 1 s becomes Interval
        /// = 1000.
        /// </summary>
        private static void OnPreviewDurationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var palette = d as MelmedexColorPalette;

            if (palette != null)
            {
                if (e.NewValue is Duration previewDelay)
                {
                    if (palette._timer != null)
                    {
                        palette._timer.Stop();

                        var d1 = previewDelay.TimeSpan.TotalMilliseconds;

                        if (d1 > 0)
                            palette._timer.Interval = d1;
                    }
                }
            }
        }


        /// <summary>
        /// Skipped while OnSelectionChanged is writing Value, so the write-back does not reselect.
        /// Setting _isSettingValue here works the other way: when Value is not in Palette the
        /// selection is cleared, and OnSelectionChanged then leaves Value alone instead of
        /// resetting it to default(Color).
        /// </summary>
        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var palette = d as MelmedexColorPalette;

            if (palette != null && !palette._isSettingSelection)
            {
                try
                {
                    palette._isSettingValue = true;
                    // ValueBrushCoerceValue ignores its input and rebuilds from Value, so the
                    // brush only follows Value through this explicit coercion.
                    palette.CoerceValue(ValueBrushProperty);

                    if (!palette.Palette.Contains(palette.Value))
                        palette.SelectedItem = null;
                    else if (!Equals(palette.SelectedItem, palette.Value))
                        palette.SelectedItem = palette.Value;
                }
                finally
                {
                    palette._isSettingValue = false;
                }
            }
        }

        /// <summary>
        /// A null Palette is replaced by a new collection of the default colors, so Palette is
        /// never null when read.
        /// </summary>
        private static object PaletteCoerceValue(DependencyObject d, object value)
        {
            // As in the constructor, this creates a separate collection rather than the metadata
            // default, which is a single collection shared by every palette.
            return value ?? new System.Collections.ObjectModel.ObservableCollection<Color>(DefaultPalette);
        }

        /// <summary>
        /// Builds a new SolidColorBrush from Value on every coercion.
        /// </summary>
        private static object ValueBrushCoerceValue(DependencyObject d, object value)
        {
            return new SolidColorBrush((Color) d.GetValue(ValueProperty));
        }

        /// <summary>
        /// A null callback falls back to the RGB-string callback, so tooltip code never receives a
        /// null delegate.
        /// </summary>
        private static object ColorNameCallbackCoerceValue(DependencyObject d, object value)
        {
            return value ?? new Func<Color, string>(DefaultColorNameCallback);
        }

        /// <summary>
        /// Duration.Forever has no TimeSpan, and reading it would throw where TotalMilliseconds is
        /// used. It becomes one day instead, e.g. 86,400,000 ms as the timer interval.
        /// </summary>
        private static object CoercePreviewDuration(DependencyObject d, object basevalue)
        {
            if (basevalue is Duration v && v == Duration.Forever)
                return new Duration(TimeSpan.FromDays(1));

            // Duration.Automatic has no TimeSpan either; it falls back to the metadata default.
            if (basevalue is Duration a && a == Duration.Automatic)
                return PreviewDelayProperty.DefaultMetadata.DefaultValue;

            return basevalue;
        }

        /// <summary>
        /// A fresh timer is created on every Loaded because OnUnloaded closes the previous one, and
        /// a closed timer cannot be started again.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _timer = new Timer();

            var d = PreviewDelay.TimeSpan.TotalMilliseconds;

            // With a zero delay the timer keeps its own default interval, since the mouse-over
            // handler previews immediately without it.
            if (!d.IsEqualTo(0))
                _timer.Interval = d;

            _timer.Elapsed += OnStartPreviewingTimer;
        }

        /// <summary>
        /// Close releases the timer. OnLoaded replaces it if the control is loaded again.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _timer.Stop();
            _timer.Close();
        }

        /// <summary>
        /// Every enter or leave first cancels any preview that is showing. Entering records the
        /// item and either previews at once (zero delay) or starts the timer. A leave only cancels
        /// the pending preview if it comes from the recorded item, so a late leave from the
        /// previous swatch cannot cancel the newly hovered one.
        /// </summary>
        private void OnPaletteItemIsMouseOverChanged(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is MelmedexColorPaletteItem paletteItem)
            {
                IsPreviewing = false;
                PreviewValue = null;

                if (paletteItem.IsMouseOver)
                {
                    _preliminaryPreviewPaletteItem = paletteItem;

                    if (PreviewDelay.TimeSpan.TotalMilliseconds.IsEqualTo(0))
                        StartPreviewing();
                    else
                        _timer.Start();
                }
                else if (paletteItem == _preliminaryPreviewPaletteItem)
                {
                    _timer.Stop();
                    _preliminaryPreviewPaletteItem = null;
                }
            }
        }

        /// <summary>
        /// Elapsed is raised on a thread-pool thread, and dependency properties may only be set on
        /// the UI thread, hence Dispatcher.Invoke. The timer is stopped after the first tick, so
        /// one hover gives one preview instead of repeated ticks.
        /// </summary>
        private void OnStartPreviewingTimer(object sender, ElapsedEventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (_preliminaryPreviewPaletteItem != null)
                    StartPreviewing();
                _timer.Stop();
            }));
        }

        /// <summary>
        /// Every generated container is a MelmedexColorPaletteItem, which the mouse-over handler
        /// relies on.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexColorPaletteItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexColorPaletteItem;
        }

        /// <summary>
        /// A selection that is not a Color, such as none, sets Value to default(Color). base is
        /// always called so SelectionChanged is still raised while syncing.
        /// </summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (!_isSettingValue)
            {
                try
                {
                    _isSettingSelection = true;

                    if (SelectedItem is Color color)
                    {
                        if (color != Value)
                            Value = color;
                    }
                    else
                        Value = default;
                }
                finally
                {
                    _isSettingSelection = false;
                }
            }

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Starts/restarts a preview for the value of a preliminary preview color selection.
        /// </summary>
        private void StartPreviewing()
        {
            // Requires _preliminaryPreviewPaletteItem to be set, which the mouse-over handler does
            // before the timer starts or this is called directly.
            PreviewValue = _preliminaryPreviewPaletteItem.Value;
            IsPreviewing = true;
        }

        /// <summary>
        /// Runs its body at most once. The timer is only disposed on an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing && _timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                _isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Nothing is left for the finalizer once Dispose has run.
            GC.SuppressFinalize(this);
        }
        #endregion Methods
    }
}
