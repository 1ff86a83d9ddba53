/*
 * Formats and parses double values with a chosen standard numeric format. The decimal and group
 * separators can be set in place of the current culture's. FormatValue and Parse both apply the
 * static helpers to a writable clone of CurrentCulture, so both directions use the same
 * separators. Each style is stored as an ExtensibleEnum, and its property reports None when the
 * stored value is unknown. With None the helpers keep the culture's defaults or the general
 * format.
 */
using System;
using System.Globalization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class NumberFieldFormat : FieldFormat, INumberFieldFormat
    {
        ExtensibleEnum<NumberStyle> style = NumberStyle.None;
        ExtensibleEnum<NumberDecimalStyle> decimalStyle = NumberDecimalStyle.None;
        ExtensibleEnum<NumberGroupStyle> groupStyle = NumberGroupStyle.None;

        /// <summary>
        /// Maps the style to a standard .NET format string. None and Decimal both give the general
        /// G format, and a style outside the listed cases gives an empty string. For example,
        /// 1234.5 with Number style, Comma decimal and Period group, in a culture with two decimal
        /// digits and groups of three, yields 1.234,50.
        /// </summary>
        public static string GetFormattedDouble(double value, NumberStyle style, CultureInfo info)
        {
            switch (style)
            {
                case NumberStyle.None:
                    return value.ToString("G", info);
                case NumberStyle.Currency:
                    return value.ToString("C", info);
                case NumberStyle.Decimal:
                    return value.ToString("G", info);
                case NumberStyle.Exponent:
                    return value.ToString("E", info);
                case NumberStyle.Fixed:
                    return value.ToString("F", info);
                case NumberStyle.Number:
                    return value.ToString("N", info);
                case NumberStyle.Percent:
                    return value.ToString("P", info);
                default: return "";
            }
        }

        /// <summary>
        /// Sets one separator for currency, number and percent formatting alike. None, or any
        /// unlisted style, leaves the culture's separators unchanged. The culture passed in must be
        /// writable.
        /// </summary>
        public static void SetDecimalStyle(NumberDecimalStyle style, CultureInfo info)
        {
            switch (style)
            {
                case NumberDecimalStyle.Comma:
                    info.NumberFormat.CurrencyDecimalSeparator = ",";
                    info.NumberFormat.NumberDecimalSeparator = ",";
                    info.NumberFormat.PercentDecimalSeparator = ",";
                    return;
                case NumberDecimalStyle.Period:
                    info.NumberFormat.CurrencyDecimalSeparator = ".";
                    info.NumberFormat.NumberDecimalSeparator = ".";
                    info.NumberFormat.PercentDecimalSeparator = ".";
                    return;
                case NumberDecimalStyle.Space:
                    info.NumberFormat.CurrencyDecimalSeparator = " ";
                    info.NumberFormat.NumberDecimalSeparator = " ";
                    info.NumberFormat.PercentDecimalSeparator = " ";
                    return;
                default: return;
            }
        }

        /// <summary>
        /// Group separators follow the same pattern, but with no space option; None leaves the
        /// culture's group separator as it is.
        /// </summary>
        public static void SetGroupStyle(NumberGroupStyle style, CultureInfo info)
        {
            switch (style)
            {
                case NumberGroupStyle.Apostrophe:
                    info.NumberFormat.CurrencyGroupSeparator = "'";
                    info.NumberFormat.NumberGroupSeparator = "'";
                    info.NumberFormat.PercentGroupSeparator = "'";
                    return;
                case NumberGroupStyle.Comma:
                    info.NumberFormat.CurrencyGroupSeparator = ",";
                    info.NumberFormat.NumberGroupSeparator = ",";
                    info.NumberFormat.PercentGroupSeparator = ",";
                    return;
                case NumberGroupStyle.Period:
                    info.NumberFormat.CurrencyGroupSeparator = ".";
                    info.NumberFormat.NumberGroupSeparator = ".";
                    info.NumberFormat.PercentGroupSeparator = ".";
                    return;
                default: return;
            }

        }

        public override string FormatValue(object value)
        {
            if (value == null) return "";
            // Only double values are styled, so an int 5 is shown as 5 by ToString.
            if (!(value is double)) return value.ToString();

            // CurrentCulture may be read-only, and changing it would affect the whole thread. The
            // clone is writable, and the separator changes stay local to this call.
            CultureInfo info = (CultureInfo.CurrentCulture.Clone() as CultureInfo);
            SetDecimalStyle(this.NumberDecimalStyle, info);
            SetGroupStyle(this.NumberGroupStyle, info);

            return GetFormattedDouble((double)value, this.NumberStyle, info);
        }

        public override object Parse(string value)
        {
            if (value == null) return null;
            double number;
            try
            {
                // Uses the current culture with the separators chosen for formatting, so styled
                // output reads back with the same separators.
                CultureInfo info = (CultureInfo.CurrentCulture.Clone() as CultureInfo);
                SetDecimalStyle(this.NumberDecimalStyle, info);
                SetGroupStyle(this.NumberGroupStyle, info);
                number = double.Parse(value, info);
            }
            catch ( Exception x)
            {
                throw x;
            }
            return number;
        }
        public override bool Compare(IFieldFormat other)
        {
            if (!base.Compare(other)) return false;
            INumberFieldFormat o = other as INumberFieldFormat;
            // The base check ensures other has this exact type, so the as cast succeeds, and all
            // three styles must then match.
            return this.NumberDecimalStyle == o.NumberDecimalStyle && this.NumberGroupStyle == o.NumberGroupStyle && this.NumberStyle == o.NumberStyle;
        }

        public NumberStyle NumberStyle
        {
            get 
            {
                if (style.HasUnknownValue)
                    return NumberStyle.None;
                return (NumberStyle)style;
            }
            set { style = value; }
        }
        public NumberDecimalStyle NumberDecimalStyle
        {
            get 
            {
                if (decimalStyle.HasUnknownValue)
                    return NumberDecimalStyle.None;
                return (NumberDecimalStyle)decimalStyle;
            }
            set { decimalStyle = value; }
        }
        public NumberGroupStyle NumberGroupStyle
        {
            get 
            {
                if (groupStyle.HasUnknownValue)
                    return NumberGroupStyle.None;
                return (NumberGroupStyle)groupStyle;
            }
            set { groupStyle = value; }
        }
    }
}
