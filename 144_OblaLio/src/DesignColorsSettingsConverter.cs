using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows the design colors in the property grid as an expandable entry with no text of its own.
    /// </summary>
    internal class DesignColorsSettingsConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DesignColorsSettings)
                return string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
