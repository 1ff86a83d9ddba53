/*
 * Resets every public instance property that carries a DefaultValueAttribute to that default,
 * using reflection; the options classes call it from their parameterless constructors.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace OblaLio.Api.V13
{
    internal static class OptionsHelper
    {
        public static void SetDefaults(this object options)
        {
            foreach (PropertyInfo property in options.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                DefaultValueAttribute defaultValue = property.GetCustomAttribute<DefaultValueAttribute>();
                if (defaultValue != null)
                {
                    object value = defaultValue.Value;
                    string str = value as string;
                    // String defaults are parsed by the property type's converter, so
                    // [DefaultValue("White")] becomes a Color, while a (string)null default skips
                    // conversion and sets null.
                    if (str != null)
                    {
                        TypeConverter converter = TypeDescriptor.GetConverter(property.PropertyType);
                        if (converter != null)
                        {
                            value = converter.ConvertFromString(str);
                        }
                    }
                    // A Type default is instantiated with its parameterless constructor rather
                    // than assigned as a Type.
                    Type type = value as Type;
                    if (type != null)
                    {
                        value = Activator.CreateInstance(type);
                    }
                    property.SetValue(options, value, null);
                }
            }
        }
    }
}
