/*
 * Casts the boxed option menu item treatment to the control's menu item treatment and back,
 * keeping the number, so both enums have to keep matching values. A null or other-typed value
 * makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Optional menu item treatment converter.
    /// </summary>
    public class OptionMenuItemTreatmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (MelmedexMenuItemTreatment)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (OptionMenuItemTreatment)value;
        }
    }
}
