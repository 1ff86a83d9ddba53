/*
 * Converts between the view-model OptionTextAlignment and WPF TextAlignment in both directions by
 * casting, so values map by their numeric value, not by name.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// An options converter for instantiates of <see cref="Controls.TabularInput.MelmedexTabularInputTextBoxColumn"/>, <see cref="Controls.TabularInput.MelmedexTabularInputNumericTextBoxColumn"/>.
    /// </summary>
    public class OptionTextAlignmentConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs value to be a boxed enum whose numbering lines up with
            // TextAlignment; a null or unrelated type throws here.
            return (TextAlignment)value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Mirrors Convert: the incoming TextAlignment is recast to OptionTextAlignment by
            // number.
            return (OptionTextAlignment)value;
        }
    }
}
