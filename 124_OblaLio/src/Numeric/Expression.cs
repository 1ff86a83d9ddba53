using System;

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
