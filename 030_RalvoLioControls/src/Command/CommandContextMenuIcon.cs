using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// CommandContextMenuIcon
    /// </summary>
    internal class CommandContextMenuIcon : UserControl
    {
        /// <summary>
        /// Image size
        /// </summary>
        private const double imageSize = 16;

        /// <summary>
        /// The ImageKeyProperty dependency property
        /// </summary>
        public static readonly DependencyProperty ImageKeyProperty = DependencyProperty.Register(
            nameof(ImageKey), typeof(string), typeof(CommandContextMenuIcon), new PropertyMetadata(null, ImageKeyPropertyChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandContextMenuIcon"/> class.
        /// </summary>
        public CommandContextMenuIcon()
        {
            // The icon is fixed at 16×16 and starts from the data context's Image until an
            // ImageKey arrives.
            Content = image;
            Width = imageSize;
            Height = imageSize;

            Update();

            // The key is bound to the data context's ImageKey. The change callback reruns Update
            // whenever it changes.
            SetBinding(ImageKeyProperty, ImageKeyBinding);
        }

        /// <summary>
        /// The displayed image.
        /// </summary>
        private readonly Image image = new Image();

        /// <summary>
        /// Binding to the image of the data context.
        /// </summary>
        private readonly Binding ImageBinding = new Binding("Image");

        /// <summary>
        /// Binding to the image key of the data context.
        /// </summary>
        private readonly Binding ImageKeyBinding = new Binding("ImageKey");

        /// <summary>
        /// Gets or sets the image key of the icon.
        /// </summary>
        public string ImageKey
        {
            get => (string)GetValue(ImageKeyProperty);
            set => SetValue(ImageKeyProperty, value);
        }

        /// <summary>
        /// Handles the ImageKeyProperty dependency property changed event.
        /// </summary>
        private static void ImageKeyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ((CommandContextMenuIcon)d).Update();
        }

        /// <summary>
        /// Updates dependency properties.
        /// </summary>
        private void Update()
        {
            // A non-empty key takes the image from a resource by that key, through a dynamic
            // reference. An empty or null key falls back to the Image binding on the data context.
            if (!string.IsNullOrEmpty(ImageKey))
            {
                image.SetResourceReference(Image.SourceProperty, ImageKey);
            }
            else
            {
                image.SetBinding(Image.SourceProperty, ImageBinding);
            }
        }
    }
}
