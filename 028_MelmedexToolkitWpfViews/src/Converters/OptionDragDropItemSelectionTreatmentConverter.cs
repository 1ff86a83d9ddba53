using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionDragDropItemSelectionTreatment"/> into <see cref="MelmedexDragDropItemSelectionTreatment"/>
    /// </summary>
    public class OptionDragDropItemSelectionTreatmentConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionDragDropItemSelectionTreatment"/> into a <see cref="MelmedexDragDropItemSelectionTreatment"/>.
        /// </summary>
        /// <param name="value">The treatment.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The treatment object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying numeric value. OptionDragDropItemSelectionTreatment and
            // MelmedexDragDropItemSelectionTreatment must give matching members the same numbers.
            return (MelmedexDragDropItemSelectionTreatment)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="MelmedexDragDropItemSelectionTreatment"/> into an <see cref="OptionDragDropItemSelectionTreatment"/>.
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
            return (OptionDragDropItemSelectionTreatment)value;
#pragma warning restore IDE0007
        }
    }
}
