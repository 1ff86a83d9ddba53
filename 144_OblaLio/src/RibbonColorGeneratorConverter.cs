using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Converts a RibbonColorGenerator to the label the appearance options' generator combo shows: the
    /// resource string "RibbonColorGenerator" + member name where the resources hold one, else the name.
    /// </summary>
    public class RibbonColorGeneratorConverter : EnumConverter
    {
        public RibbonColorGeneratorConverter()
            : base(typeof(RibbonColorGenerator))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is RibbonColorGenerator generator)
            {
                string name = generator.ToString();
                return Properties.Resources.ResourceManager.GetString("RibbonColorGenerator" + name, culture) ?? name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
