using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="System.Drawing.Color"/> of a view model into a <see cref="SolidColorBrush"/>
    /// of that color, and a solid brush back into its color.
    /// </summary>
    public class SolidColorBrushConverter : IValueConverter
    {
        /// <summary>
        /// Gives a brush of the color; any other value gives null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Drawing.Color color)
            {
                return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
            }

            return null;
        }

        /// <summary>
        /// Gives the color of a solid brush; any other value gives an empty color.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SolidColorBrush brush)
            {
                return System.Drawing.Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B);
            }

            return System.Drawing.Color.Empty;
        }
    }
}
