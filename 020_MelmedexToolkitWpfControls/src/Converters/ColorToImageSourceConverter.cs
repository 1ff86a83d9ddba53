using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Extensions.Images;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Converts an image key that is a colour into an image: a list of <see cref="ImageGeometryColor"/> gives each
    /// geometry filled with its colour, drawn in list order; a WPF or <see cref="System.Drawing.Color"/> gives a square
    /// filled with that colour.
    /// </summary>
    public class ColorToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Gives a frozen <see cref="DrawingImage"/> of the colour key; any other value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var group = new DrawingGroup();
            switch (value)
            {
                case IEnumerable<ImageGeometryColor> layers:
                    foreach (var layer in layers)
                    {
                        if (layer.Geometry != null)
                            group.Children.Add(new GeometryDrawing(new SolidColorBrush(layer.Color), null, layer.Geometry));
                    }
                    break;
                case Color color:
                    group.Children.Add(SquareOf(color));
                    break;
                case System.Drawing.Color color:
                    group.Children.Add(SquareOf(Color.FromArgb(color.A, color.R, color.G, color.B)));
                    break;
                default:
                    return null;
            }

            var image = new DrawingImage(group);
            image.Freeze();
            return image;
        }

        /// <summary>
        /// An image does not convert back into its key.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static GeometryDrawing SquareOf(Color color)
        {
            return new GeometryDrawing(new SolidColorBrush(color), null, new RectangleGeometry(new Rect(0, 0, 16, 16)));
        }
    }
}
