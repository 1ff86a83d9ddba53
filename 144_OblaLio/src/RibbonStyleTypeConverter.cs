using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Converts a RibbonStyle to the label the appearance options' style combo shows: the resource string
    /// "RibbonStyle" + member name where the resources hold one, else the name.
    /// </summary>
    public class RibbonStyleTypeConverter : EnumConverter
    {
        public RibbonStyleTypeConverter()
            : base(typeof(RibbonStyle))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is RibbonStyle style)
            {
                string name = style.ToString();
                return Properties.Resources.ResourceManager.GetString("RibbonStyle" + name, culture) ?? name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
