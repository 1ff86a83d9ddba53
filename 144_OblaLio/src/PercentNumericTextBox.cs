/*
 * Text box for a fraction shown as a percentage: parsed text that is outside 0 to 1 raises a
 * FormatException with a localized message, and values are shown with a format precision of 6.
 */
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    internal class PercentNumericTextBox : AbstractNumericTextBox
    {
        private const int formatPrecision = 6;

        protected override double ConvertToDouble(string value)
        {
            if (!Percentage.Parse(value, false, out double result)) throw new System.FormatException(string.Format(Resources.InvalidValueFormatString, value));
            // Both bounds are inclusive: a result that CompareLength rates equal to 0 or to 1 is
            // accepted.
            if (Geometry.Accuracy.CompareLength(result, 0) < 0
                || Geometry.Accuracy.CompareLength(result, 1) > 0) throw new System.FormatException(string.Format(Resources.InvalidValueOutOfRange, 0, 1));
            return result;
        }

        protected override string ConvertToString(double value)
        {
            return Percentage.Format(value, formatPrecision);
        }
    }
}
