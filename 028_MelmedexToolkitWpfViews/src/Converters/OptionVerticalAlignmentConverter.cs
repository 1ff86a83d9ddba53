using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converts between <see cref="OptionVerticalAlignment"/> and <see cref="VerticalAlignment"/>.
    /// </summary>
    public class OptionVerticalAlignmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A direct enum cast: the members of OptionVerticalAlignment stand in the order and with
            // the numbers of VerticalAlignment.
            return (VerticalAlignment)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionVerticalAlignment)value;
        }
    }
}
