/*
 * Maps the view-model indicator treatment to the control's indicator treatment, and back, by
 * casting the boxed enum, so the number carries over and both enums have to keep matching values.
 * A null or other-typed value makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional converter for the indicator treatment.
    /// </summary>
    public class OptionIndicatorTreatmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (MelmedexIndicatorTreatment)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionIndicatorTreatment)value;
        }
    }
}
