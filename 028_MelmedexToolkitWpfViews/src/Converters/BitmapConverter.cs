/*
 * Converts a System.Drawing bitmap bound from a view model into a WPF image source through the
 * ToImageSource extension, for one-way bindings only.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Extensions;

using Drawing = System.Drawing;
using Media = System.Windows.Media;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Provides conversion from drawing bitmaps to image sources.
    /// </summary>
    public class BitmapConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Drawing.Bitmap bitmap)
            {
                return bitmap.ToImageSource();
            }

            // Any other value, null included, yields null, so the bound image shows nothing.
            return null;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No conversion back exists; a binding that writes a value back throws here.
            throw new NotImplementedException();
        }
    }
}
