using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Turns an <see cref="Orientation"/> into the other one (horizontal into vertical and back).
    /// </summary>
    public class InverseOrientationConveter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Orientation orientation && orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
