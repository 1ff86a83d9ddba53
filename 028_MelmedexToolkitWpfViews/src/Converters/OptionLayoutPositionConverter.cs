/*
 * Casts the boxed layout position to WPF's Dock, keeping the number, so option values have to line
 * up with Dock's Left, Top, Right and Bottom, 0 to 3. Converting back is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter between <see cref="OptionLayoutPosition"/> and <see cref="Dock"/>.
    /// </summary>
    public class OptionLayoutPositionConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Dock)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
