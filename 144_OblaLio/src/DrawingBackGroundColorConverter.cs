using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows the drawing background in the property grid as an expandable entry with no text of its own.
    /// </summary>
    internal class DrawingBackGroundColorConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is DrawingBackGroundColor)
                return string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
