using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Options
{
    /// <summary> This control allows for swatch colors to be selected from a palette of colors that adheres to the Melmedex Graphical System or to a specific custom color input.
    /// </summary>
    public partial class ToolOptionsColorControl : UserControl
    {
        #region Constructors

        /// <summary> Creates a new ToolOptionsColorControl.
        /// </summary>
        public ToolOptionsColorControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Dependency Properties

        /// <summary> Gets or sets the selected <see cref="System.Windows.Media.Color"/> from the palette that adheres to the Melmedex Graphical System.
        /// </summary>
        public Color SelectedColor
        {
            // Defaults to blue until a value is set.
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        /// <summary> Dependency property for <see cref="SelectedColor"/>.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(nameof(SelectedColor), typeof(Color), typeof(ToolOptionsColorControl), new PropertyMetadata(Colors.Blue, SelectedColorPropertyChanged));

        // Called when the property changes
        private static void SelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ToolOptionsColorControl control = (ToolOptionsColorControl)d;
            // The brush is derived here only on change, so SelectedColorBrush stays unset until
            // SelectedColor first differs from the blue default.
            control.SelectedColorBrush = new SolidColorBrush((Color)a.NewValue);
        }

        /// <summary> Gets the selected <see cref="System.Windows.Media.Brush"/>
        /// </summary>
        public Brush SelectedColorBrush
        {
            get => (Brush)GetValue(SelectedColorBrushProperty);
            // Read-only to callers; it is only ever set from SelectedColor, which keeps the two in
            // step.
            private set => SetValue(SelectedColorBrushPropertyKey, value);
        }

        private static readonly DependencyPropertyKey SelectedColorBrushPropertyKey = DependencyProperty.RegisterReadOnly(nameof(SelectedColorBrush), typeof(Brush), typeof(ToolOptionsColorControl), new PropertyMetadata());

        /// <summary> Dependency property for <see cref="SelectedColorBrush"/>.
        /// </summary>
        public static readonly DependencyProperty SelectedColorBrushProperty = SelectedColorBrushPropertyKey.DependencyProperty;

        /// <summary> Gets or sets the custom color palette.
        /// </summary>
        public ObservableCollection<Color> Palette
        {
            get => (ObservableCollection<Color>)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        /// <summary> Dependency property for <see cref="Palette"/>.
        /// </summary>
        public static readonly DependencyProperty PaletteProperty = DependencyProperty.Register(nameof(Palette), typeof(ObservableCollection<Color>), typeof(ToolOptionsColorControl), new PropertyMetadata());

        /// <summary>
        /// Sets the selected color after clicking the swatch
        /// </summary>
        private void Swatch_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element == null)
            {
                return;
            }
            // The swatch's DataContext must be a Color; anything else throws an invalid-cast
            // exception.
            SelectedColor = (Color)element.DataContext;
        }

        #endregion Dependency Properties

        /// <summary> Gets or sets the backing command view model.
        /// </summary>
        public ICommandViewModel Command
        {
            // A command view model made available to the control's XAML bindings.
            get => (ICommandViewModel)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary> Dependency property for <see cref="Command"/>.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(ICommandViewModel), typeof(ToolOptionsColorControl), new PropertyMetadata());
    }
}
