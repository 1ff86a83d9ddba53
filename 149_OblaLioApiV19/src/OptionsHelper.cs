/*
 * Fills an object's public instance properties from their DefaultValue attributes by reflection.
 * Options calls it from its parameterless constructor. Properties without the attribute are left
 * untouched.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace OblaLio.Api.V19
{
    internal static class OptionsHelper
    {
        public static void SetDefaults(this object options)
        {
            foreach (var property in options.GetType().GetProperties(BindingFlags.Instance|BindingFlags.Public))
            {
                var defaultValueAttribute = property.GetCustomAttribute<DefaultValueAttribute>();
                if (defaultValueAttribute != null)
                {
                    var value = defaultValueAttribute.Value;

                    // convert the default value to the appropriate type
                    var s = value as string;
                    // String defaults are converted to the property's type; for example "White" on
                    // a Color property becomes the named color. A string property goes through the
                    // string converter.
                    if (s != null)
                    {
                        var typeConverterAttribute = TypeDescriptor.GetConverter(property.PropertyType);
                        if (typeConverterAttribute != null)
                            value = typeConverterAttribute.ConvertFromString(s);
                    }

                    // instantiate the default value if it's a type
                    var type = value as Type;
                    // A Type default stands for a new instance of that type, built with its
                    // parameterless constructor. The final value is then set through the
                    // property's setter, so any validation in the setter runs.
                    if (type != null)
                        value = Activator.CreateInstance(type);

                    // now set the value onto the options object
                    property.SetValue(options, value);
                }
            }
        }
    }
}
