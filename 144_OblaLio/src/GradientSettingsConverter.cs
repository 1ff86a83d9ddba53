using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows the background gradient in the property grid by its type's name and expands to its two colors.
    /// </summary>
    internal class GradientSettingsConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is GradientSettings)
                return ((GradientSettings)value).GradientTypeName;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
