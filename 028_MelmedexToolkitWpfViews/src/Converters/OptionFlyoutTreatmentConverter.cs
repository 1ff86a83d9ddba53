using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionFlyoutTreatment"/> into <see cref="MelmedexFlyoutLayoutTreatment"/>
    /// </summary>
    public class OptionFlyoutTreatmentConverter: IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionFlyoutTreatment"/> into a <see cref="MelmedexFlyoutLayoutTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying numeric value. OptionFlyoutTreatment and
            // MelmedexFlyoutLayoutTreatment must give matching members the same numbers.
            return (MelmedexFlyoutLayoutTreatment)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexFlyoutLayoutTreatment"/> into an <see cref="OptionFlyoutTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // This reverse cast relies on the same numeric alignment between the two enums.
            return (OptionFlyoutTreatment)value;
#pragma warning restore IDE0007
        }
    }
}
