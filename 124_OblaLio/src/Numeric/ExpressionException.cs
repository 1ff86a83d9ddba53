using System;

namespace OblaLio.Numeric
{
    /// <summary>
    /// A text that is not an expression, or a name in it that has no value.
    /// </summary>
    public class ExpressionException : Exception
    {
        public ExpressionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ExpressionException(string message)
            : base(message)
        {
        }
    }
}
