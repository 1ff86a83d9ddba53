using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows the highlight colors in the property grid by their scheme's name and expands to the colors.
    /// </summary>
    internal class HighlightColorsSettingsConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is HighlightColorsSettings)
                return ((HighlightColorsSettings)value).SchemeName;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
