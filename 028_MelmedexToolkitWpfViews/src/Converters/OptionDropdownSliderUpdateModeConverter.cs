using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionDropdownSliderUpdateMode"/> into <see cref="MelmedexDropdownSliderUpdateMode"/>
    /// </summary>
    public class OptionDropdownSliderUpdateModeConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionDropdownSliderUpdateMode"/> into a <see cref="MelmedexDropdownSliderUpdateMode"/>.
        /// </summary>
        /// <param name="value">The mode.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The mode object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying numeric value. OptionDropdownSliderUpdateMode and
            // MelmedexDropdownSliderUpdateMode must give matching members the same numbers.
            return (MelmedexDropdownSliderUpdateMode)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexDropdownSliderUpdateMode"/> into an <see cref="OptionDropdownSliderUpdateMode"/>.
        /// </summary>
        /// <param name="value">The mode.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The mode object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // This reverse cast relies on the same numeric alignment between the two enums.
            return (OptionDropdownSliderUpdateMode)value;
#pragma warning restore IDE0007
        }
    }
}
