using System;
using System.Globalization;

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

        /// <summary>Reads plain numbers in the current culture.</summary>
        public Expression Parse(string text)
        {
            return Parse(text, null, CultureInfo.CurrentCulture);
        }

        /// <summary>A FormatException when the text is not an expression.</summary>
        public Expression Parse(string text, IUnits units, CultureInfo culture)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            this.text = text;
            this.position = 0;
            this.units = units;
            this.culture = culture ?? CultureInfo.CurrentCulture;
            Func<double> result = ParseSum();
            SkipSpaces();
            if (position < text.Length)
                throw Error();
            return new Expression(result);
        }

        private Func<double> ParseSum()
        {
            Func<double> left = ParseProduct();
            while (true)
            {
                SkipSpaces();
                char op = Peek();
                if (op != '+' && op != '-')
                    return left;
                position++;
                Func<double> a = left, b = ParseProduct();
                left = op == '+' ? (Func<double>)(() => a() + b()) : () => a() - b();
            }
        }

        private Func<double> ParseProduct()
        {
            Func<double> left = ParseUnary();
            while (true)
            {
                SkipSpaces();
                char op = Peek();
                if (op != '*' && op != '/')
                    return left;
                position++;
                Func<double> a = left, b = ParseUnary();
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
            SkipSpaces();
            if (Peek() != '^')
                return basis;
            position++;
            Func<double> exponent = ParseUnary();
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
            return () => metres;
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
