using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Percentages held as fractions (0.5) and shown and typed as percent (50%).
    /// </summary>
    public static class Percentage
    {
        /// <summary>The fraction as percent with the % sign, with up to <paramref name="decimalPlaces"/> places after the point.</summary>
        public static string Format(double value, int decimalPlaces)
        {
            return Length.FormatNumber(value * 100.0, decimalPlaces, false) + "%";
        }

        /// <summary>The fraction as percent with the % sign, with all its digits.</summary>
        public static string Format(double value)
        {
            return Length.FormatNumber(value * 100.0, 0, false, false, false) + "%";
        }

        /// <summary>
        /// Reads "50%" (or "50" unless <paramref name="requirePercentSign"/> is set) as 0.5.
        /// </summary>
        public static bool Parse(string text, bool requirePercentSign, out double value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            bool hasSign = text.EndsWith("%");
            if (requirePercentSign && !hasSign)
                return false;
            if (hasSign)
                text = text.Substring(0, text.Length - 1).TrimEnd();
            double percent;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out percent))
                return false;
            value = percent / 100.0;
            return true;
        }
    }
}
