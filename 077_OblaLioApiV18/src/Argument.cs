namespace OblaLio.Api.V18
{
    using System;
    using System.Diagnostics;
    using Accuracy = OblaLio.Geometry.Accuracy;

    /// <summary>
    /// Guard helpers for this API version's public entry points, as V17's and V19's are written:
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
