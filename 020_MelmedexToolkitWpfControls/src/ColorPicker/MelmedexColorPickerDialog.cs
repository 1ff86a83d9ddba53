using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary >
    /// Represent color picker dialog that shows color selection <see cref="MelmedexColorPicker"/>
    /// and <see cref="MelmedexColorSwatch"/>.
    /// </summary>
    public class MelmedexColorPickerDialog : MelmedexWindow
    {
        #region Static Properties

        /// <summary>
        /// Closes the dialog with DialogResult true, so ShowDialog returns true only when this
        /// command runs.
        /// </summary>
        public static readonly RoutedCommand AcceptColorCommand = new RoutedCommand();

        /// <summary>
        /// Defaults to default(Color), which has every channel at zero. The dialog's Color has no
        /// two-way default, unlike Palette.
        /// </summary>
        public static readonly DependencyProperty ColorProperty
            = DependencyProperty.Register
            (
                nameof(Color),
                typeof(Color),
                typeof(MelmedexColorPickerDialog),
                new PropertyMetadata(default(Color))
            );

        /// <summary>
        /// Binds two-way by default, so a palette assigned here is expected to be the collection
        /// that the template passes on to the picker.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty
            = DependencyProperty.Register
            (
                nameof(Palette),
                typeof(ObservableCollection<Color>),
                typeof(MelmedexColorPickerDialog),
                new FrameworkPropertyMetadata
                (
                    default,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault
                )
            );

        /// <summary>
        /// Defaults to a uniform margin of 5.
        /// </summary>
        public static readonly DependencyProperty ButtonMarginProperty
            = DependencyProperty.Register
            (
                nameof(ButtonMargin),
                typeof(Thickness),
                typeof(MelmedexColorPickerDialog),
                new PropertyMetadata(new Thickness(5))
            );

        #endregion Static Properties

        #region Constructor

        /// <summary >
        /// Static constructor
        /// </summary>
        static MelmedexColorPickerDialog() => DefaultStyleKeyProperty.OverrideMetadata
        (
            typeof(MelmedexColorPickerDialog),
            new FrameworkPropertyMetadata(typeof(MelmedexColorPickerDialog))
        );

        /// <summary>
        /// Initializes a new color picker dialog instance.
        /// </summary>
        public MelmedexColorPickerDialog()
        {
            CommandBindings.Add(new CommandBinding(AcceptColorCommand, AcceptColorCommandExecuted));
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets the palette.
        /// </summary>
        public ObservableCollection<Color> Palette
        {
            get => (ObservableCollection<Color> )GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        /// <summary>
        /// Gets or sets the color that has been selected with synchronization across another color pickers for the same color.
        /// </summary>
        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary >
        /// Gets or sets the <see cref="Thickness"/> of a button.
        /// </summary>
        public Thickness ButtonMargin
        {
            get => (Thickness)GetValue(ButtonMarginProperty);
            set => SetValue(ButtonMarginProperty, value);
        }

        #endregion Properties

        #region Event handlers

        /// <summary >
        /// Accept color command callback.
        /// </summary>
        /// <param name="sender">Sender reference.</param>
        /// <param name="e">Event args.</param>
        private void AcceptColorCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog. The explicit Close()
            // follows it.
            DialogResult = true;
            Close();
        }

        #endregion Event handlers
    }
}
