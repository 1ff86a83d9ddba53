/*
 * Lets the type-descriptor system turn strings into ProjectedAreaValidationValue instances and
 * back. It uses TryParse and the invariant ToString form.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio.UserInterface
{
    public class ProjectedAreaValidationValueConverter : System.ComponentModel.StringConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
            {
                ProjectedAreaValidationValue par;
                // Parsing uses the invariant culture regardless of the culture argument. An
                // unparsable string converts to null instead of throwing.
                if (ProjectedAreaValidationValue.TryParse(stringValue, CultureInfo.InvariantCulture, out par))
                    return par;
                return null;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            // A null value goes to the base converter.
            if (destinationType == typeof(string) && value != null)
                return value != null ? value.ToString() : string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

}
