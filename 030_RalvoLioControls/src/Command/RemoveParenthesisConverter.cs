using System;
using System.Globalization;
using System.Windows.Data;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// Converts a text such as a mnemonic "(S)" to the text without its parentheses, "S".
    /// </summary>
    public class RemoveParenthesisConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text == null)
            {
                return value;
            }
            return text.Replace("(", string.Empty).Replace(")", string.Empty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
