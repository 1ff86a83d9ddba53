using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionExpanderTreatment"/> into <see cref="MelmedexExpanderTreatment"/>
    /// </summary>
    public class OptionExpanderTreatmentConverter: IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionExpanderTreatment"/> into a <see cref="MelmedexExpanderTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast maps by underlying value. Anything that is not an OptionExpanderTreatment,
            // including null, becomes PanelHeader.
            if (value is OptionExpanderTreatment)
            {
                return (MelmedexExpanderTreatment)value;
            }

            // PanelHeader is the default when the input is missing or of another type.
            return MelmedexExpanderTreatment.PanelHeader;
        }

        /// <summary>
        /// Converts a <see cref="MelmedexExpanderTreatment"/> into an <see cref="OptionExpanderTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The reverse cast uses the same numeric alignment, and other input falls back to
            // PanelHeader as well.
            if (value is MelmedexExpanderTreatment)
            {
                return (OptionExpanderTreatment)value;
            }

            return OptionExpanderTreatment.PanelHeader;
        }
    }
}
