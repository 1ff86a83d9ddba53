using System;
using System.Globalization;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// The default converter between the numbers of the toolkit's numeric controls and the text they show:
    /// numbers become text with the format provider given as parameter (a <see cref="Extensions.DoubleFormatter"/>),
    /// text is parsed back to a number in the culture.
    /// </summary>
    public class DisplayUnitConverter : IValueConverter
    {
        /// <summary>
        /// The shared instance.
        /// </summary>
        public static readonly DisplayUnitConverter Instance = new DisplayUnitConverter();

        /// <summary>
        /// Converts a number to text, formatted by the parameter when it is a format provider.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (parameter is IFormatProvider provider)
            {
                return string.Format(provider, "{0}", value);
            }

            return System.Convert.ToString(value, culture);
        }

        /// <summary>
        /// Parses text to a number of <paramref name="targetType"/> (double when it is not a number type);
        /// text that is no number is returned unchanged, so validation can reject it.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string text && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out double number))
            {
                Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
                return type == typeof(double) || type == typeof(object)
                    ? number
                    : System.Convert.ChangeType(number, type, culture);
            }

            return value;
        }
    }
}
