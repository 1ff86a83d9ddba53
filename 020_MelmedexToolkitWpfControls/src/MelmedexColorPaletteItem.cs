using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A control that represents a single color palette item.
    /// </summary>
    public class MelmedexColorPaletteItem : ListBoxItem
    {
        /// <summary>
        /// The command for selecting a color.
        /// </summary>
        public static readonly RoutedCommand SelectCommand = new RoutedCommand();

        /// <summary>
        /// Identifies the <see cref="BorderOpacity"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderOpacityProperty =
            DependencyProperty.Register(
                "BorderOpacity",
                typeof(double),
                typeof(MelmedexColorPaletteItem),
                new PropertyMetadata(1d));

        /// <summary>
        /// ValueBrush has no changed callback and only ever gets its value from the coerce
        /// callback, which builds a fresh SolidColorBrush from Value each time.
        /// </summary>
        private static readonly DependencyPropertyKey ValueBrushPropertyKey = DependencyProperty
            .RegisterReadOnly(
                "ValueBrush",
                typeof(Brush),
                typeof(MelmedexColorPaletteItem),
                new FrameworkPropertyMetadata(
                    null,
                    null,
                    ValueBrushCoerceValue));

        /// <summary>
        /// Identifies the <see cref="ValueBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueBrushProperty = ValueBrushPropertyKey
            .DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(Color),
            typeof(MelmedexColorPaletteItem),
            new FrameworkPropertyMetadata(
                default(Color),
                ValuePropertyChanged));

        /// <summary>
        /// Points the default style lookup at this type so the theme's template for the palette
        /// item is used instead of the ListBoxItem one.
        /// </summary>
        static MelmedexColorPaletteItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexColorPaletteItem),
                new FrameworkPropertyMetadata(typeof(MelmedexColorPaletteItem)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexColorPaletteItem"/> class.
        /// </summary>
        public MelmedexColorPaletteItem()
        {
            // Each instance binds the shared routed command, so SelectCommand raised from inside
            // the template toggles this item only.
            CommandBindings.Add(new CommandBinding(SelectCommand, SelectCommandExecuted));
        }

        /// <summary>
        /// Gets or sets a value controlling the opacity of the control's border.
        /// </summary>
        public double BorderOpacity
        {
            get => (double)GetValue(BorderOpacityProperty);
            set => SetValue(BorderOpacityProperty, value);
        }

        /// <summary>
        /// Gets or sets the value of the color palette item.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(ColorConverter))]
        public Color Value
        {
            get => (Color)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Gets the color preview brush.
        /// </summary>
        public Brush ValueBrush => (Brush)GetValue(ValueBrushProperty);

        /// <summary>
        /// Recoerces ValueBrush so the preview brush follows every change of Value.
        /// </summary>
        private static void ValuePropertyChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e) => d.CoerceValue(ValueBrushProperty);

        /// <summary>
        /// The incoming value is ignored; the brush is always rebuilt from the current Value, so a
        /// default Color gives a brush of that colour rather than null.
        /// </summary>
        private static object? ValueBrushCoerceValue(
            DependencyObject d,
            object? value) => new SolidColorBrush((Color)d.GetValue(ValueProperty));

        /// <summary>
        /// Toggles rather than sets, so running the command on a selected item deselects it.
        /// </summary>
        private void SelectCommandExecuted(object sender, ExecutedRoutedEventArgs e) =>
            IsSelected = !IsSelected;

        /// <summary>
        /// Identifies the IsMouseOverChanged routed event: raised (bubbling) by an item whenever its IsMouseOver
        /// changes, so that the palette holding the items can start or stop its colour preview.
        /// </summary>
        public static readonly RoutedEvent IsMouseOverChangedEvent = EventManager.RegisterRoutedEvent(
            "IsMouseOverChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(MelmedexColorPaletteItem));

        /// <summary>
        /// Raises <see cref="IsMouseOverChangedEvent"/> after IsMouseOver changes.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsMouseOverProperty)
                RaiseEvent(new RoutedEventArgs(IsMouseOverChangedEvent, this));
        }
    }
}
