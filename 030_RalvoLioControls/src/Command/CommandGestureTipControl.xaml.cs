using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// CommandGestureTipControl
    /// </summary>
    public partial class CommandGestureTipControl
    {
        /// <summary>
        /// Default ClickImage
        /// </summary>
        private const string DefaultClickImage = "LeftMouseButton";

        /// <summary>
        /// Default image size
        /// </summary>
        public static readonly double DefaultImageSize = 14;

        /// <summary>
        /// Static Mneumonic binding
        /// </summary>
        private static readonly Binding MneumonicBinding = new Binding("Mneumonic") { Converter = new RemoveParenthesisConverter() };

        /// <summary>
        /// Static ClickGesture binding
        /// </summary>
        private static readonly Binding ClickGestureBinding = new Binding("ClickGesture");

        /// <summary>
        /// Dependency property for parenthesis visibility
        /// </summary>
        public static readonly DependencyProperty ShowParenthesisProperty = DependencyProperty.Register(
            nameof(ShowParenthesis), typeof(bool), typeof(CommandGestureTipControl), new PropertyMetadata(false, ShowParenthesisPropertyChanged));

        /// <summary>
        /// Dependency property for image size
        /// </summary>
        public static readonly DependencyProperty ImageSizeProperty = DependencyProperty.Register(
            nameof(ImageSize), typeof(double), typeof(CommandGestureTipControl), new PropertyMetadata(DefaultImageSize, ImageSizePropertyChanged));

        /// <summary>
        /// Dependency property for command shortcut
        /// </summary>
        public static readonly DependencyProperty MneumonicProperty = DependencyProperty.Register(
            nameof(Mneumonic), typeof(string), typeof(CommandGestureTipControl), new PropertyMetadata(null, MneumonicPropertyChanged));

        /// <summary>
        /// Dependency property for mouse have to be used with
        /// </summary>
        public static readonly DependencyProperty ClickGestureProperty = DependencyProperty.Register(
            nameof(ClickGesture), typeof(ClickGesture), typeof(CommandGestureTipControl), new PropertyMetadata(ClickGesture.None, ClickGesturePropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandGestureTipControl"/> class.
        /// </summary>
        public CommandGestureTipControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether to show () or not
        /// </summary>
        public bool ShowParenthesis
        {
            get => (bool)GetValue(ShowParenthesisProperty);
            set => SetValue(ShowParenthesisProperty, value);
        }

        /// <summary>
        /// ShowParenthesisProperty changed callback
        /// </summary>
        /// <param name="d">dependency object subscriber</param>
        /// <param name="e">event arg</param>
        private static void ShowParenthesisPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandGestureTipControl cast = (CommandGestureTipControl)d;

            // Both parentheses always follow ShowParenthesis together.
            cast.leftParen.Visibility = cast.ShowParenthesis ? Visibility.Visible : Visibility.Collapsed;
            cast.rightParen.Visibility = cast.ShowParenthesis ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Gets or sets the image width and height
        /// </summary>
        public double ImageSize
        {
            get => (double)GetValue(ImageSizeProperty);
            set => SetValue(ImageSizeProperty, value);
        }

        /// <summary>
        /// ImageSizeProperty changed callback
        /// </summary>
        /// <param name="d">dependency object subscriber</param>
        /// <param name="e">event arg</param>
        private static void ImageSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandGestureTipControl cast = (CommandGestureTipControl)d;

            // ImageSize only caps the mouse image. It never enlarges it.
            cast.mouse.MaxWidth = cast.ImageSize;
            cast.mouse.MaxHeight = cast.ImageSize;
        }

        /// <summary>
        /// Gets or sets the command shortcut
        /// </summary>
        public string Mneumonic
        {
            get => (string)GetValue(MneumonicProperty);
            set => SetValue(MneumonicProperty, value);
        }

        /// <summary>
        /// MneumonicProperty property changed callback
        /// </summary>
        /// <param name="d">dependency object subscriber</param>
        /// <param name="e">event arg</param>
        private static void MneumonicPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CommandGestureTipControl)d).Update();
        }

        /// <summary>
        /// Gets or sets the mouse mouse click gesture to be used.
        /// </summary>
        public ClickGesture ClickGesture
        {
            get => (ClickGesture)GetValue(ClickGestureProperty);
            set => SetValue(ClickGestureProperty, value);
        }

        /// <summary>
        /// ClickGestureProperty property changed callback
        /// </summary>
        /// <param name="d">dependency object subscriber</param>
        /// <param name="e">event arg</param>
        private static void ClickGesturePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CommandGestureTipControl)d).Update();
        }

        /// <summary>
        /// Update the visual appearance of the command gesture.
        /// </summary>
        private void Update()
        {
            // The whole tip collapses only when there is neither a shortcut nor a click gesture.
            body.Visibility = ClickGesture != ClickGesture.None || !string.IsNullOrEmpty(Mneumonic) ? Visibility.Visible : Visibility.Collapsed;

            mneumonic.Text = Mneumonic;
            mneumonic.Visibility = !string.IsNullOrEmpty(Mneumonic) ? Visibility.Visible : Visibility.Collapsed;

            // With LeftPlusRight the separator is a comma. The spacer shows only when both a
            // shortcut and a gesture are present.
            spacer.Text = ClickGesture == ClickGesture.LeftPlusRight ? ", " : " ";
            spacer.Visibility = ClickGesture != ClickGesture.None && !string.IsNullOrEmpty(Mneumonic) ? Visibility.Visible : Visibility.Collapsed;

            switch (ClickGesture)
            {
                case ClickGesture.Left:
                    mouse.ImageKey = DefaultClickImage;
                    mouse.Visibility = Visibility.Visible;
                    // Hidden, not Collapsed, so the space where a multiplier would be is kept.
                    multiplier.Visibility = Visibility.Hidden;
                    break;
                case ClickGesture.LeftDouble:
                    mouse.ImageKey = DefaultClickImage;
                    mouse.Visibility = Visibility.Visible;
                    multiplier.Visibility = Visibility.Visible;
                    multiplier.Text = "x2";
                    break;
                case ClickGesture.LeftTriple:
                    mouse.ImageKey = DefaultClickImage;
                    mouse.Visibility = Visibility.Visible;
                    multiplier.Visibility = Visibility.Visible;
                    multiplier.Text = "x3";
                    break;
                case ClickGesture.LeftPlusRight:
                    mouse.ImageKey = DefaultClickImage;
                    mouse.Visibility = Visibility.Visible;
                    multiplier.Visibility = Visibility.Hidden;
                    break;
                // With no gesture the mouse image is hidden, and the multiplier keeps whatever
                // text it had before.
                default:
                    mouse.Visibility = Visibility.Hidden;
                    multiplier.Visibility = Visibility.Hidden;
                    break;
            }
        }

        /// <summary>
        /// Handles the Updating and rebinding of the comand info object when the DataContext is updated.
        /// </summary>
        /// <param name="sender">Sent from object</param>
        /// <param name="e">Any event args</param>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The bindings apply only while the data context is a command view model. Any other
            // context clears them, so the properties fall back to their defaults.
            if (e.NewValue is ICommandViewModel)
            {
                SetBinding(MneumonicProperty, MneumonicBinding);
                SetBinding(ClickGestureProperty, ClickGestureBinding);
            }
            else
            {
                BindingOperations.ClearBinding(this, MneumonicProperty);
                BindingOperations.ClearBinding(this, ClickGestureProperty);
            }
        }
    }
}
