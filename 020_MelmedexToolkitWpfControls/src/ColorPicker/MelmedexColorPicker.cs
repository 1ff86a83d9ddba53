/*
 * Holds a selected Color and a Visual mode, and builds a child editor for the current mode that it
 * exposes through the read-only VisualContent. Changing Visual re-runs coercion of VisualContent,
 * which creates a new HSB or RGB picker whose Color is bound two-way to this control's Color, so
 * edits in either place reach the other. Three routed commands, bound in the constructor, switch
 * the mode, add the current Color to Palette and remove a palette entry. Palette is null until a
 * caller sets or binds it, and while it is null the add and remove commands change nothing.
 */
using System.Collections.ObjectModel;
using System.Linq;

using Melmedex.Toolkit.Wpf.Effects;
using Melmedex.Toolkit.Wpf.Themes;

using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// The color picker presents color selection options, including a preview and multiple visualization models.
    ///
    /// The following models are supported:
    ///     - <see cref="MelmedexColorModels.HueSaturationBrightness"/>
    ///     - <see cref="MelmedexColorModels.RedGreenBlue"/>
    /// </summary>
    public class MelmedexColorPicker : Control
    {
        #region Static Properties

        public static MelmedexColorCollection DefaultPalette { get; } = new MelmedexColorCollection();

        /// <summary >
        /// Visual switcher command
        /// </summary>
        public static readonly RoutedCommand SetVisualCommand = new RoutedCommand();

        /// <summary>
        /// Handled by AddPaletteColorCommandExecuted, which appends the current Color unless an
        /// entry with the same A, R, G and B already exists.
        /// </summary>
        public static readonly RoutedCommand AddPaletteColorCommand = new RoutedCommand();

        /// <summary>
        /// Handled by RemovePaletteColorCommandExecuted, which needs the Color to remove as the
        /// command parameter and ignores any other parameter.
        /// </summary>
        public static readonly RoutedCommand RemovePaletteColorCommand = new RoutedCommand();

        /// <summary >
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty
            = DependencyProperty.Register
            (
                nameof(Color),
                typeof(Color),
                typeof(MelmedexColorPicker),
                new PropertyMetadata(Colors.Red)
            );

        /// <summary >
        /// Identifies the <see cref="Palette"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty
            = DependencyProperty.Register
            (
                nameof(Palette),
                typeof(ObservableCollection<Color>),
                typeof(MelmedexColorPicker),
                new FrameworkPropertyMetadata
                (
                    default,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault
                )
            );

        public static readonly DependencyProperty ItemMarginProperty
            = DependencyProperty.Register
            (
                nameof(ItemMargin),
                typeof(Thickness),
                typeof(MelmedexColorPicker),
                new PropertyMetadata(new Thickness(20))
            );

        /// <summary>
        /// The base value is never set, so the coerce callback alone decides the content, and
        /// calling CoerceValue on VisualContentProperty is how the editor gets rebuilt.
        /// </summary>
        private static readonly DependencyPropertyKey VisualContentPropertyKey
            = DependencyProperty.RegisterReadOnly
            (
                nameof(VisualContent),
                typeof(FrameworkElement),
                typeof(MelmedexColorPicker),
                new FrameworkPropertyMetadata
                (
                    default,
                    default,
                    new CoerceValueCallback(VisualContentPropertyCoerceValue)
                )
            );

        /// <summary >
        /// Identifies the <see cref="VisualContent"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisualContentProperty = VisualContentPropertyKey.DependencyProperty;

        /// <summary >
        /// Identifies the <see cref="Visual"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisualProperty
            = DependencyProperty.Register
            (
                nameof(Visual),
                typeof(MelmedexColorModels),
                typeof(MelmedexColorPicker),
                new PropertyMetadata(MelmedexColorModels.HueSaturationBrightness, VisualPropertyChanged)
            );

        #endregion Static Properties

        #region Constructor

        /// <summary >
        /// Static constructor
        /// </summary>
        static MelmedexColorPicker() => DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexColorPicker), new FrameworkPropertyMetadata(typeof(MelmedexColorPicker)));

        /// <summary >
        /// Initializes a new instance of the <see cref="MelmedexColorPicker"/> class.
        /// </summary>
        public MelmedexColorPicker()
        {
            // The changed callback does not fire for the default Visual, so without this explicit
            // coercion VisualContent would stay null until Visual was first changed.
            CoerceValue(VisualContentProperty);

            // Commands raised from elements inside the picker route up to these handlers on the
            // control itself.
            CommandBindings.Add(new CommandBinding(SetVisualCommand, SetVisualCommandExecuted));
            CommandBindings.Add(new CommandBinding(AddPaletteColorCommand, AddPaletteColorCommandExecuted));
            CommandBindings.Add(new CommandBinding(RemovePaletteColorCommand, RemovePaletteColorCommandExecuted));
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the palette.
        /// </summary>
        public ObservableCollection<Color> Palette
        {
            // Binds two-way by default, so a collection supplied by a parent binding is the one
            // that the add and remove commands edit.
            get => (ObservableCollection<Color> )GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        /// <summary >
        /// Gets the <see cref="FrameworkElement"/> that draws the color selector visual.
        /// </summary>
        public FrameworkElement VisualContent => (FrameworkElement)GetValue(VisualContentProperty);

        /// <summary >
        /// Gets or sets the selected <see cref="Color"/>.
        /// </summary>
        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary >
        /// Gets or sets the <see cref="Thickness"/> of an item margin.
        /// </summary>
        public Thickness ItemMargin
        {
            get => (Thickness)GetValue(ItemMarginProperty);
            set => SetValue(ItemMarginProperty, value);
        }

        /// <summary >
        /// Gets or sets the visual model.
        /// </summary>
        public MelmedexColorModels Visual
        {
            get => (MelmedexColorModels)GetValue(VisualProperty);
            set => SetValue(VisualProperty, value);
        }

        #endregion Properties

        #region Methods

        /// <summary >
        /// Visual DP raised a change event
        /// </summary>
        private static void VisualPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => d.CoerceValue(VisualContentProperty);

        /// <summary >
        /// Visual content DP raised a coerce value event.
        /// </summary>
        private static object VisualContentPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            // Stays null for a MelmedexColorModels value that the switch does not handle, so
            // VisualContent becomes empty rather than keeping the previous child.
            FrameworkElement result = null;

            // Coercion only builds content for a MelmedexColorPicker, and any other object gets
            // null.
            if (d is MelmedexColorPicker me)
            {
                switch (me.Visual)
                {
                    case MelmedexColorModels.HueSaturationBrightness:
                        // Every coercion creates a fresh editor, which replaces the previous
                        // VisualContent value rather than reusing it.
                        result = new MelmedexHueSaturationBrightnessPicker();
                        // The binding's Source is this picker and its Mode is TwoWay, so the
                        // child's Color and the picker's Color stay in step in both directions.
                        result.SetBinding
                        (
                            MelmedexHueSaturationBrightnessPicker.ColorProperty,
                            new Binding()
                            {
                                Path = new PropertyPath(ColorProperty),
                                Source = me,
                                Mode = BindingMode.TwoWay
                            }
                        );
                        break;
                    case MelmedexColorModels.RedGreenBlue:
                        result = new MelmedexRedGreenBluePicker();
                        result.SetBinding
                        (
                            MelmedexRedGreenBluePicker.ColorProperty,
                            new Binding()
                            {
                                Path = new PropertyPath(ColorProperty),
                                Source = me,
                                Mode = BindingMode.TwoWay
                            }
                        );
                        break;
                }
            }

            return result;
        }

        #endregion Methods

        #region Event handlers

        /// <summary>
        /// Toggles between the two models: HSB becomes RGB and RGB becomes HSB, while any other
        /// value is left alone. Setting Visual fires VisualPropertyChanged, which rebuilds
        /// VisualContent.
        /// </summary>
        private void SetVisualCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            switch (Visual)
            {
                case MelmedexColorModels.HueSaturationBrightness:
                    Visual = MelmedexColorModels.RedGreenBlue;
                    break;
                case MelmedexColorModels.RedGreenBlue:
                    Visual = MelmedexColorModels.HueSaturationBrightness;
                    break;
            }
        }

        private void AddPaletteColorCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Compares channel by channel and reads Color inside the lambda for each entry. For
            // example, if Palette already holds an entry with A=255, R=255, G=0, B=0 and Color has
            // the same channels, nothing is added.
            if (Palette != null && !Palette.Any(c => c.R == Color.R && c.G == Color.G && c.B == Color.B && c.A == Color.A))
                Palette.Add(Color);
        }

        private void RemovePaletteColorCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is Color parameter && Palette != null)
            {
                // Remove matches by Color equality. If the parameter is not in Palette, nothing is
                // removed, but Color still moves to the last entry on the next line.
                Palette.Remove(parameter);
                // Color jumps to the last remaining entry. For example, removing C from {A, B, C}
                // leaves Color = B. Removing A from {A} yields the default Color, and the
                // following check then puts A back as the selection.
                Color = Palette.LastOrDefault();

                if (!Palette.Any())
                    Color = parameter;
            }
        }

        #endregion Event handlers
    }
}
