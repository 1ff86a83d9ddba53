namespace OblaLio.Api.V14
{
    using System;
    using System.Diagnostics;
    using Accuracy = OblaLio.Geometry.Accuracy;

    /// <summary>
    /// Guard helpers for this API version's public entry points, as V13's and V16's are written:
    /// each check throws an ArgumentException subtype carrying the caller's parameter name.
    /// </summary>
    internal static class Argument
    {
        [DebuggerStepThrough]
        public static void ObjectIsNotNull(string argName, object arg)
        {
            if (arg == null)
            {
                throw new ArgumentNullException(argName);
            }
        }

        [DebuggerStepThrough]
        public static void StringIsNotEmpty(string argName, string arg)
        {
            // Null and "" are both rejected with ArgumentException.
            if (string.IsNullOrEmpty(arg))
            {
                throw new ArgumentException("The string is empty or null.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void StringIsNotTrimmable(string argName, string arg)
        {
            // Any leading or trailing whitespace makes Trim shorten the string.
            if (arg.Trim().Length < arg.Length)
            {
                throw new ArgumentException("The string has whitespace at the start or end.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void LengthIsPositive(string argName, double length)
        {
            // Uses Accuracy's length tolerance, so a length treated as zero fails.
            if (!Accuracy.LengthIsPositive(length))
            {
                throw new ArgumentException("The length is not positive.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsPositive(string argName, double value)
        {
            if (value <= 0)
            {
                throw new ArgumentException("The value is not positive.", argName);
            }
        }
    }
}
