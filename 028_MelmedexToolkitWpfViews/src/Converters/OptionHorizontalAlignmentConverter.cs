using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converts between <see cref="OptionHorizontalAlignment"/> and <see cref="HorizontalAlignment"/>.
    /// </summary>
    public class OptionHorizontalAlignmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A direct enum cast: the members of OptionHorizontalAlignment stand in the order and with
            // the numbers of HorizontalAlignment.
            return (HorizontalAlignment)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionHorizontalAlignment)value;
        }
    }
}
