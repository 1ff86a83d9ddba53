using System.Globalization;

using OblaLio.Scripting;
using OblaLio.ViewModels.Script;

using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A parameter value that is a number, plain or in a unit function ("MM(10)"); its value is in
    /// the script's units and its display is the number the user sees.
    /// </summary>
    public class NumericalExpressionValue : PrimitiveExpressionValue, INumericalExpressionValue
    {
        public NumericalExpressionValue(IScriptParameter parent, string code, INode node, IBlockBase block, double value, string expressionDisplay)
            : base(parent, code, node, block, value)
        {
            ExpressionDisplay = expressionDisplay;
        }

        internal PublishedUnits? ValueType { get; set; }

        PublishedUnits? INumericalExpressionValue.ValueType => ValueType;

        public string ExpressionDisplay { get; }

        /// <summary>
        /// False when the code is not a number or a unit function of a number.
        /// </summary>
        public static bool TryCreate(IScriptParameter parent, string code, IScope scope, out IExpressionValue value, IBlockBase block)
        {
            value = null;
            var expression = ExpressionHelper.Parse(code);
            if (expression == null)
                return false;
            OptionValueType? displayType = null;
            string display = expression.ConvertToDisplay(ref displayType, block);
            if (!double.TryParse(display, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                return false;
            // The display is in millimetres or degrees; the script works in metres and radians.
            if (displayType == OptionValueType.Length)
                number /= 1000.0;
            else if (displayType == OptionValueType.Angle)
                number *= System.Math.PI / 180.0;
            value = new NumericalExpressionValue(parent, code.Trim(), expression, block, number, display);
            return true;
        }

        /// <summary>
        /// The form the parameter panel calls: the new value keeps the units given (the edited
        /// value's own).
        /// </summary>
        internal static bool TryCreate(IScriptParameter parent, string code, PublishedUnits? valueType, out IExpressionValue value, IFeatureTrackBlockContext context)
        {
            if (!TryCreate(parent, code, (IScope)null, out value, (IBlockBase)null))
                return false;
            ((NumericalExpressionValue)value).ValueType = valueType;
            return true;
        }
    }
}
