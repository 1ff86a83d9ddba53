namespace OblaLio.Api.V13
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Accuracy = OblaLio.Geometry.Accuracy;

    /// <summary>
    /// Guard helpers for this API version's public entry points, as V9's and V19's are written:
    /// each check throws an ArgumentException subtype carrying the caller's parameter name.
    /// </summary>
    internal static class Argument
    {
        /// <summary>
        /// Only builds the exception; the caller throws it.
        /// </summary>
        public static Exception ObjectIsNotDeletedViolation(string argName)
        {
            return new ArgumentException("The object is deleted.", argName);
        }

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
        public static void PathIsValid(string argName, string path)
        {
            StringIsNotEmpty(argName, path);
            if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
            {
                throw new ArgumentException("The path contains invalid characters.", argName);
            }
        }

        /// <summary>
        /// File.Exists returns false, never throws, for a path it cannot access, so such a path is
        /// reported as missing.
        /// </summary>
        [DebuggerStepThrough]
        public static void FileExists(string argName, string path)
        {
            StringIsNotEmpty(argName, path);
            if (!System.IO.File.Exists(path))
            {
                throw new ArgumentException("The file does not exist.", argName);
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
        public static void DirectionIsNotZero(string argName, Geometry.Direction dir)
        {
            if (dir.IsZero)
            {
                throw new ArgumentException("The direction is zero.", argName);
            }
        }

        /// <summary>
        /// Both names go into ParamName as "a and b" because the fault belongs to the pair, not to
        /// either argument alone.
        /// </summary>
        [DebuggerStepThrough]
        public static void DirectionsArePerpendicular(string argNameA, Geometry.Direction dirA, string argNameB, Geometry.Direction dirB)
        {
            if (!dirA.IsPerpendicular(dirB))
            {
                throw new ArgumentException("The directions are not perpendicular.", string.Format("{0} and {1}", argNameA, argNameB));
            }
        }

        [DebuggerStepThrough]
        public static void CollectionIsNotEmpty<T>(string argName, ICollection<T> arg)
        {
            if (arg.Count == 0)
            {
                throw new ArgumentException("The collection is empty.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsNotNegative(string argName, int value)
        {
            if (value < 0)
            {
                throw new ArgumentException("The value is negative.", argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsInRange(string argName, int value, int min, int max)
        {
            // Both bounds are inclusive.
            if (value < min || value > max)
            {
                throw new ArgumentOutOfRangeException(argName, "The argument is out of range.");
            }
        }
    }
}
