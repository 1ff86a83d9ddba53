using System;
using System.Globalization;

namespace OblaLio.Numeric
{
    /// <summary>
    /// An arithmetic expression read by <see cref="ExpressionParser"/>; reading
    /// <see cref="Value"/> evaluates it.
    /// </summary>
    public class Expression
    {
        private readonly Func<double> evaluate;

        internal Expression(Func<double> evaluate)
        {
            this.evaluate = evaluate;
        }

        internal Expression(Func<double> evaluate, bool hasInconsistentUnits)
        {
            this.evaluate = evaluate;
            HasInconsistentUnits = hasInconsistentUnits;
        }

        /// <summary>
        /// Reads the text as <see cref="ExpressionParser.Parse(string, IUnits, CultureInfo, bool)"/> does.
        /// </summary>
        public static Expression Parse(string text, IUnits units, CultureInfo culture, bool flag)
        {
            return new ExpressionParser().Parse(text, units, culture, flag);
        }

        /// <summary>
        /// True when a sum or difference joins terms of different units, such as a length and an
        /// area (10mm + 2mm*3mm), or a power has units in its exponent or a fractional exponent of
        /// a length. A plain number takes the units of what it is added to.
        /// </summary>
        public bool HasInconsistentUnits { get; }

        /// <summary>The value of the expression; an ArithmeticException when it has none (a division by zero).</summary>
        public double Value
        {
            get
            {
                double value = evaluate();
                if (double.IsNaN(value) || double.IsInfinity(value))
                    throw new ArithmeticException("The expression has no finite value.");
                return value;
            }
        }
    }
}
