using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;

using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.ColorPicker;
using Melmedex.Toolkit.Wpf.Extensions.Events;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a styled ColorBox control
    /// This control is like <see cref="MelmedexColorPalette" /> but it retains the dialog between the dropdown
    /// and this control.
    /// </summary>
    [TemplatePart(Name = "PART_Dropdown", Type = typeof(MelmedexDropdownButton))]
    public class MelmedexColorBox : MelmedexColorPalette
    {
        /// <summary>
        /// Raised from inside the dropdown content to open the color picker dialog;
        /// DefineColorCommandExecuted handles it.
        /// </summary>
        public static readonly RoutedCommand DefineColorCommand = new RoutedCommand();

        #region DependencyProperty
        /// <summary>
        /// The dropdown is capped at 280 device-independent pixels wide unless another width is
        /// set.
        /// </summary>
        public static readonly DependencyProperty DropdownMaxWidthProperty = DependencyProperty.Register(
            nameof(DropdownMaxWidth),
            typeof(double),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(280.0));

        /// <summary>
        /// The default of positive infinity leaves the palette width unlimited unless a value is
        /// set.
        /// </summary>
        public static readonly DependencyProperty PaletteMaxWidthProperty = DependencyProperty.Register(
            nameof(PaletteMaxWidth),
            typeof(double),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(double.PositiveInfinity));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(
            nameof(IsOpen),
            typeof(bool),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            nameof(IsReadOnly),
            typeof(bool),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty AdditionalColorsImageSourceProperty =
            DependencyProperty.Register(nameof(AdditionalColorsImageSource), typeof(ImageSource),
                typeof(MelmedexColorBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty AdditionalColorsImageKeyProperty = DependencyProperty.Register(
            nameof(AdditionalColorsImageKey),
            typeof(object),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty AdditionalColorsImageStretchProperty = DependencyProperty.Register(
            nameof(AdditionalColorsImageStretch),
            typeof(Stretch),
            typeof(MelmedexColorBox),
            new FrameworkPropertyMetadata(Stretch.Uniform));


        #endregion
        private MelmedexDropdownButton _dropdown;
        public MelmedexDropdownButton Dropdown => _dropdown;

        #region Properties

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }


        /// <summary>
        /// Get or Set the Maximum width of the dropdown portion of the ColorBox.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double DropdownMaxWidth
        {
            get { return (double) GetValue(DropdownMaxWidthProperty); }
            set { SetValue(DropdownMaxWidthProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the maximum width of the palette.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double PaletteMaxWidth
        {
            get { return (double) GetValue(PaletteMaxWidthProperty); }
            set { SetValue(PaletteMaxWidthProperty, value); }
        }

        /// <summary>
        /// Gets or Sets if the Color Palette of the Dropdown is currently open.
        /// </summary>
        public bool IsOpen
        {
            get { return (bool) GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the image key that will be displayed in the Additional Colors section.
        /// </summary>
        public object AdditionalColorsImageKey
        {
            get => GetValue(AdditionalColorsImageKeyProperty);
            set => SetValue(AdditionalColorsImageKeyProperty, value);
        }

        /// <summary>
        /// Gets or Sets the image stretch to be displayed in the Additional Colors section.
        /// </summary>
        public Stretch AdditionalColorsImageStretch
        {
            get => (Stretch) GetValue(AdditionalColorsImageStretchProperty);
            set => SetValue(AdditionalColorsImageStretchProperty, value);
        }

        /// <summary>
        /// Gets or Sets the image source to be displayed in the Additional Colors section.
        /// </summary>
        public ImageSource AdditionalColorsImageSource
        {
            get => (ImageSource)GetValue(AdditionalColorsImageSourceProperty);
            set => SetValue(AdditionalColorsImageSourceProperty, value);
        }

        #endregion

        static MelmedexColorBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexColorBox), new FrameworkPropertyMetadata(typeof(MelmedexColorBox)));
        }
        
        /// <summary>
        /// Instantiates the color box control
        /// </summary>
        public MelmedexColorBox()
        {
            // force calling Property InValueChanged so listbox pick up on this value
            CoerceValue(ValueBrushProperty);
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexColorBoxAutomationPeer(this);
        }

        public override void OnApplyTemplate()
        {
            // The command binding sits on the dropdown content, so commands raised by elements
            // inside it are handled here. Without the part, or if its content is not a
            // FrameworkElement, this control adds no handler for DefineColorCommand and Dropdown
            // stays null.
            if (Template.FindName("PART_Dropdown", this) is MelmedexDropdownButton button)
            {
                _dropdown = button;
                if (_dropdown.DropdownContent is FrameworkElement dropdownContent)
                {
                    dropdownContent.CommandBindings.Add(new CommandBinding(DefineColorCommand, DefineColorCommandExecuted));
                }
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Shows the color picker dialog to allow for more choices of colors and user has the option
        /// to create a new color as well.
        /// </summary>
        private void DefineColorCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // This is the handle of the window hosting this control, used below as the dialog
            // owner.
            var parentWindowHandle = ToolkitContainer.Instance.Resolve<IContainerEvents>().GetWindowHandle(this);

            // The dialog starts from the current color.
            var window = new MelmedexColorPickerDialog()
            {
                Color = Value,
            };

            // The dialog is a separate window outside this control's element tree, so the theme
            // resources are merged in explicitly. If the key is not found, the dialog opens
            // without them.
            if (TryFindResource("MelmedexToolkitSuppliedThemeDictionary") is ResourceDictionary themeResources)
            {
                window.Resources.MergedDictionaries.Add(themeResources);
            }

            // The dropdown is closed before the modal dialog opens so its popup does not stay open
            // while the dialog runs.
            IsOpen = false;

            // The owner is a native window handle rather than a WPF Window, so it is set through
            // WindowInteropHelper. CenterOwner then centers the dialog over that window.
            var windowInteropHelper = new WindowInteropHelper(window);
            windowInteropHelper.Owner = parentWindowHandle;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the dialog closes, so the check below reads the final
            // DialogResult.
            window.ShowDialog();

            // DialogResult is a nullable bool. Only an explicit true applies the color, so
            // cancelling or closing the window leaves Value unchanged.
            if (window.DialogResult == true)
            {
                Value = window.Color;
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Any change to Value closes the dropdown, whether it came from the palette, the
            // dialog or code.
            if (e.Property == ValueProperty)
            {
                IsOpen = false;
            }

            base.OnPropertyChanged(e);
        }
    }

}
