using OblaLio.Scripting;

using TypeDerivationContracts.Namespace;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// Makes the value of a block parameter from its code: a number or unit function of a number
    /// gives a numerical value, a string or truth literal a primitive one, any other expression a
    /// value computed when it runs.
    /// </summary>
    public class ExpressionValueFactory
    {
        public static ExpressionValueFactory Instance { get; } = new ExpressionValueFactory();

        ExpressionValueFactory()
        {
        }

        /// <summary>
        /// False when the code does not parse as an expression. The code is parsed as a line of its
        /// own; scope, the scope of the block that holds the parameter, may be null.
        /// </summary>
        public bool TryCreate(IScriptParameter parameter, string code, IScope scope, out IExpressionValue value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(code))
                return false;
            if (NumericalExpressionValue.TryCreate(parameter, code, scope, out value, null))
                return true;
            var expression = ExpressionHelper.Parse(code);
            if (expression == null)
                return false;
            string text = code.Trim();
            if (TryGetLiteral(text, out object literal))
                value = new PrimitiveExpressionValue(parameter, text, expression, null, literal);
            else
                value = new ExpressionValue(parameter, text, expression, null);
            return true;
        }

        /// <summary>
        /// A Python string (with an r prefix or not, single or double quoted) or True/False.
        /// </summary>
        static bool TryGetLiteral(string text, out object literal)
        {
            literal = null;
            switch (text)
            {
                case "True":
                    literal = true;
                    return true;
                case "False":
                    literal = false;
                    return true;
            }
            bool raw = text.StartsWith("r") || text.StartsWith("R");
            string quoted = raw ? text.Substring(1) : text;
            if (quoted.Length < 2)
                return false;
            char quote = quoted[0];
            if ((quote != '\'' && quote != '"') || quoted[quoted.Length - 1] != quote || quoted.IndexOf(quote, 1) != quoted.Length - 1)
                return false;
            string body = quoted.Substring(1, quoted.Length - 2);
            literal = raw ? body : body.Replace("\\\\", "\\").Replace("\\" + quote, quote.ToString());
            return true;
        }
    }
}
