using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionContextMenuTreatment"/> into <see cref="MelmedexContextMenuTreatment"/>
    /// </summary>
    public class OptionContextMenuTreatmentConverter: IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionContextMenuTreatment"/> into a <see cref="MelmedexContextMenuTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying value only. OptionContextMenuTreatment and
            // MelmedexContextMenuTreatment must keep identical numbering, or the menu style
            // silently changes.
            return (MelmedexContextMenuTreatment)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexContextMenuTreatment"/> into an <see cref="OptionContextMenuTreatment"/>.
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
            return (OptionContextMenuTreatment)value;
#pragma warning restore IDE0007
        }
    }
}
