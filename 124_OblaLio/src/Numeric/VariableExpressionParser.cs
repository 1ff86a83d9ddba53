using System;
using System.Collections.Generic;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Reads an expression in named variables (such as a spline profile in t: "1 - t^2") with the
    /// values given; an <see cref="ExpressionException"/> when the text is not an expression or
    /// names a variable that has no value.
    /// </summary>
    public class VariableExpressionParser
    {
        private readonly Dictionary<string, double> values = new Dictionary<string, double>();

        public VariableExpressionParser(IEnumerable<KeyValuePair<string, double>> variables)
        {
            foreach (KeyValuePair<string, double> variable in variables)
                values[variable.Key] = variable.Value;
        }

        public Expression Parse(string text)
        {
            try
            {
                return new ExpressionParser().Parse(text, GetValue);
            }
            catch (FormatException e)
            {
                throw new ExpressionException(e.Message, e);
            }
        }

        private double GetValue(string name)
        {
            double value;
            if (!values.TryGetValue(name, out value))
                throw new ExpressionException(string.Format(CultureInfo.InvariantCulture, "'{0}' has no value.", name));
            return value;
        }
    }
}
