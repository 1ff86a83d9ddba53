/*
 * A TypeConverter base class that converts values to and from display strings through a dictionary
 * subclasses fill with AddMapping in their constructors. Converting to a string looks the value
 * up. Converting from a string first searches the mapped strings, then tries the base conversion,
 * and then compares each key's ToString. The mapped keys form an exclusive list of standard
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    public abstract class MappedEnumConverter : MappedItemConverter<Enum>
    {
        protected MappedEnumConverter()
        {
        }
    }

    public abstract class MappedItemConverter<T> : TypeConverter
    {
        private readonly Dictionary<T, string> map;

        protected void AddMapping(T structVal, string stringVal)
        {
            // Dictionary.Add throws ArgumentException for a duplicate value; duplicate strings are
            // accepted, but ConvertFrom then returns whichever key the scan meets first.
            map.Add(structVal, stringVal);
        }

        protected IDictionary<T, string> Map
        {
            get { return map; }
        }

        protected MappedItemConverter()
        {
            map = new Dictionary<T, string>();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (TypeHelper.IsString(sourceType))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string str;
            // The cast throws InvalidCastException when value is not a T; unmapped values and
            // non-string destinations fall through to the base converter.
            if (TypeHelper.IsString(destinationType) && value != null && map.TryGetValue((T)value, out str))
                return str;
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                foreach (KeyValuePair<T, string> pair in map)
                {
                    // A linear, case-sensitive scan: "Sheet Metal" finds its key but "sheet metal"
                    // does not.
                    if (pair.Value == (string)value)
                        return pair.Key;
                }
            }
            try
            {
                // The base converter throws NotSupportedException for conversions it cannot do;
                // the fallback then accepts a key's own ToString, such as an enum member's name. A
                // value that is not a string makes the cast in the fallback throw
                // InvalidCastException instead.
                return base.ConvertFrom(context, culture, value);
            }
            catch (NotSupportedException)
            {
                foreach (KeyValuePair<T, string> pair in map)
                {
                    if (pair.Key.ToString() == (string)value)
                        return pair.Key;
                }
                throw;
            }
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(map.Keys);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True limits choices to the mapped keys.
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
