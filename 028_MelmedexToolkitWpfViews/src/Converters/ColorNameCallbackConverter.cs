/*
 * Adapts a color-naming callback between the two color types. Convert wraps a function taking a
 * System.Drawing color into one taking a WPF media color, and ConvertBack does the reverse. Both
 * wrappers route the color through one shared ColorConverter instance, each using the opposite
 * direction of that converter, with invariant culture.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls.Converters;

using Drawing = System.Drawing;
using Media = System.Windows.Media;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Provides conversion callback from drawing color to string to media color to string.
    /// </summary>
    public class ColorNameCallbackConverter : IValueConverter
    {
        private readonly ColorConverter _colorConverter = new ColorConverter();

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Func<Drawing.Color, string> input)
            {
                // The color conversion runs each time the returned delegate is invoked, not when
                // Convert runs, and the delegate keeps the captured input callback alive.
                return new Func<Media.Color, string>(color => input.Invoke((Drawing.Color)_colorConverter.ConvertBack(color, null, null, CultureInfo.InvariantCulture)));
            }

            return null;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Func<Media.Color, string> input)
            {
                return new Func<Drawing.Color, string>(color => input.Invoke((Media.Color)_colorConverter.Convert(color, null, null, CultureInfo.InvariantCulture)));
            }

            // A value that is not the matching function type gives null, in either direction.
            return null;
        }
    }
}
