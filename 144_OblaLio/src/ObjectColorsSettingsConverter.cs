using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows the object colors in the property grid as an expandable entry with no text of its own.
    /// </summary>
    internal class ObjectColorsSettingsConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ObjectColorsSettings)
                return string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
