using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions.Events;

namespace Melmedex.Toolkit.Wpf.Controls.Converters
{
    /// <summary>
    /// Wraps a converter: tells of each value converted back (<see cref="ConvertingBack"/>) before handing it on, and,
    /// while <see cref="InjectedValue"/> is set, shows that value instead of the converted one.
    /// </summary>
    public class InterceptValueConverter : IValueConverter
    {
        /// <summary>
        /// Raised with the value about to be converted back.
        /// </summary>
        public event EventHandler<ValueEventArgs<object>> ConvertingBack;

        /// <summary>
        /// The converter the values are handed on to.
        /// </summary>
        public IValueConverter Converter { get; set; }

        /// <summary>
        /// When not null, what <see cref="Convert"/> returns in place of the converted value.
        /// </summary>
        public object InjectedValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (InjectedValue != null)
            {
                return InjectedValue;
            }

            return Converter != null ? Converter.Convert(value, targetType, parameter, culture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ConvertingBack?.Invoke(this, new ValueEventArgs<object>(value));
            return Converter != null ? Converter.ConvertBack(value, targetType, parameter, culture) : value;
        }
    }
}
