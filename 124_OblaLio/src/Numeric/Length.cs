using System;
using System.Globalization;
using System.Text;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Lengths held in metres, converted to, shown in and read from the units given.
    /// </summary>
    public static partial class Length
    {
        /// <summary>The length in the shown units of <paramref name="units"/>.</summary>
        public static double ConvertTo(double systemValue, IUnits units)
        {
            return systemValue * units.LengthFactor;
        }

        /// <summary>The length in units of <paramref name="type"/> (millimetres, inches...).</summary>
        public static double ConvertTo(double systemValue, LengthType type)
        {
            return systemValue / Units.MetersPer(type);
        }

        /// <summary>The length in metres of a value in the shown units of <paramref name="units"/>.</summary>
        public static double ConvertFrom(double userValue, IUnits units)
        {
            return userValue / units.LengthFactor;
        }

        /// <summary>The length in metres of a number of micrometres.</summary>
        public static double FromMicrons(double microns)
        {
            return microns * Units.MetersPer(LengthType.Micrometer);
        }

        /// <summary>The length in metres of a number of metres.</summary>
        public static double FromMeters(double meters)
        {
            return meters * Units.MetersPer(LengthType.Meter);
        }

        /// <summary>The greatest common divisor of two whole numbers (of their sizes); the other one when one is 0.</summary>
        public static int GetGcd(int a, int b)
        {
            a = Math.Abs(a);
            b = Math.Abs(b);
            while (b != 0)
            {
                int rest = a % b;
                a = b;
                b = rest;
            }
            return a;
        }

        /// <summary>
        /// The decimal places to show <paramref name="value"/> with, read from the
        /// <paramref name="text"/> it was typed as (a number, or an expression such as 2*1.5): the
        /// most places typed after a decimal separator. False when the value, shown to that many
        /// places, is off by more than <paramref name="accuracy"/> (1/8 typed as an expression).
        /// </summary>
        public static bool ParseNumberOfDigits(string text, double value, double accuracy, out int numberOfDigits)
        {
            numberOfDigits = 0;
            if (text == null || double.IsNaN(value) || double.IsInfinity(value))
                return false;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            for (int at = text.IndexOf(separator, StringComparison.Ordinal); at >= 0; at = text.IndexOf(separator, at + 1, StringComparison.Ordinal))
            {
                int typed = 0;
                for (int i = at + separator.Length; i < text.Length && char.IsDigit(text[i]); i++)
                    typed++;
                numberOfDigits = Math.Max(numberOfDigits, typed);
            }
            return numberOfDigits <= 15 && Math.Abs(Math.Round(value, numberOfDigits) - value) <= accuracy;
        }

        /// <summary>
        /// Pads the number in <paramref name="text"/> with zeros (and the decimal separator where it
        /// has none) to <paramref name="numberOfDigits"/> decimal places: 2.5 to 3 places is 2.500.
        /// </summary>
        public static void AddTrailingZeros(StringBuilder text, int numberOfDigits)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string number = text.ToString();
            int at = number.IndexOf(separator, StringComparison.Ordinal);
            int places = 0;
            if (at < 0)
            {
                if (numberOfDigits <= 0)
                    return;
                text.Append(separator);
            }
            else
                places = number.Length - at - separator.Length;
            if (places < numberOfDigits)
                text.Append('0', numberOfDigits - places);
        }

        /// <summary>
        /// The length in the shown units, with the unit symbol when <paramref name="includeLabel"/>
        /// is set, as <paramref name="options"/> say (without them as <see cref="FormatOptions.Default"/>
        /// says: rounded to the decimal places of the units, without a sign). Feet and inches show
        /// as 1' 6". With <paramref name="isLinear"/> the value is a plain length shown in the length
        /// unit even where <paramref name="units"/> are those of an area or volume.
        /// </summary>
        public static string Format(double value, IUnits units, bool includeLabel = true, FormatOptions options = null, bool isLinear = false)
        {
            options = options ?? FormatOptions.Default;
            if (isLinear && Power(units) != 1)
                units = ((Units)units).RaiseToPower(1);
            LengthProperties properties = units.LengthProperties;
            int decimalPlaces = options.OverrideDecimalPlaces ?? properties.DecimalPlaces;
            if (!options.AllowNegative)
                value = Math.Abs(value);
            int power = Power(units);
            if (properties.Type == LengthType.FeetAndInches && power == 1)
            {
                double inches = Math.Abs(value) / 0.0254;
                if (options.RoundDecimalValue)
                    inches = Math.Round(inches, decimalPlaces);
                double feet = Math.Floor(inches / 12);
                inches -= feet * 12;
                string sign = value < 0 && (feet != 0 || inches != 0) ? "-" : "";
                return sign + FormatNumber(feet, 0, false, options.AddDelimiters) + "' " + FormatNumber(inches, decimalPlaces, properties.TrailingZeros, false, options.RoundDecimalValue) + "\"";
            }
            string text = FormatNumber(ConvertTo(value, units), decimalPlaces, properties.TrailingZeros, options.AddDelimiters, options.RoundDecimalValue);
            return includeLabel ? text + properties.Symbol + PowerSuffix(power) : text;
        }

        /// <summary>The length with its unit symbol, in the units of <see cref="Units.Default"/>.</summary>
        public static string Format(double value)
        {
            return Format(value, Units.Default);
        }

        /// <summary>As Format with the units of the context (a window's root context) that holds them.</summary>
        public static string Format(double value, IHasUnits hasUnits)
        {
            return Format(value, hasUnits.Units);
        }

        /// <summary>The length with its unit symbol, as <paramref name="options"/> say.</summary>
        public static string Format(double value, IUnits units, FormatOptions options)
        {
            return Format(value, units, true, options);
        }

        /// <summary>As Format with the options, in the units of the context that holds them.</summary>
        public static string Format(double value, IHasUnits hasUnits, FormatOptions options)
        {
            return Format(value, hasUnits.Units, options);
        }

        /// <summary>
        /// The length as the first-commit callers of older documents' texts ask for it (dimension
        /// texts before V37, bill of materials values up to 16 R1): with the unit symbol when
        /// <paramref name="includeLabel"/> is set, trailing zeros as the units say only with
        /// <paramref name="trailingZeros"/>.
        /// </summary>
        public static string Format(double value, IUnits units, bool includeLabel, bool trailingZeros, bool forceSpaceFractionSeparator = false)
        {
            return Format(value, units, FormatOptions.Default, includeLabel, true, null, trailingZeros, forceSpaceFractionSeparator);
        }

        /// <summary>
        /// The length as <paramref name="options"/> say, <paramref name="roundDecimalValue"/>,
        /// <paramref name="forceSpaceFractionSeparator"/> and <paramref name="addDelimiters"/> standing
        /// in for the options' own. A <paramref name="roundOff"/> (a step in the shown units) rounds the
        /// value to a multiple of its size inward into a tolerance zone, as method B converts limits:
        /// down where it is positive (the upper limit), up where it is negative (the lower limit).
        /// Without <paramref name="trailingZeros"/> no trailing zeros are shown whatever the units say.
        /// </summary>
        public static string Format(double value, IUnits units, FormatOptions options, bool includeLabel, bool roundDecimalValue, double? roundOff = null, bool trailingZeros = true, bool forceSpaceFractionSeparator = false, bool addDelimiters = false)
        {
            options = options ?? FormatOptions.Default;
            var effective = new FormatOptions(options.AllowNegative, forceSpaceFractionSeparator, roundDecimalValue, options.OverrideDecimalPlaces, addDelimiters);
            if (roundOff.HasValue && roundOff.Value != 0)
            {
                double step = Math.Abs(roundOff.Value);
                double shown = ConvertTo(value, units) / step;
                shown = (roundOff.Value > 0 ? Math.Floor(shown + 1e-9) : Math.Ceiling(shown - 1e-9)) * step;
                value = ConvertFrom(shown, units);
            }
            if (trailingZeros || !units.LengthProperties.TrailingZeros)
                return Format(value, units, includeLabel, effective);
            IUnits plain = units.CreateLocalCopy();
            plain.LengthProperties.TrailingZeros = false;
            return Format(value, plain, includeLabel, effective);
        }

        /// <summary>
        /// Reads a length typed in the shown units of <paramref name="units"/>, or in the unit
        /// whose symbol or name follows the number ("25mm", "2 in", 1' 6"), into metres.
        /// </summary>
        public static bool Parse(string text, IUnits units, out double value)
        {
            return Parse(text, units, CultureInfo.CurrentCulture, out value);
        }

        /// <summary>As Parse with the units of the context (a window's root context) that holds them.</summary>
        public static bool Parse(string text, IHasUnits hasUnits, out double value)
        {
            return Parse(text, hasUnits.Units, out value);
        }

        /// <summary>
        /// Reads a length as <see cref="Parse(string, IUnits, out double)"/> does, its numbers
        /// written in <paramref name="culture"/> (a file's invariant numbers).
        /// </summary>
        public static bool Parse(string text, IUnits units, IFormatProvider culture, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            int feetMark = text.IndexOf('\'');
            if (feetMark >= 0)
            {
                double feet;
                if (!TryParseNumber(text.Substring(0, feetMark), culture, out feet))
                    return false;
                string rest = text.Substring(feetMark + 1).Trim().TrimEnd('"').Trim();
                double inches = 0;
                if (rest.Length > 0 && !TryParseNumber(rest, culture, out inches))
                    return false;
                value = (feet < 0 || text.StartsWith("-") ? -1 : 1) * (Math.Abs(feet) * 12 + inches) * 0.0254;
                return true;
            }
            int end = text.Length;
            while (end > 0 && (char.IsLetter(text[end - 1]) || text[end - 1] == '"' || text[end - 1] == 'µ' || text[end - 1] == 'Å'))
                end--;
            string symbol = text.Substring(end).Trim();
            double number;
            if (!TryParseNumber(text.Substring(0, end), culture, out number))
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

        /// <summary>
        /// Reads an area (<paramref name="power"/> 2) or volume (3) typed as a number, with or
        /// without the symbol of the length unit and its power (mm², in³), into square or cubic metres.
        /// </summary>
        public static bool ParsePowerofLength(string text, IUnits units, int power, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            string suffix = units.LengthProperties.Symbol + PowerSuffix(power);
            if (text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                text = text.Substring(0, text.Length - suffix.Length);
            double number;
            if (!TryParseNumber(text, out number))
                return false;
            value = number / Math.Pow(units.LengthProperties.Factor, power);
            return true;
        }

        /// <summary>
        /// Reads an area or, failing that, a volume typed in the units (as the form with a power reads
        /// it with power 2, then 3).
        /// </summary>
        public static bool ParsePowerofLength(string text, IUnits units, out double value)
        {
            return ParsePowerofLength(text, units, 2, out value) || ParsePowerofLength(text, units, 3, out value);
        }

        private static bool TryParseNumber(string text, out double number)
        {
            return TryParseNumber(text, CultureInfo.CurrentCulture, out number);
        }

        private static bool TryParseNumber(string text, IFormatProvider culture, out double number)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, culture, out number);
        }

        internal static string FormatNumber(double number, int decimalPlaces, bool trailingZeros, bool addDelimiters = false, bool round = true)
        {
            string text;
            if (!round)
                text = number.ToString(addDelimiters ? "#,##0.###############" : "0.###############", CultureInfo.CurrentCulture);
            else
            {
                string format = (addDelimiters ? "#,##0" : "0") + (trailingZeros ? (decimalPlaces > 0 ? "." + new string('0', decimalPlaces) : "") : (decimalPlaces > 0 ? "." + new string('#', decimalPlaces) : ""));
                text = Math.Round(number, decimalPlaces).ToString(format, CultureInfo.CurrentCulture);
            }
            return text == "-0" ? "0" : text;
        }

        /// <summary>1 for a length, 2 for an area (<see cref="Units.Squared"/>), 3 for a volume (or the power of <see cref="Units.RaiseToPower"/>).</summary>
        private static int Power(IUnits units)
        {
            var concrete = units as Units;
            return concrete == null ? 1 : concrete.LengthPower;
        }

        /// <summary>The power in superscript digits (² for areas, ³ for volumes, ⁵ for volume moments); none for a length.</summary>
        internal static string PowerSuffix(int power)
        {
            if (power == 1)
                return "";
            const string superscripts = "⁰¹²³⁴⁵⁶⁷⁸⁹";
            var text = new StringBuilder();
            foreach (char digit in power.ToString(CultureInfo.InvariantCulture))
                text.Append(digit == '-' ? '⁻' : superscripts[digit - '0']);
            return text.ToString();
        }
    }
}
