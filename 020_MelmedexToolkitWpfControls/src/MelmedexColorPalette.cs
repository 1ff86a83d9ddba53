/*
 * Provides a WPF ListBox-derived control that offers a set of colors, holds one chosen Color in
 * Value and exposes that color as a brush. Palette defaults to the built-in DefaultPalette, and a
 * null Palette is coerced back to it. Changing Value triggers coercion of the read-only
 * ValueBrush, which is the only way ValueBrush gets a value here. SwatchSize and ColorNameCallback
 * are inheritable attached properties, so a value set on the control or an ancestor is visible to
 * elements further down the tree, including the item containers. Item containers are
 * MelmedexColorPaletteItem instances, unless an item already is one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a class for displaying and selecting colors.
    /// </summary>
    public class MelmedexColorPalette : ListBox
    {
        /// <summary>
        /// Must stay declared above DefaultPalette: static field initializers run in textual order,
        /// so if this line moved below it, _converter would still be null while the palette array
        /// is built, and the type initializer would fail with a NullReferenceException. One shared
        /// converter is reused for every entry.
        /// </summary>
        private static readonly ColorConverter _converter = new ColorConverter();

        /// <summary>
        /// Represents the list of colors to display.
        /// </summary>
        public static readonly IEnumerable<Color> DefaultPalette = new[]
        {
             (Color)_converter.ConvertFromInvariantString("#FFFFFF"),
             (Color)_converter.ConvertFromInvariantString("#000000"),
             (Color)_converter.ConvertFromInvariantString("#FF0000"),
             (Color)_converter.ConvertFromInvariantString("#00FF00"),
             (Color)_converter.ConvertFromInvariantString("#0000FF"),
             (Color)_converter.ConvertFromInvariantString("#ffff00"),
             (Color)_converter.ConvertFromInvariantString("#ff00ff"),
             (Color)_converter.ConvertFromInvariantString("#00ffff"),
             (Color)_converter.ConvertFromInvariantString("#006837"),
             (Color)_converter.ConvertFromInvariantString("#0071bc"),
             (Color)_converter.ConvertFromInvariantString("#009245"),
             (Color)_converter.ConvertFromInvariantString("#00a99d"),
             (Color)_converter.ConvertFromInvariantString("#662d91"),
             (Color)_converter.ConvertFromInvariantString("#736357"),
             (Color)_converter.ConvertFromInvariantString("#754c24"),
             (Color)_converter.ConvertFromInvariantString("#8cc63f"),
             (Color)_converter.ConvertFromInvariantString("#8c6239"),
             (Color)_converter.ConvertFromInvariantString("#93278f"),
             (Color)_converter.ConvertFromInvariantString("#998675"),
             (Color)_converter.ConvertFromInvariantString("#9e005d"),
             (Color)_converter.ConvertFromInvariantString("#a67c52"),
             (Color)_converter.ConvertFromInvariantString("#c1272d"),
             (Color)_converter.ConvertFromInvariantString("#c69c6d"),
             (Color)_converter.ConvertFromInvariantString("#c7b299"),
             (Color)_converter.ConvertFromInvariantString("#d4145a"),
             (Color)_converter.ConvertFromInvariantString("#d9e021"),
             (Color)_converter.ConvertFromInvariantString("#ed1c24"),
             (Color)_converter.ConvertFromInvariantString("#ed1e79"),
             (Color)_converter.ConvertFromInvariantString("#f15a24"),
             (Color)_converter.ConvertFromInvariantString("#f7931e"),
             (Color)_converter.ConvertFromInvariantString("#fbb03b"),
             (Color)_converter.ConvertFromInvariantString("#fcee21"),
             (Color)_converter.ConvertFromInvariantString("#1b1464"),
             (Color)_converter.ConvertFromInvariantString("#22b573"),
             (Color)_converter.ConvertFromInvariantString("#29abe2"),
             (Color)_converter.ConvertFromInvariantString("#2e3192"),
             (Color)_converter.ConvertFromInvariantString("#39b54a"),
             (Color)_converter.ConvertFromInvariantString("#42210b"),
             (Color)_converter.ConvertFromInvariantString("#534741"),
             (Color)_converter.ConvertFromInvariantString("#603813"),
             (Color)_converter.ConvertFromInvariantString("#f44336"),
             (Color)_converter.ConvertFromInvariantString("#ffebee"),
             (Color)_converter.ConvertFromInvariantString("#ffcdd2"),
             (Color)_converter.ConvertFromInvariantString("#ef9a9a"),
             (Color)_converter.ConvertFromInvariantString("#e57373"),
             (Color)_converter.ConvertFromInvariantString("#ef5350"),
             (Color)_converter.ConvertFromInvariantString("#e53935"),
             (Color)_converter.ConvertFromInvariantString("#d32f2f"),
             (Color)_converter.ConvertFromInvariantString("#c62828"),
             (Color)_converter.ConvertFromInvariantString("#b71c1c"),
             (Color)_converter.ConvertFromInvariantString("#ff8a80"),
             (Color)_converter.ConvertFromInvariantString("#ff5252"),
             (Color)_converter.ConvertFromInvariantString("#ff1744"),
             (Color)_converter.ConvertFromInvariantString("#d50000"),
             (Color)_converter.ConvertFromInvariantString("#4caf50"),
             (Color)_converter.ConvertFromInvariantString("#e8f5e9"),
             (Color)_converter.ConvertFromInvariantString("#c8e6c9"),
             (Color)_converter.ConvertFromInvariantString("#a5d6a7"),
             (Color)_converter.ConvertFromInvariantString("#81c784"),
             (Color)_converter.ConvertFromInvariantString("#66bb6a"),
             (Color)_converter.ConvertFromInvariantString("#43a047"),
             (Color)_converter.ConvertFromInvariantString("#388e3c"),
             (Color)_converter.ConvertFromInvariantString("#2e7d32"),
             (Color)_converter.ConvertFromInvariantString("#1b5e20"),
             (Color)_converter.ConvertFromInvariantString("#b9f6ca"),
             (Color)_converter.ConvertFromInvariantString("#69f0ae"),
             (Color)_converter.ConvertFromInvariantString("#00e676"),
             (Color)_converter.ConvertFromInvariantString("#00c853"),
             (Color)_converter.ConvertFromInvariantString("#cddc39"),
             (Color)_converter.ConvertFromInvariantString("#f9fbe7"),
             (Color)_converter.ConvertFromInvariantString("#f0f4c3"),
             (Color)_converter.ConvertFromInvariantString("#e6ee9c"),
             (Color)_converter.ConvertFromInvariantString("#dce775"),
             (Color)_converter.ConvertFromInvariantString("#d4e157"),
             (Color)_converter.ConvertFromInvariantString("#c0ca33"),
             (Color)_converter.ConvertFromInvariantString("#afb42b"),
             (Color)_converter.ConvertFromInvariantString("#9e9d24"),
             (Color)_converter.ConvertFromInvariantString("#827717"),
             (Color)_converter.ConvertFromInvariantString("#f4ff81"),
             (Color)_converter.ConvertFromInvariantString("#eeff41"),
             (Color)_converter.ConvertFromInvariantString("#c6ff00"),
             (Color)_converter.ConvertFromInvariantString("#aeea00"),
             (Color)_converter.ConvertFromInvariantString("#8bc34a"),
             (Color)_converter.ConvertFromInvariantString("#f1f8e9"),
             (Color)_converter.ConvertFromInvariantString("#dcedc8"),
             (Color)_converter.ConvertFromInvariantString("#c5e1a5"),
             (Color)_converter.ConvertFromInvariantString("#aed581"),
             (Color)_converter.ConvertFromInvariantString("#9ccc65"),
             (Color)_converter.ConvertFromInvariantString("#7cb342"),
             (Color)_converter.ConvertFromInvariantString("#689f38"),
             (Color)_converter.ConvertFromInvariantString("#558b2f"),
             (Color)_converter.ConvertFromInvariantString("#33691e"),
             (Color)_converter.ConvertFromInvariantString("#ccff90"),
             (Color)_converter.ConvertFromInvariantString("#b2ff59"),
             (Color)_converter.ConvertFromInvariantString("#76ff03"),
             (Color)_converter.ConvertFromInvariantString("#64dd17"),
             (Color)_converter.ConvertFromInvariantString("#ffeb3b"),
             (Color)_converter.ConvertFromInvariantString("#fffde7"),
             (Color)_converter.ConvertFromInvariantString("#fff9c4"),
             (Color)_converter.ConvertFromInvariantString("#fff59d"),
             (Color)_converter.ConvertFromInvariantString("#fff176"),
             (Color)_converter.ConvertFromInvariantString("#ffee58"),
             (Color)_converter.ConvertFromInvariantString("#fdd835"),
             (Color)_converter.ConvertFromInvariantString("#fbc02d"),
             (Color)_converter.ConvertFromInvariantString("#f9a825"),
             (Color)_converter.ConvertFromInvariantString("#f57f17"),
             (Color)_converter.ConvertFromInvariantString("#ffff8d"),
             (Color)_converter.ConvertFromInvariantString("#ffff00"),
             (Color)_converter.ConvertFromInvariantString("#ffea00"),
             (Color)_converter.ConvertFromInvariantString("#ffd600"),
             (Color)_converter.ConvertFromInvariantString("#ff9800"),
             (Color)_converter.ConvertFromInvariantString("#fff3e0"),
             (Color)_converter.ConvertFromInvariantString("#ffe0b2"),
             (Color)_converter.ConvertFromInvariantString("#ffcc80"),
             (Color)_converter.ConvertFromInvariantString("#ffb74d"),
             (Color)_converter.ConvertFromInvariantString("#ffa726"),
             (Color)_converter.ConvertFromInvariantString("#fb8c00"),
             (Color)_converter.ConvertFromInvariantString("#f57c00"),
             (Color)_converter.ConvertFromInvariantString("#ef6c00"),
             (Color)_converter.ConvertFromInvariantString("#e65100"),
             (Color)_converter.ConvertFromInvariantString("#ffd180"),
             (Color)_converter.ConvertFromInvariantString("#ffab40"),
             (Color)_converter.ConvertFromInvariantString("#ff9100"),
             (Color)_converter.ConvertFromInvariantString("#ff6d00"),
             (Color)_converter.ConvertFromInvariantString("#ffc107"),
             (Color)_converter.ConvertFromInvariantString("#fff8e1"),
             (Color)_converter.ConvertFromInvariantString("#ffecb3"),
             (Color)_converter.ConvertFromInvariantString("#ffe082"),
             (Color)_converter.ConvertFromInvariantString("#ffd54f"),
             (Color)_converter.ConvertFromInvariantString("#ffca28"),
             (Color)_converter.ConvertFromInvariantString("#ffb300"),
             (Color)_converter.ConvertFromInvariantString("#ffa000"),
             (Color)_converter.ConvertFromInvariantString("#ff8f00"),
             (Color)_converter.ConvertFromInvariantString("#ff6f00"),
             (Color)_converter.ConvertFromInvariantString("#ffe57f"),
             (Color)_converter.ConvertFromInvariantString("#ffd740"),
             (Color)_converter.ConvertFromInvariantString("#ffc400"),
             (Color)_converter.ConvertFromInvariantString("#ffab00"),
             (Color)_converter.ConvertFromInvariantString("#ff5722"),
             (Color)_converter.ConvertFromInvariantString("#fbe9e7"),
             (Color)_converter.ConvertFromInvariantString("#ffccbc"),
             (Color)_converter.ConvertFromInvariantString("#ffab91"),
             (Color)_converter.ConvertFromInvariantString("#ff8a65"),
             (Color)_converter.ConvertFromInvariantString("#ff7043"),
             (Color)_converter.ConvertFromInvariantString("#f4511e"),
             (Color)_converter.ConvertFromInvariantString("#e64a19"),
             (Color)_converter.ConvertFromInvariantString("#d84315"),
             (Color)_converter.ConvertFromInvariantString("#bf360c"),
             (Color)_converter.ConvertFromInvariantString("#ff9e80"),
             (Color)_converter.ConvertFromInvariantString("#ff6e40"),
             (Color)_converter.ConvertFromInvariantString("#ff3d00"),
             (Color)_converter.ConvertFromInvariantString("#dd2c00"),
             (Color)_converter.ConvertFromInvariantString("#9e9e9e"),
             (Color)_converter.ConvertFromInvariantString("#fafafa"),
             (Color)_converter.ConvertFromInvariantString("#f5f5f5"),
             (Color)_converter.ConvertFromInvariantString("#eeeeee"),
             (Color)_converter.ConvertFromInvariantString("#e0e0e0"),
             (Color)_converter.ConvertFromInvariantString("#bdbdbd"),
             (Color)_converter.ConvertFromInvariantString("#757575"),
             (Color)_converter.ConvertFromInvariantString("#616161"),
             (Color)_converter.ConvertFromInvariantString("#424242"),
             (Color)_converter.ConvertFromInvariantString("#212121"),
             (Color)_converter.ConvertFromInvariantString("#795548"),
             (Color)_converter.ConvertFromInvariantString("#efebe9"),
             (Color)_converter.ConvertFromInvariantString("#d7ccc8"),
             (Color)_converter.ConvertFromInvariantString("#bcaaa4"),
             (Color)_converter.ConvertFromInvariantString("#a1887f"),
             (Color)_converter.ConvertFromInvariantString("#8d6e63"),
             (Color)_converter.ConvertFromInvariantString("#6d4c41"),
             (Color)_converter.ConvertFromInvariantString("#5d4037"),
             (Color)_converter.ConvertFromInvariantString("#4e342e"),
             (Color)_converter.ConvertFromInvariantString("#3e2723"),
             (Color)_converter.ConvertFromInvariantString("#9e9e9e"),
             (Color)_converter.ConvertFromInvariantString("#eceff1"),
             (Color)_converter.ConvertFromInvariantString("#cfd8dc"),
             (Color)_converter.ConvertFromInvariantString("#b0bec5"),
             (Color)_converter.ConvertFromInvariantString("#90a4ae"),
             (Color)_converter.ConvertFromInvariantString("#78909c"),
             (Color)_converter.ConvertFromInvariantString("#546e7a"),
             (Color)_converter.ConvertFromInvariantString("#455a64"),
             (Color)_converter.ConvertFromInvariantString("#37474f"),
             (Color)_converter.ConvertFromInvariantString("#263238"),
             (Color)_converter.ConvertFromInvariantString("#e91e63"),
             (Color)_converter.ConvertFromInvariantString("#fce4ec"),
             (Color)_converter.ConvertFromInvariantString("#f8bbd0"),
             (Color)_converter.ConvertFromInvariantString("#f48fb1"),
             (Color)_converter.ConvertFromInvariantString("#f06292"),
             (Color)_converter.ConvertFromInvariantString("#ec407a"),
             (Color)_converter.ConvertFromInvariantString("#d81b60"),
             (Color)_converter.ConvertFromInvariantString("#c2185b"),
             (Color)_converter.ConvertFromInvariantString("#ad1457"),
             (Color)_converter.ConvertFromInvariantString("#880e4f"),
             (Color)_converter.ConvertFromInvariantString("#ff80ab"),
             (Color)_converter.ConvertFromInvariantString("#ff4081"),
             (Color)_converter.ConvertFromInvariantString("#f50057"),
             (Color)_converter.ConvertFromInvariantString("#c51162"),
             (Color)_converter.ConvertFromInvariantString("#754c24"),
             (Color)_converter.ConvertFromInvariantString("#ede8e3"),
             (Color)_converter.ConvertFromInvariantString("#d4c8bb"),
             (Color)_converter.ConvertFromInvariantString("#baa591"),
             (Color)_converter.ConvertFromInvariantString("#8a6745"),
             (Color)_converter.ConvertFromInvariantString("#6a4521"),
             (Color)_converter.ConvertFromInvariantString("#5f3e1d"),
             (Color)_converter.ConvertFromInvariantString("#53361a"),
             (Color)_converter.ConvertFromInvariantString("#3d2813"),
             (Color)_converter.ConvertFromInvariantString("#c69c6d"),
             (Color)_converter.ConvertFromInvariantString("#f8f2ec"),
             (Color)_converter.ConvertFromInvariantString("#ede0d2"),
             (Color)_converter.ConvertFromInvariantString("#d7ba99"),
             (Color)_converter.ConvertFromInvariantString("#ceab83"),
             (Color)_converter.ConvertFromInvariantString("#b48e63"),
             (Color)_converter.ConvertFromInvariantString("#a17f58"),
             (Color)_converter.ConvertFromInvariantString("#8d6f4d"),
             (Color)_converter.ConvertFromInvariantString("#675139"),
             (Color)_converter.ConvertFromInvariantString("#9c27b0"),
             (Color)_converter.ConvertFromInvariantString("#f3e5f5"),
             (Color)_converter.ConvertFromInvariantString("#e1bee7"),
             (Color)_converter.ConvertFromInvariantString("#ce93d8"),
             (Color)_converter.ConvertFromInvariantString("#ba68c8"),
             (Color)_converter.ConvertFromInvariantString("#ab47bc"),
             (Color)_converter.ConvertFromInvariantString("#8e24aa"),
             (Color)_converter.ConvertFromInvariantString("#7b1fa2"),
             (Color)_converter.ConvertFromInvariantString("#6a1b9a"),
             (Color)_converter.ConvertFromInvariantString("#4a148c"),
             (Color)_converter.ConvertFromInvariantString("#ea80fc"),
             (Color)_converter.ConvertFromInvariantString("#e040fb"),
             (Color)_converter.ConvertFromInvariantString("#d500f9"),
             (Color)_converter.ConvertFromInvariantString("#aa00ff"),
             (Color)_converter.ConvertFromInvariantString("#673ab7"),
             (Color)_converter.ConvertFromInvariantString("#ede7f6"),
             (Color)_converter.ConvertFromInvariantString("#d1c4e9"),
             (Color)_converter.ConvertFromInvariantString("#b39ddb"),
             (Color)_converter.ConvertFromInvariantString("#9575cd"),
             (Color)_converter.ConvertFromInvariantString("#7e57c2"),
             (Color)_converter.ConvertFromInvariantString("#5e35b1"),
             (Color)_converter.ConvertFromInvariantString("#512da8"),
             (Color)_converter.ConvertFromInvariantString("#4527a0"),
             (Color)_converter.ConvertFromInvariantString("#311b92"),
             (Color)_converter.ConvertFromInvariantString("#b388ff"),
             (Color)_converter.ConvertFromInvariantString("#7c4dff"),
             (Color)_converter.ConvertFromInvariantString("#651fff"),
             (Color)_converter.ConvertFromInvariantString("#6200ea"),
             (Color)_converter.ConvertFromInvariantString("#3f51b5"),
             (Color)_converter.ConvertFromInvariantString("#e8eaf6"),
             (Color)_converter.ConvertFromInvariantString("#c5cae9"),
             (Color)_converter.ConvertFromInvariantString("#9fa8da"),
             (Color)_converter.ConvertFromInvariantString("#7986cb"),
             (Color)_converter.ConvertFromInvariantString("#5c6bc0"),
             (Color)_converter.ConvertFromInvariantString("#3949ab"),
             (Color)_converter.ConvertFromInvariantString("#303f9f"),
             (Color)_converter.ConvertFromInvariantString("#283593"),
             (Color)_converter.ConvertFromInvariantString("#1a237e"),
             (Color)_converter.ConvertFromInvariantString("#8c9eff"),
             (Color)_converter.ConvertFromInvariantString("#536dfe"),
             (Color)_converter.ConvertFromInvariantString("#3d5afe"),
             (Color)_converter.ConvertFromInvariantString("#304ffe"),
             (Color)_converter.ConvertFromInvariantString("#2196f3"),
             (Color)_converter.ConvertFromInvariantString("#e3f2fd"),
             (Color)_converter.ConvertFromInvariantString("#bbdefb"),
             (Color)_converter.ConvertFromInvariantString("#90caf9"),
             (Color)_converter.ConvertFromInvariantString("#64b5f6"),
             (Color)_converter.ConvertFromInvariantString("#42a5f5"),
             (Color)_converter.ConvertFromInvariantString("#1e88e5"),
             (Color)_converter.ConvertFromInvariantString("#1976d2"),
             (Color)_converter.ConvertFromInvariantString("#1565c0"),
             (Color)_converter.ConvertFromInvariantString("#0d47a1"),
             (Color)_converter.ConvertFromInvariantString("#82b1ff"),
             (Color)_converter.ConvertFromInvariantString("#448aff"),
             (Color)_converter.ConvertFromInvariantString("#2979ff"),
             (Color)_converter.ConvertFromInvariantString("#2962ff"),
             (Color)_converter.ConvertFromInvariantString("#03a9f4"),
             (Color)_converter.ConvertFromInvariantString("#e1f5fe"),
             (Color)_converter.ConvertFromInvariantString("#b3e5fc"),
             (Color)_converter.ConvertFromInvariantString("#81d4fa"),
             (Color)_converter.ConvertFromInvariantString("#4fc3f7"),
             (Color)_converter.ConvertFromInvariantString("#29b6f6"),
             (Color)_converter.ConvertFromInvariantString("#039be5"),
             (Color)_converter.ConvertFromInvariantString("#0288d1"),
             (Color)_converter.ConvertFromInvariantString("#0277bd"),
             (Color)_converter.ConvertFromInvariantString("#01579b"),
             (Color)_converter.ConvertFromInvariantString("#80d8ff"),
             (Color)_converter.ConvertFromInvariantString("#40c4ff"),
             (Color)_converter.ConvertFromInvariantString("#00b0ff"),
             (Color)_converter.ConvertFromInvariantString("#0091ea"),
             (Color)_converter.ConvertFromInvariantString("#00bcd4"),
             (Color)_converter.ConvertFromInvariantString("#e0f7fa"),
             (Color)_converter.ConvertFromInvariantString("#b2ebf2"),
             (Color)_converter.ConvertFromInvariantString("#80deea"),
             (Color)_converter.ConvertFromInvariantString("#4dd0e1"),
             (Color)_converter.ConvertFromInvariantString("#26c6da"),
             (Color)_converter.ConvertFromInvariantString("#00acc1"),
             (Color)_converter.ConvertFromInvariantString("#0097a7"),
             (Color)_converter.ConvertFromInvariantString("#00838f"),
             (Color)_converter.ConvertFromInvariantString("#006064"),
             (Color)_converter.ConvertFromInvariantString("#84ffff"),
             (Color)_converter.ConvertFromInvariantString("#18ffff"),
             (Color)_converter.ConvertFromInvariantString("#00e5ff"),
             (Color)_converter.ConvertFromInvariantString("#00b8d4"),
             (Color)_converter.ConvertFromInvariantString("#009688"),
             (Color)_converter.ConvertFromInvariantString("#e0f2f1"),
             (Color)_converter.ConvertFromInvariantString("#b2dfdb"),
             (Color)_converter.ConvertFromInvariantString("#80cbc4"),
             (Color)_converter.ConvertFromInvariantString("#4db6ac"),
             (Color)_converter.ConvertFromInvariantString("#26a69a"),
             (Color)_converter.ConvertFromInvariantString("#00897b"),
             (Color)_converter.ConvertFromInvariantString("#00796b"),
             (Color)_converter.ConvertFromInvariantString("#00695c"),
             (Color)_converter.ConvertFromInvariantString("#004d40"),
             (Color)_converter.ConvertFromInvariantString("#a7ffeb"),
             (Color)_converter.ConvertFromInvariantString("#64ffda"),
             (Color)_converter.ConvertFromInvariantString("#1de9b6"),
             (Color)_converter.ConvertFromInvariantString("#00bfa5"),
             (Color)_converter.ConvertFromInvariantString("#45c0ca"),
             (Color)_converter.ConvertFromInvariantString("#387ee8"),
             (Color)_converter.ConvertFromInvariantString("#fa9b3a"),
             (Color)_converter.ConvertFromInvariantString("#9933cc"),
       };

        /// <summary>
        /// Identifies the <see cref="Palette"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register(
            nameof(Palette),
            typeof(IEnumerable<Color>),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(DefaultPalette, null, PaletteCoerceValue));

        /// <summary>
        /// Identifies the <see cref="SwatchSize"/> attached property.
        /// </summary>
        public static readonly DependencyProperty SwatchSizeProperty = DependencyProperty.RegisterAttached
            (nameof(SwatchSize),
            typeof(double),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(20.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Identifies the <see cref="ColorNameCallback"/> attached property.
        /// </summary>
        public static readonly DependencyProperty ColorNameCallbackProperty = DependencyProperty.RegisterAttached
            (nameof(ColorNameCallback),
             typeof(System.Func<Color, string>),
             typeof(MelmedexColorPalette),
             new FrameworkPropertyMetadata(new System.Func<Color, string>(DefaultColorNameCallback), FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The key is kept private so only this class could write ValueBrush, and outside code can
        /// only read it through ValueBrushProperty. The default is null and the coerce callback
        /// ignores whatever value it receives and rebuilds the brush from Value. Coercion runs only
        /// when something calls CoerceValue, which ValuePropertyChanged does. So until Value first
        /// changes, ValueBrush reads the null default. Setting Value to the color it already holds
        /// raises no change callback, so ValueBrush is not rebuilt.
        /// </summary>
        private static readonly DependencyPropertyKey ValueBrushPropertyKey = DependencyProperty.RegisterReadOnly
            (nameof(ValueBrush),
            typeof(Brush),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(null, null, ValueBrushCoerceValue));

        /// <summary>
        /// Identifies the <see cref="ValueBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueBrushProperty = ValueBrushPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register
            (nameof(Value),
            typeof(Color),
            typeof(MelmedexColorPalette),
            new FrameworkPropertyMetadata(default(Color), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ValuePropertyChanged));

        /// <summary>
        /// Gets or sets the function to call in order to build the text description of a color swatch.
        /// </summary>
        public System.Func<Color, string> ColorNameCallback
        {
            // XAML and bindings call GetValue and SetValue directly on the dependency property and
            // skip this wrapper, so any logic added here would not run for them. A null callback
            // is returned as null; nothing in this class substitutes the default for it.
            get => (System.Func<Color, string>)GetValue(ColorNameCallbackProperty);
            // Setting the callback on this control also reaches descendant elements, because the
            // property is registered with Inherits. A descendant that has its own local value
            // keeps that value instead.
            set => SetValue(ColorNameCallbackProperty, value);
        }

        /// <summary>
        /// Gets or sets the size of the color swatch in the palette.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(LengthConverter))]
        public double SwatchSize
        {
            // Unboxes the stored double. The registration defaults it to 20.0 and marks it
            // Inherits, so a palette that sets nothing reports 20.0 unless an ancestor sets a
            // value.
            get => (double)GetValue(SwatchSizeProperty);
            // The LengthConverter attribute on this property lets XAML give the size as text with
            // units such as px, in, cm or pt, which is converted to device-independent pixels
            // before it reaches this setter. No range check is applied here, so zero or negative
            // sizes are stored as given.
            set => SetValue(SwatchSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the collection of palette values to display.
        /// </summary>
        public IEnumerable<Color> Palette
        {
            // Returns the stored sequence as is, with no copy. When nothing was set, this is the
            // DefaultPalette instance shared by every palette that uses the default.
            get => (IEnumerable<Color>)GetValue(PaletteProperty);
            // Passing null does not leave the property null: PaletteCoerceValue replaces it with
            // DefaultPalette, so readers of Palette never see null through this property. Any
            // other sequence, including an empty one, is kept unchanged.
            set => SetValue(PaletteProperty, value);
        }

        /// <summary>
        /// Gets or sets the color value.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(ColorConverter))]
        public Color Value
        {
            // Unboxes the stored Color. The property binds two-way by default, so a binding in
            // XAML written without Mode still pushes changes made by the control back to its
            // source.
            get => (Color)GetValue(ValueProperty);
            // A change to a different color runs ValuePropertyChanged, which recomputes
            // ValueBrush. The ColorConverter attribute lets XAML give this value as a color
            // string, for example "#FF0000", which becomes opaque red before it is stored.
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Gets the <see cref="Brush"/> used to display the current color value.
        /// </summary>
        public Brush ValueBrush => (Brush)GetValue(ValueBrushProperty);

        /// <summary>
        /// Gets the value of the <see cref="SwatchSizeProperty"/> attached property for the specified dependency object.
        /// </summary>
        /// <param name="obj">The dependency object to read the attached property value for.</param>
        /// <returns>The attached property value for the specified dependency object.</returns>
        public static double GetSwatchSize(DependencyObject obj)
        {
            // The attached-property getter form that XAML uses for MelmedexColorPalette.SwatchSize
            // on any element. A null obj fails with a NullReferenceException when GetValue is
            // called. Because the property inherits, an element with no local value returns the
            // nearest ancestor's value or 20.0.
            return (double)obj.GetValue(SwatchSizeProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="SwatchSizeProperty"/> attached property for the specified dependency object.
        /// </summary>
        /// <param name="obj">The dependency object to set the attached property value for.</param>
        /// <param name="value">The attached property value for the specified dependency object.</param>
        public static void SetSwatchSize(DependencyObject obj, double value)
        {
            // Stores a local value on obj, which then applies to obj and to its descendants that
            // have no closer local value. This lets a container outside the palette set one swatch
            // size for every palette inside it.
            obj.SetValue(SwatchSizeProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="ColorNameCallbackProperty"/> attached property for the specified dependency object.
        /// </summary>
        /// <param name="obj">The dependency object to read the attached property value for.</param>
        /// <returns>The attached property value for the specified dependency object.</returns>
        public static System.Func<Color, string> GetColorNameCallback(DependencyObject obj)
        {
            // Returns whatever delegate obj resolves through inheritance. If nothing along the
            // tree sets it, that is the shared DefaultColorNameCallback delegate created once in
            // the registration metadata.
            return (System.Func<Color, string>)obj.GetValue(ColorNameCallbackProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="ColorNameCallbackProperty"/> attached property for the specified dependency object.
        /// </summary>
        /// <param name="obj">The dependency object to set the attached property value for.</param>
        /// <param name="value">The attached property value for the specified dependency object.</param>
        public static void SetColorNameCallback(DependencyObject obj, System.Func<Color, string> value)
        {
            // Stores the delegate as a local value on obj. Setting null is accepted, so code that
            // later invokes the result of GetColorNameCallback receives null in that case.
            obj.SetValue(ColorNameCallbackProperty, value);
        }

        /// <summary>
        /// Points the default style key at this type so WPF looks up a theme style for
        /// MelmedexColorPalette instead of reusing the ListBox style. Removing this would make the
        /// control render as a plain ListBox.
        /// </summary>
        static MelmedexColorPalette()
        {
            // Runs once for the type, before the first instance is created, so every
            // MelmedexColorPalette picks up the overridden style key from the start.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexColorPalette), new FrameworkPropertyMetadata(typeof(MelmedexColorPalette)));
        }

        /// <summary>
        /// The default text for a swatch is the color's own string form. Color.ToString gives the
        /// #AARRGGBB form, so opaque red comes out as "#FFFF0000", including the alpha byte, and
        /// not as a name.
        /// </summary>
        private static string DefaultColorNameCallback(Color color)
        {
            return color.ToString();
        }

        /// <summary>
        /// Registered as the change callback of ValueProperty. WPF calls it only when the effective
        /// Value actually differs from the old one.
        /// </summary>
        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Forces ValueBrushCoerceValue to run and store a new brush for the new Value. Without
            // this call ValueBrush would keep its previous brush, or null, after Value changes.
            d.CoerceValue(ValueBrushProperty);
        }

        /// <summary>
        /// Coercion callback for PaletteProperty. It runs whenever Palette is set or recoerced,
        /// before the effective value is stored.
        /// </summary>
        private static object PaletteCoerceValue(DependencyObject d, object value)
        {
            // Maps null to the shared default list and passes every other sequence through
            // unchanged. For example, Palette = null reads back as DefaultPalette, while an empty
            // array stays empty.
            return value ?? DefaultPalette;
        }

        /// <summary>
        /// The incoming value is not used; the result depends only on the current Value of d. This
        /// makes the brush a value derived from Value, not something a caller can supply.
        /// </summary>
        private static object ValueBrushCoerceValue(DependencyObject d, object value)
        {
            // Builds a fresh brush on each coercion. Setting Value to #FF0000 and then to #00FF00
            // produces two separate SolidColorBrush instances, so code holding the old ValueBrush
            // does not see the later color.
            return new SolidColorBrush((Color)d.GetValue(ValueProperty));
        }

        /// <inheritdoc/>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Called for each item that IsItemItsOwnContainerOverride rejects, such as plain Color
            // values from the palette. Each such item gets its own new MelmedexColorPaletteItem
            // instead of the ListBoxItem that ListBox would use.
            return new MelmedexColorPaletteItem();
        }

        /// <inheritdoc/>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Must agree with GetContainerForItemOverride. An item that already is a
            // MelmedexColorPaletteItem is used directly as its own container, and every other
            // item, a Color included, is wrapped in a new MelmedexColorPaletteItem.
            return item is MelmedexColorPaletteItem;
        }
    }
}
