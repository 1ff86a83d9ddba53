using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.Views.Converters;

namespace Melmedex.Toolkit.Wpf.Controls.Options
{
    /// <summary>
    /// Turns a view model's selector of display value callbacks (by suffix index) into a selector of the value
    /// converters a control formats and parses its values with. No selector stays null.
    /// </summary>
    public class OptionDisplayValueSelectorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Func<int, OptionDisplayValueConverter> selector))
            {
                return null;
            }

            // The callback converter falls back to the unit converter for a callback that is not set.
            return new Func<int, IValueConverter>(index => new OptionDisplayValueCallbackConverter(selector(index)));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
