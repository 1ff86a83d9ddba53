using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionHorizontalScrollPosition"/> into <see cref="MelmedexHorizontalScrollPosition"/>
    /// </summary>
    public class OptionHorizontalScrollPositionConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionHorizontalScrollPosition"/> into a <see cref="MelmedexHorizontalScrollPosition"/>.
        /// </summary>
        /// <param name="value">The position.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The position object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying numeric value. OptionHorizontalScrollPosition and
            // MelmedexHorizontalScrollPosition must give matching members the same numbers.
            return (MelmedexHorizontalScrollPosition)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexHorizontalScrollPosition"/> into an <see cref="OptionHorizontalScrollPosition"/>.
        /// </summary>
        /// <param name="value">The position.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The position object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // This reverse cast relies on the same numeric alignment between the two enums.
            return (OptionHorizontalScrollPosition)value;
#pragma warning restore IDE0007
        }
    }
}
