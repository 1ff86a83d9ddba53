using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Lengths held in metres, converted to, shown in and read from the units given.
    /// </summary>
    public static class Length
    {
        /// <summary>The length in the shown units of <paramref name="units"/>.</summary>
        public static double ConvertTo(double systemValue, IUnits units)
        {
            return systemValue * units.LengthFactor;
        }

        /// <summary>The length in metres of a value in the shown units of <paramref name="units"/>.</summary>
        public static double ConvertFrom(double userValue, IUnits units)
        {
            return userValue / units.LengthFactor;
        }

        /// <summary>
        /// The length in the shown units, rounded to their decimal places, with the unit symbol
        /// when <paramref name="includeLabel"/> is set. Feet and inches show as 1' 6".
        /// </summary>
        public static string Format(double value, IUnits units, bool includeLabel = true)
        {
            LengthProperties properties = units.LengthProperties;
            if (properties.Type == LengthType.FeetAndInches)
            {
                double inches = Math.Round(Math.Abs(value) / 0.0254, properties.DecimalPlaces);
                double feet = Math.Floor(inches / 12);
                inches -= feet * 12;
                string sign = value < 0 && (feet != 0 || inches != 0) ? "-" : "";
                return sign + FormatNumber(feet, 0, false) + "' " + FormatNumber(inches, properties.DecimalPlaces, properties.TrailingZeros) + "\"";
            }
            string text = FormatNumber(ConvertTo(value, units), properties.DecimalPlaces, properties.TrailingZeros);
            return includeLabel ? text + properties.Symbol : text;
        }

        /// <summary>
        /// Reads a length typed in the shown units of <paramref name="units"/>, or in the unit
        /// whose symbol or name follows the number ("25mm", "2 in", 1' 6"), into metres.
        /// </summary>
        public static bool Parse(string text, IUnits units, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            int feetMark = text.IndexOf('\'');
            if (feetMark >= 0)
            {
                double feet;
                if (!TryParseNumber(text.Substring(0, feetMark), out feet))
                    return false;
                string rest = text.Substring(feetMark + 1).Trim().TrimEnd('"').Trim();
                double inches = 0;
                if (rest.Length > 0 && !TryParseNumber(rest, out inches))
                    return false;
                value = (feet < 0 || text.StartsWith("-") ? -1 : 1) * (Math.Abs(feet) * 12 + inches) * 0.0254;
                return true;
            }
            int end = text.Length;
            while (end > 0 && (char.IsLetter(text[end - 1]) || text[end - 1] == '"' || text[end - 1] == 'µ' || text[end - 1] == 'Å'))
                end--;
            string symbol = text.Substring(end).Trim();
            double number;
            if (!TryParseNumber(text.Substring(0, end), out number))
                return false;
            if (symbol.Length == 0)
            {
                value = ConvertFrom(number, units);
                return true;
            }
            LengthType type;
            if (symbol == "\"")
                type = LengthType.Inch;
            else
            {
                try
                {
                    type = Units.LengthTypeFromString(symbol);
                }
                catch (ArgumentException)
                {
                    return false;
                }
            }
            value = number * Units.MetersPer(type);
            return true;
        }

        private static bool TryParseNumber(string text, out double number)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        private static string FormatNumber(double number, int decimalPlaces, bool trailingZeros)
        {
            string format = trailingZeros ? "F" + decimalPlaces : "0." + new string('#', decimalPlaces);
            string text = Math.Round(number, decimalPlaces).ToString(format, CultureInfo.CurrentCulture);
            return text == "-0" ? "0" : text;
        }
    }
}
