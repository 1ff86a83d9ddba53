using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace OblaLio.Numeric
{
    /// <summary>
    /// Reads arithmetic expressions: numbers, + - * / and ^ (power, right to left), unary signs
    /// and parentheses, with the usual precedence. With units given, a number may carry a length
    /// unit symbol or name (25mm, 2in), and is then read in metres.
    /// </summary>
    public class ExpressionParser
    {
        private string text;
        private int position;
        private IUnits units;
        private CultureInfo culture;
        private Func<string, double> variables;
        // The power of length of the term read last (1 for a length, 2 for an area); null for a
        // plain number, which takes the units of what it is added to.
        private int? lengthPower;
        private bool inconsistentUnits;

        /// <summary>Reads plain numbers in the current culture.</summary>
        public Expression Parse(string text)
        {
            return Parse(text, null, CultureInfo.CurrentCulture);
        }

        /// <summary>A FormatException when the text is not an expression.</summary>
        public Expression Parse(string text, IUnits units, CultureInfo culture)
        {
            return Parse(text, units, null, culture);
        }

        /// <summary>
        /// API V19's form; its callers pass false for the flag, and the expression is read as the
        /// three-argument form reads it.
        /// </summary>
        public Expression Parse(string text, IUnits units, CultureInfo culture, bool flag)
        {
            return Parse(text, units, culture);
        }

        /// <summary>
        /// Also reads [name] or a bare name, whose value <paramref name="variables"/> gives at each
        /// evaluation, and calls of System.Math functions such as Sin([t]) or Pow(2.0, 0.5) and of
        /// step(x); numbers are read in the invariant culture.
        /// </summary>
        internal Expression Parse(string text, Func<string, double> variables)
        {
            return Parse(text, null, variables, CultureInfo.InvariantCulture);
        }

        private Expression Parse(string text, IUnits units, Func<string, double> variables, CultureInfo culture)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            this.text = text;
            this.position = 0;
            this.units = units;
            this.culture = culture ?? CultureInfo.CurrentCulture;
            this.variables = variables;
            this.lengthPower = null;
            this.inconsistentUnits = false;
            Func<double> result = ParseSum();
            SkipSpaces();
            if (position < text.Length)
                throw Error();
            return new Expression(result, inconsistentUnits);
        }

        private Func<double> ParseSum()
        {
            Func<double> left = ParseProduct();
            int? power = lengthPower;
            while (true)
            {
                SkipSpaces();
                char op = Peek();
                if (op != '+' && op != '-')
                {
                    lengthPower = power;
                    return left;
                }
                position++;
                Func<double> a = left, b = ParseProduct();
                if (power.HasValue && lengthPower.HasValue && power != lengthPower)
                    inconsistentUnits = true;
                power = power ?? lengthPower;
                left = op == '+' ? (Func<double>)(() => a() + b()) : () => a() - b();
            }
        }

        private Func<double> ParseProduct()
        {
            Func<double> left = ParseUnary();
            int? power = lengthPower;
            while (true)
            {
                SkipSpaces();
                char op = Peek();
                if (op != '*' && op != '/')
                {
                    lengthPower = power;
                    return left;
                }
                position++;
                Func<double> a = left, b = ParseUnary();
                if (power.HasValue || lengthPower.HasValue)
                    power = (power ?? 0) + (op == '*' ? 1 : -1) * (lengthPower ?? 0);
                left = op == '*' ? (Func<double>)(() => a() * b()) : () => a() / b();
            }
        }

        private Func<double> ParseUnary()
        {
            SkipSpaces();
            char sign = Peek();
            if (sign == '+' || sign == '-')
            {
                position++;
                Func<double> operand = ParseUnary();
                return sign == '-' ? (Func<double>)(() => -operand()) : operand;
            }
            return ParsePower();
        }

        private Func<double> ParsePower()
        {
            Func<double> basis = ParseAtom();
            int? power = lengthPower;
            SkipSpaces();
            if (Peek() != '^')
                return basis;
            position++;
            Func<double> exponent = ParseUnary();
            if (lengthPower.HasValue)
                inconsistentUnits = true;
            else if (power.HasValue)
            {
                // A length to a whole power is that power of length; a fractional power of a length has no units to give.
                double times = variables == null ? exponent() : double.NaN;
                if (times == Math.Round(times))
                    power = power * (int)times;
                else
                    inconsistentUnits = true;
            }
            lengthPower = power;
            return () => Math.Pow(basis(), exponent());
        }

        private Func<double> ParseAtom()
        {
            SkipSpaces();
            if (Peek() == '(')
            {
                position++;
                Func<double> inner = ParseSum();
                SkipSpaces();
                if (Peek() != ')')
                    throw Error();
                position++;
                return inner;
            }
            lengthPower = null;
            if (variables != null)
            {
                Func<double> named = ParseNamed();
                lengthPower = null;
                if (named != null)
                    return named;
            }
            int start = position;
            string separator = culture.NumberFormat.NumberDecimalSeparator;
            while (position < text.Length && (char.IsDigit(text[position]) || string.CompareOrdinal(text, position, separator, 0, separator.Length) == 0))
                position += char.IsDigit(text[position]) ? 1 : separator.Length;
            if (position < text.Length && (text[position] == 'e' || text[position] == 'E') && position > start)
            {
                int exponentStart = position++;
                if (position < text.Length && (text[position] == '+' || text[position] == '-'))
                    position++;
                if (position < text.Length && char.IsDigit(text[position]))
                    while (position < text.Length && char.IsDigit(text[position]))
                        position++;
                else
                    position = exponentStart;
            }
            double number;
            if (position == start || !double.TryParse(text.Substring(start, position - start), NumberStyles.Float, culture, out number))
                throw Error();
            if (units == null || position >= text.Length || !(char.IsLetter(text[position]) || text[position] == '"'))
                return () => number;
            int symbolStart = position;
            while (position < text.Length && (char.IsLetter(text[position]) || text[position] == '"'))
                position++;
            string symbol = text.Substring(symbolStart, position - symbolStart);
            LengthType type;
            try
            {
                type = symbol == "\"" ? LengthType.Inch : Units.LengthTypeFromString(symbol);
            }
            catch (ArgumentException)
            {
                throw Error();
            }
            double metres = number * Units.MetersPer(type);
            lengthPower = 1;
            return () => metres;
        }

        private Func<double> ParseNamed()
        {
            if (Peek() == '[')
            {
                int end = text.IndexOf(']', position);
                if (end < 0)
                    throw Error();
                string name = text.Substring(position + 1, end - position - 1);
                position = end + 1;
                Func<string, double> values = variables;
                return () => values(name);
            }
            int start = position;
            while (position < text.Length && char.IsLetterOrDigit(text[position]) && !(position == start && char.IsDigit(text[position])))
                position++;
            if (position == start)
                return null;
            string function = text.Substring(start, position - start);
            SkipSpaces();
            if (Peek() != '(')
            {
                // A bare name is a variable too, as the spline profiles write t.
                Func<string, double> namedValues = variables;
                return () => namedValues(function);
            }
            var arguments = new System.Collections.Generic.List<Func<double>>();
            do
            {
                position++;
                arguments.Add(ParseSum());
                SkipSpaces();
            }
            while (Peek() == ',');
            if (Peek() != ')')
                throw Error();
            position++;
            // step(x), which System.Math lacks: 1 where x is not negative, else 0.
            if (arguments.Count == 1 && string.Equals(function, "step", StringComparison.OrdinalIgnoreCase))
            {
                Func<double> argument = arguments[0];
                return () => argument() >= 0 ? 1.0 : 0.0;
            }
            MethodInfo method = typeof(Math).GetMethod(function, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase, null,
                                                      arguments.Select(a => typeof(double)).ToArray(), null);
            if (method == null || method.ReturnType != typeof(double))
                throw Error();
            Func<double> first = arguments[0];
            if (arguments.Count == 1)
            {
                var call = (Func<double, double>)Delegate.CreateDelegate(typeof(Func<double, double>), method);
                return () => call(first());
            }
            Func<double> second = arguments[1];
            if (arguments.Count == 2)
            {
                var call = (Func<double, double, double>)Delegate.CreateDelegate(typeof(Func<double, double, double>), method);
                return () => call(first(), second());
            }
            return () => (double)method.Invoke(null, arguments.Select(a => (object)a()).ToArray());
        }

        private char Peek()
        {
            return position < text.Length ? text[position] : '\0';
        }

        private void SkipSpaces()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
        }

        private FormatException Error()
        {
            return new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not an expression (at {1}).", text, position));
        }
    }
}
