using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Shows the paper as one expandable row captioned with the paper's name, with its width and
    /// height as sub-rows. A name can be picked from the known papers or typed: the text is handed
    /// on as it is, and PrintOptions.SetPaperSize looks the name up (an unknown name leaves the
    /// paper as it was).
    /// </summary>
    public class PaperSizeProxyConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(PaperSizeProxy))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            PaperSizeProxy proxy = value as PaperSizeProxy;
            if (destinationType == typeof(string) && proxy != null)
            {
                return proxy.name;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return value;
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Names other than the listed ones may be typed.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(GraphicsSceneContext.PaperSizes.Keys.ToArray());
        }
    }
}
