using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// Abstract base class for converting from a specific type to a multiple double representation and back.
    /// </summary>
    public abstract class XmlDoubleValuesConverter<T> : StringConverter
    {
        /// <summary>
        /// Converts the given value to doubles.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The collection of doubles contained in the given value.</returns>
        public abstract IEnumerable<double> ConvertToDoubles(T value);

        /// <summary>
        /// Tries to convert the input doubles into a "real" value.
        /// </summary>
        /// <param name="values">The doubles converted from a string representation.</param>
        /// <param name="result">On sucess, the converted result.</param>
        /// <returns>If it could do the conversion.</returns>
        public virtual bool TryConvertFromDoubles(double[] values, out T result)
        {
            // Default fails, so unsupported input falls through to the base converter.
            result = default(T);
            return false;
        }

        /// <see cref="TypeConverter.CanConvertFrom(ITypeDescriptorContext,System.Type)"/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (TypeHelper.IsString(sourceType))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <see cref="TypeConverter.ConvertFrom(ITypeDescriptorContext,CultureInfo,object)"/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            if (strValue != null)
            {
                // Blank or whitespace-only text yields default(T) without parsing.
                if (strValue.Trim() == string.Empty)
                    return default(T);

                // Spaces, commas and parentheses all separate numbers, so "(1, 2 3)" parses as 1,
                // 2, 3.
                string[] pieces = strValue.Split(" ,()".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // XmlConvert parses culture-invariantly and throws on a non-numeric piece.
                double[] d = pieces.Select(p => XmlConvert.ToDouble(p)).ToArray();
                T resultT;
                if (TryConvertFromDoubles(d, out resultT))
                    return resultT;
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext,CultureInfo,object,Type)"/>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (TypeHelper.IsString(destinationType) && value != null)
            {
                // A value already of type string is returned unchanged rather than cast to T.
                if (value is string)
                    return value;
                T t = (T)value;
                StringBuilder sb = new StringBuilder();
                foreach (double i in ConvertToDoubles(t))
                {
                    if (sb.Length > 0)
                        sb.Append(' ');
                    // Values are space-separated and culture-invariant, so output parses back
                    // through ConvertFrom, e.g. "1 2.5 3".
                    sb.Append(XmlConvert.ToString(i));
                }
                return sb.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
