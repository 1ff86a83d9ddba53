using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.Views.Converters;

namespace Melmedex.Toolkit.Wpf.Controls.Options
{
    /// <summary>
    /// Turns a view model's display value callbacks (<see cref="OptionDisplayValueConverter"/>) into the value converter
    /// a control formats and parses its values with; without callbacks, the plain unit converter.
    /// </summary>
    public class OptionDisplayValueConverterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is OptionDisplayValueConverter callbacks
                ? new OptionDisplayValueCallbackConverter(callbacks)
                : (IValueConverter)DisplayUnitConverter.Instance;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
