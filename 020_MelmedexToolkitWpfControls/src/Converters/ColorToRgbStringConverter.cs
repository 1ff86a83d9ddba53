using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Converts a colour into the text of its red, green and blue values ("255, 128, 0"), the name the colour
    /// palette gives a colour when no name callback is set.
    /// </summary>
    public class ColorToRgbStringConverter : IValueConverter
    {
        /// <summary>
        /// The "R, G, B" text of a WPF or <see cref="System.Drawing.Color"/>; any other value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case Color color:
                    return Format(color.R, color.G, color.B, culture);
                case System.Drawing.Color color:
                    return Format(color.R, color.G, color.B, culture);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads "R, G, B" back into an opaque colour; text that does not hold three byte values gives
        /// <see cref="Binding.DoNothing"/>.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parts = (value as string)?.Split(',');
            if (parts == null || parts.Length != 3)
                return Binding.DoNothing;
            var channels = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                if (!byte.TryParse(parts[i].Trim(), NumberStyles.Integer, culture ?? CultureInfo.CurrentCulture, out channels[i]))
                    return Binding.DoNothing;
            }
            return Color.FromRgb(channels[0], channels[1], channels[2]);
        }

        private static string Format(byte r, byte g, byte b, CultureInfo culture)
        {
            return string.Format(culture ?? CultureInfo.CurrentCulture, "{0}, {1}, {2}", r, g, b);
        }
    }
}
