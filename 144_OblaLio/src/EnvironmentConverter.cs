using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows a rendering environment in the property grid by its file's name (nothing when none is
    /// set); the file is chosen with the EnvironmentEditor.
    /// </summary>
    internal class EnvironmentConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is EnvironmentProxy)
            {
                var environment = (EnvironmentProxy)value;
                return environment.IsEmpty ? string.Empty : System.IO.Path.GetFileName(environment.Path);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
