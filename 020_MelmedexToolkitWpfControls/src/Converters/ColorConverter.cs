using System;
using System.Globalization;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="System.Drawing.Color"/> into the <see cref="System.Windows.Media.Color"/> of the same
    /// channels, and a media color back into a drawing color.
    /// </summary>
    public class ColorConverter : IValueConverter
    {
        /// <summary>
        /// Gives the media color of a drawing color; any other value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Drawing.Color color)
            {
                return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
            }

            return null;
        }

        /// <summary>
        /// Gives the drawing color of a media color; any other value gives an empty color.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Windows.Media.Color color)
            {
                return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
            }

            return System.Drawing.Color.Empty;
        }
    }
}
