namespace OblaLio.Api.V21
{
    using System;
    using System.Diagnostics;
    using Accuracy = OblaLio.Geometry.Accuracy;

    /// <summary>
    /// Guard helpers for this API version's public entry points, as V19's are written: each check
    /// throws an ArgumentException subtype carrying the caller's parameter name.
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
        public static void ValueIsPositive(string argName, int value)
        {
            // Zero fails, so the accepted range is 1 to int.MaxValue.
            if (value <= 0)
            {
                throw new ArgumentException("The value is not positive.", argName);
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
    }
}
