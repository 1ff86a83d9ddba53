using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// An image whose source is the image resource named by <see cref="ImageKey"/> (a dynamic resource reference).
    /// </summary>
    public class KeyedImage : Image
    {
        public static readonly DependencyProperty ImageKeyProperty = DependencyProperty.Register(
            nameof(ImageKey), typeof(string), typeof(KeyedImage), new PropertyMetadata(null, ImageKeyPropertyChanged));

        /// <summary>
        /// Gets or sets the key of the image resource shown.
        /// </summary>
        public string ImageKey
        {
            get => (string)GetValue(ImageKeyProperty);
            set => SetValue(ImageKeyProperty, value);
        }

        private static void ImageKeyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = (KeyedImage)d;
            if (string.IsNullOrEmpty(image.ImageKey))
            {
                image.ClearValue(SourceProperty);
            }
            else
            {
                image.SetResourceReference(SourceProperty, image.ImageKey);
            }
        }
    }
}
