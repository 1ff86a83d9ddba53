namespace OblaLio.Api.V17
{
    using System;
    using System.Diagnostics;
    using OblaLio.Api.V17.Geometry;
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
        public static void DirectionIsNotZero(string argName, Direction dir)
        {
            if (Direction.Unwrap(argName, dir).IsZero)
            {
                throw new ArgumentException("The direction is zero.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void DirectionsArePerpendicular(string argNameA, Direction dirA, string argNameB, Direction dirB)
        {
            if (!dirA.IsPerpendicular(dirB))
            {
                // Two arguments are involved, so the parameter name is reported as "a and b".
                throw new ArgumentException("The directions are not perpendicular.", string.Format("{0} and {1}", argNameA, argNameB));
            }
        }

        [DebuggerStepThrough]
        public static void LengthIsNotNegative(string argName, double length)
        {
            // Lengths within tolerance of zero are accepted (as V19's).
            if (Accuracy.LengthIsNegative(length))
            {
                throw new ArgumentException("The length is negative.", argName);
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
        public static void AngleIsPositive(string argName, double angle)
        {
            if (!Accuracy.AngleIsPositive(angle))
            {
                throw new ArgumentException("The angle is not positive.", argName);
            }
        }

        /// <summary>
        /// Throws when the string is null or empty.
        /// </summary>
        [DebuggerStepThrough]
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
        [DebuggerStepThrough]
        public static void StringIsNotTrimmable(string argName, string arg)
        {
            if (arg.Trim().Length < arg.Length)
            {
                throw new ArgumentException("The string has leading or trailing white space.", argName);
            }
        }
    }
}
