using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Angles held in radians, shown and read in degrees (16.38°), degrees and minutes
    /// (16°22.8'), degrees, minutes and seconds (16°22'48"), radians (0.2859rad) or grads.
    /// </summary>
    public static class Angle
    {
        private const string DegreeSymbol = "°";
        private const string RadianSymbol = "rad";
        private const string GradSymbol = "grad";

        public static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        /// <summary>The angle as <see cref="Units.Default"/> shows angles.</summary>
        public static string Format(double radians)
        {
            return Format(radians, Units.Default);
        }

        /// <summary>The angle in the angular units, precision and trailing zeros of <paramref name="units"/>.</summary>
        public static string Format(double radians, IUnits units)
        {
            LengthProperties properties = units.LengthProperties;
            return Format(radians, properties.AngularPrecision, properties.AngularTrailingZeros, units.AngularUnits);
        }

        /// <summary>The symbol of the angular units: rad, grad, else ° (the degree-minute forms show degrees first).</summary>
        public static string GetSymbol(AngularUnits angularUnits)
        {
            switch (angularUnits)
            {
                case AngularUnits.Radian: return RadianSymbol;
                case AngularUnits.Grads: return GradSymbol;
                default: return DegreeSymbol;
            }
        }

        /// <summary>
        /// The angle with its unit symbol; <paramref name="precision"/> is the places after the
        /// decimal point of the last part shown (the seconds of a degree-minute-second angle).
        /// </summary>
        public static string Format(double radians, int precision, bool trailingZeros, AngularUnits angularUnits)
        {
            switch (angularUnits)
            {
                case AngularUnits.Radian:
                    return Length.FormatNumber(radians, precision, trailingZeros) + RadianSymbol;
                case AngularUnits.Grads:
                    return Length.FormatNumber(radians * 200.0 / Math.PI, precision, trailingZeros) + GradSymbol;
                case AngularUnits.DegreeMinute:
                case AngularUnits.DegreeMinuteSecond:
                    return FormatSexagesimal(ToDegrees(radians), precision, trailingZeros, angularUnits == AngularUnits.DegreeMinuteSecond);
                default:
                    return Length.FormatNumber(ToDegrees(radians), precision, trailingZeros) + DegreeSymbol;
            }
        }

        private static string FormatSexagesimal(double degrees, int precision, bool trailingZeros, bool withSeconds)
        {
            // The last part is rounded first, so 59.9999" carries into the next minute.
            double step = withSeconds ? 3600.0 : 60.0;
            double last = Math.Round(Math.Abs(degrees) * step, precision);
            double whole = Math.Floor(last / step);
            last -= whole * step;
            string sign = degrees < 0 && (whole != 0 || last != 0) ? "-" : "";
            string text = sign + whole.ToString("0", CultureInfo.CurrentCulture) + DegreeSymbol;
            if (!withSeconds)
                return text + Length.FormatNumber(last, precision, trailingZeros) + "'";
            double minutes = Math.Floor(last / 60.0);
            double seconds = last - minutes * 60.0;
            return text + minutes.ToString("0", CultureInfo.CurrentCulture) + "'" + Length.FormatNumber(seconds, precision, trailingZeros) + "\"";
        }

        /// <summary>Reads an angle typed as <see cref="Parse(string, out double, bool)"/> does, in radians.</summary>
        public static bool Parse(string text, out double radians)
        {
            return Parse(text, out radians, true);
        }

        /// <summary>
        /// Reads an angle: a number with its unit (° or deg, rad, grad), a degree-minute(-second)
        /// angle (16°22'48"), or a plain number in the angular units of <see cref="Units.Default"/>
        /// (degrees for the degree-minute forms). The value is in radians when
        /// <paramref name="toRadians"/> is set, else in degrees.
        /// </summary>
        public static bool Parse(string text, out double value, bool toRadians)
        {
            value = 0;
            double radians;
            if (!TryParse(text, Units.Default.AngularUnits, out radians))
                return false;
            value = toRadians ? radians : ToDegrees(radians);
            return true;
        }

        /// <summary>Reads an angle into radians; a plain number is in <paramref name="units"/>.</summary>
        internal static bool TryParse(string text, AngularUnits units, out double radians)
        {
            radians = 0;
            if (text == null)
                return false;
            text = text.Trim();
            if (text.Length == 0)
                return false;
            bool negative = text.StartsWith("-");
            string body = negative ? text.Substring(1).TrimStart() : text;

            string lower = body.ToLowerInvariant();
            if (lower.EndsWith(GradSymbol))
                return TryScale(body.Substring(0, body.Length - GradSymbol.Length), Math.PI / 200.0, negative, out radians);
            if (lower.EndsWith(RadianSymbol))
                return TryScale(body.Substring(0, body.Length - RadianSymbol.Length), 1.0, negative, out radians);
            if (lower.EndsWith("deg"))
                return TryScale(body.Substring(0, body.Length - 3), Math.PI / 180.0, negative, out radians);

            int degreeMark = body.IndexOf(DegreeSymbol, StringComparison.Ordinal);
            int minuteMark = body.IndexOf('\'');
            if (degreeMark < 0 && minuteMark < 0)
            {
                double number;
                if (!TryParseNumber(body, out number))
                    return false;
                double factor = units == AngularUnits.Radian ? 1.0 : units == AngularUnits.Grads ? Math.PI / 200.0 : Math.PI / 180.0;
                radians = (negative ? -number : number) * factor;
                return true;
            }

            // Degrees, then minutes before ', then seconds before "; each part may be left out.
            double degrees = 0, minutes = 0, seconds = 0;
            string rest = body;
            if (degreeMark >= 0)
            {
                if (!TryParseNumber(rest.Substring(0, degreeMark), out degrees))
                    return false;
                rest = rest.Substring(degreeMark + 1).Trim();
            }
            int mark = rest.IndexOf('\'');
            if (mark >= 0)
            {
                if (!TryParseNumber(rest.Substring(0, mark), out minutes))
                    return false;
                rest = rest.Substring(mark + 1).Trim();
            }
            if (rest.Length > 0)
            {
                if (!rest.EndsWith("\"") || !TryParseNumber(rest.Substring(0, rest.Length - 1), out seconds))
                    return false;
            }
            if (degrees < 0 || minutes < 0 || seconds < 0)
                return false;
            double total = degrees + minutes / 60.0 + seconds / 3600.0;
            radians = ToRadians(negative ? -total : total);
            return true;
        }

        private static bool TryScale(string number, double factor, bool negative, out double radians)
        {
            radians = 0;
            double value;
            if (!TryParseNumber(number, out value))
                return false;
            radians = (negative ? -value : value) * factor;
            return true;
        }

        private static bool TryParseNumber(string text, out double number)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }
    }
}
