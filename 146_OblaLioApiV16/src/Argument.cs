using System;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Argument checks of the V16 API, as the later versions' Argument holds them.
    /// </summary>
    internal static class Argument
    {
        /// <summary>
        /// Throws when the value is zero or negative.
        /// </summary>
        public static void ValueIsPositive(string argName, double value)
        {
            if (value <= 0)
            {
                throw new ArgumentException("The value is not positive.", argName);
            }
        }
    }
}
