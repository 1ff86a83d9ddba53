/*
 * Casts a boxed option line type to the control geometry's line type and back. The number carries
 * over unchanged, so the two enums have to keep matching values member for member. Null or a value
 * of another type makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter between <see cref="OptionLineType"/> and <see cref="MelmedexLineType"/>.
    /// </summary>
    public class OptionLineTypeConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (MelmedexLineType)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionLineType)value;
        }
    }
}
