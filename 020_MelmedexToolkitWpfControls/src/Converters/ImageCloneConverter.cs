using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Gives a copy of an image (any <see cref="Freezable"/> image source), so that the collaboration control can
    /// show one reviewer's image in more than one place, each place sizing its own copy.
    /// </summary>
    public class ImageCloneConverter : IValueConverter
    {
        /// <summary>
        /// A copy of the image; a value that is no <see cref="Freezable"/> is handed on as it is.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Clone(value);
        }

        /// <summary>
        /// A copy does not convert back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        internal static object Clone(object value)
        {
            return value is Freezable freezable ? freezable.Clone() : value;
        }
    }
}
