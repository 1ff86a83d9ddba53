using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting to specialized display value.
    /// </summary>
    public partial class OptionSpecializedDisplayValueCallbackConverter : IValueConverter
    {
        /// <summary>
        /// The callbacks object is supplied through the internal constructor, so instances are
        /// created from within this assembly rather than in XAML.
        /// </summary>
        private readonly OptionSpecializedDisplayValueConverter _callbacks;

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionSpecializedDisplayValueCallbackConverter"/> class.
        /// </summary>
        internal OptionSpecializedDisplayValueCallbackConverter(OptionSpecializedDisplayValueConverter callbacks)
        {
            _callbacks = callbacks;
        }

        /// <summary>
        /// Converts a value to its display text with the user's callback; without one, the value's own text.
        /// The parameter, when it is a format provider, formats the text; else the culture does.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var provider = parameter as System.IFormatProvider ?? culture;
            return _callbacks.ToDisplayString != null
                ? _callbacks.ToDisplayString(value, provider)
                : System.Convert.ToString(value, provider);
        }

        /// <summary>
        /// Converts display text back to a value with the user's callback; without one, the text is given back.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (_callbacks.FromDisplayString != null && value is string text)
            {
                return _callbacks.FromDisplayString(text, parameter as System.IFormatProvider ?? culture);
            }

            return value;
        }
    }
}
