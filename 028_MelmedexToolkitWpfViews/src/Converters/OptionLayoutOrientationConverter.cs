/*
 * Casts the boxed option orientation to WPF's Orientation and back, keeping the number, so the
 * option enum's values have to line up with Horizontal and Vertical. A null or other-typed value
 * makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional converter for the orientation mode.
    /// </summary>
    public class OptionLayoutOrientationConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Orientation)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionLayoutOrientation)value;
        }
    }
}
