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

        /// <summary>
        /// Throws when the string is null or empty.
        /// </summary>
        public static void StringIsNotEmpty(string argName, string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                throw new ArgumentException("The string is empty or null.", argName);
            }
        }

        /// <summary>
        /// Throws when the string has leading or trailing white space.
        /// </summary>
        public static void StringIsNotTrimmable(string argName, string arg)
        {
            if (arg.Trim().Length < arg.Length)
            {
                throw new ArgumentException("The string has leading or trailing white space.", argName);
            }
        }
    }
}
