/*
 * Turns a System.Drawing bitmap into a WPF image source through the ToImageSource extension so a
 * binding can show it. Any other value, including null, passes through unchanged, and converting
 * back is not supported.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional converter from a bitmap to an image source.
    /// </summary>
    public class OptionImageSourceConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Bitmap bitmap)
            {
                return bitmap.ToImageSource();
            }

            return value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
