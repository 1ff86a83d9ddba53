/*
 * Converts tool option values between numbers and the text shown in option fields, choosing the
 * rule by OptionValueType. FormatValue turns a number into text, and the TryGetValue overloads
 * turn text back into a number. Both use the shared Units.Default settings for decimal places,
 * angular units, the unit symbol and LengthFactor. Area is the one type whose text depends on
 * IncubatorOptions.UseWPFToolOptions: when it is set, formatting appends the unit symbol and the
 * squared sign, and parsing strips that sign and accepts a length unit. Most parse failures
 * surface as a FormatException with a resource message rather than as a false return.
 */
using System;
using Canvas = System.Windows.Controls.Canvas;
using OblaLio.Numeric;
using OblaLio.Geometry;

namespace OblaLio.ViewModels.Options
{
    using NumericComboValueType = OblaLio.UserInterface.NumericComboValueType;
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    public static class ToolOptionsHelper
    {
        /// <summary>
        /// Superscript two appended after the unit symbol in area text, and removed again before
        /// area text is parsed.
        /// </summary>
        private const string squaredSymbol = "²";

        /// <summary>
        /// Returns true when the trimmed text ends with the symbol and the character before it is
        /// not a letter. With symbol "m", the text "5 m" matches but "5 cm" does not. Text equal to
        /// the symbol alone also matches, because the index before it is negative.
        /// </summary>
        private static bool EndsWithUnitSymbol(string text, string symbol)
        {
            text = text.TrimEnd();
            if (!text.EndsWith(symbol))
                return false;
            int i = text.Length - symbol.Length - 1;
            return i < 0 || !char.IsLetter(text[i]);
        }

        /// <summary>
        /// Builds the display text for a value. The decimals argument only affects the Double,
        /// DoubleFixedPoint and distance types, and a type not listed gives an empty string.
        /// </summary>
        public static string FormatValue(OptionValueType valueType, Length.FormatOptions lengthFormatOptions, double value, int? decimals = null)
        {
            string s;
            switch (valueType)
            {
                case OptionValueType.Angle:
                    s = Angle.Format(value, Units.Default.LengthProperties.AngularPrecision, Units.Default.LengthProperties.AngularTrailingZeros, Units.Default.AngularUnits);
                    break;
                case OptionValueType.Area:
                    // Scales by LengthFactor twice because an area carries the length unit
                    // squared; G4 keeps four significant digits.
                    s = (value * Units.Default.LengthFactor * Units.Default.LengthFactor).ToString("G4");
                    if (IncubatorOptions.UseWPFToolOptions)
                    {
                        s += Units.Default.LengthProperties.Symbol;
                        s += squaredSymbol;
                    }
                    break;
                case OptionValueType.Curvature:
                    s = value.ToString();
                    break;
                case OptionValueType.Integer:
                    // The cast truncates toward zero, so 2.7 is shown as "2" and -2.7 as "-2".
                    s = ((int)value).ToString();
                    break;
                case OptionValueType.Double:
                case OptionValueType.DoubleFixedPoint:
                    // Builds a custom pattern of "0." followed by n placeholders. With n = 3 and
                    // trailing zeros on, the pattern is "0.000" and 1.5 shows as "1.500"; with
                    // trailing zeros off, it is "0.###" and 1.5 shows as "1.5".
                    int n = decimals ?? Units.Default.LengthProperties.DecimalPlaces;
                    char c = Units.Default.LengthProperties.TrailingZeros ? '0' : '#';
                    System.Text.StringBuilder sb = new System.Text.StringBuilder("0.");
                    for (int i = 0; i < n; i++)
                        sb.Append(c);
                    s = value.ToString(sb.ToString());
                    break;
                case OptionValueType.PositiveDouble:
                case OptionValueType.NonNegativeDouble:
                    s = value.ToString();
                    break;
                case OptionValueType.Distance:
                case OptionValueType.LargeDistance:
                case OptionValueType.ModelDistance:
                    // Sets the override on the passed format options before Length.Format reads
                    // them; without decimals, the options are used as given.
                    if (decimals.HasValue)
                        lengthFormatOptions.OverrideDecimalPlaces = decimals;
                    s = Length.Format(value, Units.Default, lengthFormatOptions);
                    break;
                case OptionValueType.Percentage:
                    s = Percentage.Format(value);
                    break;
                case OptionValueType.Ratio:
                    s = (value).ToString();
                    break;
                default:
                    s = String.Empty;
                    break;
            }
            return s;
        }

        /// <summary>
        /// Parses the combo text as a Distance, whatever NumericComboValueType is passed.
        /// </summary>
        public static bool TryGetValue(NumericComboValueType valueType, string valueString, out double value)
        {
            return TryGetValue(OptionValueType.Distance, valueString, out value);
        }
        /// <summary>
        /// Parses text for the given option type. The return is false only for Ratio text that
        /// double.TryParse rejects and for types sent to TryGetHelper.Failed. The other types throw
        /// FormatException on bad or out-of-range input and otherwise return true.
        /// </summary>
        public static bool TryGetValue(OptionValueType valueType, string valueString, out double value)
        {
            switch (valueType)
            {
                case OptionValueType.Angle:
                    if (!Angle.Parse(valueString, out value))
                        throw new FormatException(Properties.Resources.CaeUnableToParseAngle);
                    break;
                case OptionValueType.Area:
                    try
                    {
                        if(IncubatorOptions.UseWPFToolOptions)
                        {
                            // The squared sign is removed first, so EndsWithUnitSymbol and
                            // Length.Parse see a plain length text such as "5 m".
                            valueString = valueString.Replace(squaredSymbol, string.Empty);
                            // Text ending in the default unit symbol, or a bare number, counts as
                            // already being in the default area unit. Text in any other unit is
                            // read as a side length to be squared.
                            var isDefaultUnit = EndsWithUnitSymbol(valueString, Units.Default.LengthProperties.Symbol) || double.TryParse(valueString, out _);
                            if (!Length.Parse(valueString, Units.Default, out double valueMeter))
                                throw new FormatException(Properties.Resources.UnableToParseDouble);
                            // For another unit, the length is moved into default units, squared,
                            // and divided by LengthFactor squared. For example, with LengthFactor
                            // 10 and valueMeter 0.2, inDefault is 2, then 4, and value is 4 / 100
                            // = 0.04.
                            if (!isDefaultUnit)
                            {
                                var inDefault = valueMeter * Units.Default.LengthFactor; // convert from meter to default unit
                                inDefault *= inDefault; // get area in default unit
                                value = inDefault / (Units.Default.LengthFactor * Units.Default.LengthFactor); // convert from default to meter squared
                            }
                            else
                                value = valueMeter / Units.Default.LengthFactor; // convert from default to meter squared
                        }
                        else
                        {
                            // Without the WPF options, the text must be a bare number in the
                            // default unit squared, so dividing by LengthFactor squared converts
                            // it back: with LengthFactor 10, "400" becomes 4.
                            value = double.Parse(valueString) / (Units.Default.LengthFactor * Units.Default.LengthFactor);
                        }
                    }
                    catch (FormatException ex)
                    {
                        // Every FormatException from the area branch, including the ones thrown
                        // above, is rewrapped with the area message, while the inner exception
                        // keeps the first cause.
                        throw new FormatException(Properties.Resources.CaeUnableToParseArea, ex);
                    }
                    break;
                case OptionValueType.Curvature:
                    try
                    {
                        value = double.Parse(valueString);
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(Properties.Resources.CaeUnableToParseCurvature, ex);
                    }
                    break;
                case OptionValueType.Double:
                    try
                    {
                        if (!Length.Parse(valueString, Units.Default, out double valueMM))
                            throw new FormatException(Properties.Resources.UnableToParseDouble);

                        // Unlike Distance, the Double type returns the number Length.Parse yields
                        // multiplied by LengthFactor, so the result is in the default unit.
                        value = valueMM * Units.Default.LengthFactor;
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(ex.Message, ex);
                    }
                    break;
                case OptionValueType.DoubleFixedPoint:
                    try
                    {
                        value = double.Parse(valueString);
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(ex.Message, ex);
                    }
                    break;
                case OptionValueType.Integer:
                    try
                    {
                        int val = int.Parse(valueString);
                        // Zero and negative integers are rejected. The throw here is caught by the
                        // catch below and rethrown with the same message, so callers see one
                        // message for both bad text and non-positive values.
                        if (val <= 0)
                        {
                            throw new FormatException(Properties.Resources.ValueMustBePositiveInt);
                        }
                        value = val;
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(Properties.Resources.ValueMustBePositiveInt, ex);
                    }
                    break;
                case OptionValueType.PositiveDouble:
                    try
                    {
                        double val = double.Parse(valueString);
                        // Accuracy.CompareDoubles decides the sign, so values it treats as equal
                        // to zero are rejected along with negatives.
                        if (Accuracy.CompareDoubles(val, 0) <= 0)
                        {
                            throw new FormatException(Properties.Resources.ValueMustBePositiveDouble);
                        }
                        value = val;
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(Properties.Resources.ValueMustBePositiveDouble, ex);
                    }
                    break;
                case OptionValueType.NonNegativeDouble:
                    try
                    {
                        double val = double.Parse(valueString);
                        // Only values that Accuracy.CompareDoubles places below zero are rejected;
                        // zero itself is accepted.
                        if (Accuracy.CompareDoubles(val, 0) < 0)
                        {
                            throw new FormatException(Properties.Resources.ValueMustBeNonNegativeDouble);
                        }
                        value = val;
                    }
                    catch (FormatException ex)
                    {
                        throw new FormatException(Properties.Resources.ValueMustBeNonNegativeDouble, ex);
                    }
                    break;
                case OptionValueType.Distance:
                    if (!Length.Parse(valueString, Units.Default, out value))
                        throw new FormatException(Properties.Resources.CaeUnableToParseDistance);
                    break;
                case OptionValueType.LargeDistance:
                    if (!Length.Parse(valueString, Units.Default, out value))
                        throw new FormatException(Properties.Resources.CaeUnableToParseDistance);
                    // LargeDistance adds a positivity check through Accuracy.LengthIsPositive on
                    // top of the plain Distance parse.
                    if (!Accuracy.LengthIsPositive(value))
                    {
                        throw new FormatException(Properties.Resources.ValueMustBePositiveDouble);
                    }
                    break;
                case OptionValueType.ModelDistance:
                    // ModelDistance parses exactly as Distance does.
                    if (!Length.Parse(valueString, Units.Default, out value))
                        throw new FormatException(Properties.Resources.CaeUnableToParseDistance);
                    break;
                case OptionValueType.Percentage:
                    // On failure, the message embeds the rejected text.
                    if (!Percentage.Parse(valueString, false, out value))
                        throw new FormatException(string.Format(Properties.Resources.InvalidValueFormatString, valueString));
                    break;
                case OptionValueType.Ratio:
                    // Ratio is the only listed type that reports bad text by returning false
                    // rather than throwing.
                    return double.TryParse(valueString, out value);
                default:
                    return TryGetHelper.Failed(out value);
            }
            return true;
        }
    }
}
