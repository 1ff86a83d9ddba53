using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

using OblaLio.Scripting;

using TypeDerivationContracts.Expressions;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// Converts values between the form a user types and sees (a number in millimetres or degrees,
    /// or an expression) and the script form, where a length or an angle is written with its unit
    /// function, "MM(10)" or "DEG(30)".
    /// </summary>
    public static class ExpressionHelper
    {
        static readonly Regex UnitCall = new Regex(@"^\s*([A-Za-z]+)\s*\((.*)\)\s*$", RegexOptions.Compiled | RegexOptions.Singleline);
        static readonly Regex NumberWithUnit = new Regex(@"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*(mm|°|deg)?\s*$", RegexOptions.Compiled);

        /// <summary>
        /// The kind of value a unit function gives: MM, CM, M and INCH give lengths, DEG and RAD angles;
        /// any other name gives null.
        /// </summary>
        public static OptionValueType? GetValueType(string methodName)
        {
            switch (methodName)
            {
                case "MM":
                case "CM":
                case "M":
                case "INCH":
                    return OptionValueType.Length;
                case "DEG":
                case "RAD":
                    return OptionValueType.Angle;
                default:
                    return null;
            }
        }

        static bool IsLength(OptionValueType? type)
        {
            return type == OptionValueType.Length || type == OptionValueType.PositiveLength ||
                   type == OptionValueType.LargeDistance || type == OptionValueType.ModelDistance;
        }

        static bool IsAngle(OptionValueType? type)
        {
            return type == OptionValueType.Angle || type == OptionValueType.AngleWithDropDown;
        }

        /// <summary>
        /// A plain number of a length or angle type is wrapped in MM or DEG; any other text is taken
        /// as it is. False when the result does not parse as an expression.
        /// </summary>
        public static bool TryConvertToScript(this string value, OptionValueType? type, out IExpression expression, IBlockBase block = null)
        {
            expression = null;
            if (string.IsNullOrWhiteSpace(value))
                return false;
            string script = value.Trim();
            var number = NumberWithUnit.Match(script);
            if (number.Success)
            {
                string text = number.Groups[1].Value;
                if (IsLength(type))
                    script = "MM(" + text + ")";
                else if (IsAngle(type))
                    script = "DEG(" + text + ")";
                else
                    script = text;
            }
            expression = Parse(script);
            return expression != null;
        }

        /// <summary>
        /// A call of one unit function gives its argument, as millimetres or degrees, and sets type to
        /// the kind of value; any other expression is shown as it is written.
        /// </summary>
        public static string ConvertToDisplay(this IExpression expression, ref OptionValueType? type, IBlockBase block = null, IDictionary<string, OptionValueType?> addToColon = null)
        {
            string text = expression.Text.Trim();
            var call = UnitCall.Match(text);
            if (!call.Success)
                return text;
            var valueType = GetValueType(call.Groups[1].Value);
            if (valueType == null)
                return text;
            type = valueType;
            string argument = call.Groups[2].Value.Trim();
            if (!double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                return argument;
            switch (call.Groups[1].Value)
            {
                case "CM":
                    number *= 10.0;
                    break;
                case "M":
                    number *= 1000.0;
                    break;
                case "INCH":
                    number *= 25.4;
                    break;
                case "RAD":
                    number *= 180.0 / Math.PI;
                    break;
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The first statement of the text, parsed by the active script environment.
        /// </summary>
        internal static IExpression Parse(string script)
        {
            var environment = global::OblaLio.UserInterface.Session.Current?.ScriptingContext?.ActiveEnvironment;
            var parsed = environment?.ParseScript(script);
            if (parsed == null || parsed.GetErrors().Count > 0)
                return null;
            return parsed.GetExpression(1) as IExpression;
        }
    }
}
