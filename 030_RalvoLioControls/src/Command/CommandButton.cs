using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// A button for the <see cref="ViewModels.ICommandViewModel"/> that is its DataContext: it shows the
    /// command's image at <see cref="ImageSize"/>, its hint as tool tip, and executes the command when clicked.
    /// </summary>
    public class CommandButton : Button
    {
        public static readonly DependencyProperty ImageSizeProperty = DependencyProperty.Register(
            nameof(ImageSize), typeof(double), typeof(CommandButton), new PropertyMetadata(16.0));

        public CommandButton()
        {
            var image = new Image();
            image.SetBinding(Image.SourceProperty, new Binding("Image"));
            image.SetBinding(WidthProperty, new Binding(nameof(ImageSize)) { Source = this });
            image.SetBinding(HeightProperty, new Binding(nameof(ImageSize)) { Source = this });
            Content = image;

            SetBinding(CommandProperty, new Binding());
            SetBinding(ToolTipProperty, new Binding("Hint"));
            SetBinding(VisibilityProperty, new Binding("Visible") { Converter = new BooleanToVisibilityConverter() });
        }

        /// <summary>
        /// The width and height of the command's image.
        /// </summary>
        public double ImageSize
        {
            get => (double)GetValue(ImageSizeProperty);
            set => SetValue(ImageSizeProperty, value);
        }
    }
}
