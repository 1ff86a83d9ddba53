/*
 * Exposes a typed Value over the inherited Text, converting through a TConverter created once per
 * instance. Reading Value parses Text each time, so text the converter cannot parse can make the
 * getter throw.
 */
using System.ComponentModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionTypedTextBoxViewModel<T, TConverter> : OptionTextBoxViewModel where TConverter : TypeConverter, new()
    {
        private readonly TConverter _converter;

        public OptionTypedTextBoxViewModel()
        {
            _converter = new TConverter();
        }

        public T Value
        {
            get
            {
                return (T)_converter.ConvertFromString(Text);
            }
            set
            {
                Text = _converter.ConvertToString(value);
            }
        }
    }
}
