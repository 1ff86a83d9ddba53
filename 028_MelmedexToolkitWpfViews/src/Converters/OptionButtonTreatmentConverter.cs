using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionButtonTreatment"/> into <see cref="MelmedexButtonTreatment"/>
    /// </summary>
    public class OptionButtonTreatmentConverter: IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionButtonTreatment"/> into a <see cref="MelmedexButtonTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The mapping works by underlying value. OptionButtonTreatment and
            // MelmedexButtonTreatment must declare matching numbers for matching members, or
            // buttons get the wrong treatment.
            return (MelmedexButtonTreatment)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexButtonTreatment"/> into an <see cref="OptionButtonTreatment"/>.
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
            return (OptionButtonTreatment)value;
#pragma warning restore IDE0007
        }
    }
}
