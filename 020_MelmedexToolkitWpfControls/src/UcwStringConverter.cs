using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Lets content properties be set from text (in XAML): the text becomes a <see cref="TextBlock"/> showing it.
    /// </summary>
    public class UcwStringConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                return new TextBlock { Text = text };
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
