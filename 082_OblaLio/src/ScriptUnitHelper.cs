/*
 * Converts a double into display text chosen by its OptionValueType. Angle, length and percentage
 * values go to the shared numeric formatters with the default units; area is scaled and rounded
 * here. Clamped integers use a custom format string built from the length precision settings, and
 * types not listed produce an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// Helper class for handling unit transformation for script input and output
    /// </summary>
    public static class ScriptUnitHelper
    {
        private const char DegreeSymbol = '\u00B0';
        /// <summary>
        /// Superscript two, appended after the length unit symbol so area values read as squared
        /// units.
        /// </summary>
        private const string SquaredSymbol = "\u00B2";

        /// <summary>
        /// Formats the input value for display to the user
        /// </summary>
        /// <param name="valueType">The type of value to be formatted</param>
        /// <param name="lengthFormatOptions">Options appropriate for formatting length<para/><see cref="OblaLio.Numeric.Length.FormatOptions" />.</param>
        /// <param name="value">The value of the input, may need to have length units substituted<para/><see cref="OblaLio.ScriptOption" />.</param>
        /// <param name="decimals">Optionally override the default decimal places.</param>
        public static string FormatValue(OptionValueType valueType, OblaLio.Numeric.Length.FormatOptions lengthFormatOptions, double value, int? decimals = null)
        {
            string v;
            switch (valueType)
            {
                case OptionValueType.Angle:
                    v = OblaLio.Numeric.Angle.Format(value, OblaLio.Numeric.Units.Default.LengthProperties.AngularPrecision, OblaLio.Numeric.Units.Default.LengthProperties.AngularTrailingZeros, OblaLio.Numeric.Units.Default.AngularUnits);
                    break;
                case OptionValueType.Area:
                    // Area scales with the square of the linear factor, so the factor is applied
                    // twice: a factor of 2 turns 3 into 12. "G4" keeps four significant digits in
                    // the current culture, so 12345.6 becomes "1.235E+04".
                    v = (value * OblaLio.Numeric.Units.Default.LengthFactor * OblaLio.Numeric.Units.Default.LengthFactor).ToString("G4");

                    // The squared unit suffix is added only when this option is on; otherwise the
                    // area is a bare number.
                    if (IncubatorOptions.UseWPFToolOptions)
                    {
                        v += OblaLio.Numeric.Units.Default.LengthProperties.Symbol;
                        v += SquaredSymbol;
                    }
                    break;

                case OptionValueType.Boolean:
                    v = value.ToString(CultureInfo.InvariantCulture);
                    break;
                case OptionValueType.Int:
                    // The cast truncates toward zero, so 2.9 shows as "2".
                    v = ((int)value).ToString();
                    break;
                case OptionValueType.ClampedIntSlider:
                case OptionValueType.ClampedIntScrollField:
                    // An explicit decimals argument wins over the default length precision.
                    var presentationDecimals = decimals ?? OblaLio.Numeric.Units.Default.LengthProperties.DecimalPlaces;
                    var trailZeroChar = OblaLio.Numeric.Units.Default.LengthProperties.TrailingZeros ? '0' : '#';
                    // This builds a custom format of "0." plus one character per decimal: with two
                    // places and trailing zeros on it is "0.00", so 1.5 shows as "1.50"; with '#'
                    // it is "0.##", so 1.5 shows as "1.5".
                    StringBuilder builder = new StringBuilder("0.");
                    for (int i = 0; i < presentationDecimals; i++)
                    {
                        builder.Append(trailZeroChar);
                    }
                    v = value.ToString(builder.ToString());
                    break;
                case OptionValueType.ClampedDoubleSlider:
                case OptionValueType.ClampedDoubleScrollField:
                    v = value.ToString(CultureInfo.InvariantCulture);
                    break;
                case OptionValueType.Length:
                case OptionValueType.LengthAngular:
                    if (decimals.HasValue)
                    {
                        // The override is set on the passed options before they reach the length
                        // formatter.
                        lengthFormatOptions.OverrideDecimalPlaces = decimals;
                    }
                    v = OblaLio.Numeric.Length.Format(value, OblaLio.Numeric.Units.Default, lengthFormatOptions, false, true, null, true,true,false);

                    break;
                case OptionValueType.Percentage:
                    v = OblaLio.Numeric.Percentage.Format(value);
                    break;

                case OptionValueType.Int64:
                    v = value.ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    v = string.Empty;
                    break;
            }
            return v;
        }
    }
}
