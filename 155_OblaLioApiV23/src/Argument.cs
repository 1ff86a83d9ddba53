namespace OblaLio.Api.V23
{
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Scripting;
    using Accuracy = OblaLio.Geometry.Accuracy;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    /// <summary>
    /// Guard helpers for public API entry points. Each check throws an ArgumentException subtype
    /// carrying the caller's parameter name, so the message points at the offending argument.
    /// </summary>
    internal static class Argument
    {
        /// <summary>
        /// Only builds the exception and does not throw it; the caller decides whether and when to
        /// throw.
        /// </summary>
        public static Exception ObjectIsNotDeletedViolation(string argName)
        {
            return new ArgumentException("The object is deleted.", argName);
        }

        /// <summary>
        /// DebuggerStepThrough keeps the debugger from stepping into these one-line guards, so it
        /// stops at the caller instead.
        /// </summary>
        [DebuggerStepThrough]
        public static void ObjectIsNotNull(string argName, object arg)
        {
            if (arg == null)
            {
                throw ObjectIsNotNullViolation(argName);
            }
        }

        static Exception ObjectIsNotNullViolation(string argName)
        {
            // ArgumentNullException takes the parameter name as its only argument here, so the
            // message is the framework default.
            return new ArgumentNullException(argName);
        }

        [DebuggerStepThrough]
        public static void StringIsNotEmpty(string argName, string arg)
        {
            // Null and "" are both rejected, and both get ArgumentException, not
            // ArgumentNullException.
            if (string.IsNullOrEmpty(arg))
            {
                throw StringIsNotEmptyViolation(argName);
            }
        }

        static Exception StringIsNotEmptyViolation(string argName)
        {
            return new ArgumentException("The string is empty or null.", argName);
        }

        [DebuggerStepThrough]
        public static void StringIsNotTrimmable(string argName, string arg)
        {
            // Throws NullReferenceException on null, so callers must check for null first. Any
            // leading or trailing whitespace makes Trim shorten the string; for example "ab " has
            // Length 3 but trims to 2, so it is rejected.
            if (arg.Trim().Length < arg.Length)
            {
                throw StringIsNotTrimmableViolation(argName);
            }
        }

        static Exception StringIsNotTrimmableViolation(string argName)
        {
            return new ArgumentException("The string has whitespace at the start or end.", argName);
        }

        [DebuggerStepThrough]
        public static void PathIsValid(string argName, string path)
        {
            // Runs the empty check first so that IndexOfAny never sees null.
            StringIsNotEmpty(argName, path);
            // Checks characters only; it does not check whether the path exists or whether it is
            // well formed.
            if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
            {
                throw PathIsValidViolation(argName);
            }
        }

        static Exception PathIsValidViolation(string argName)
        {
            return new ArgumentException("The path contains invalid characters.", argName);
        }

        [DebuggerStepThrough]
        public static void FileExists(string argName, string path)
        {
            // Runs the empty check first so that null and "" give the "empty" message instead of
            // "does not exist".
            StringIsNotEmpty(argName, path);
            // File.Exists returns false for directories and for paths the process cannot access,
            // so both are reported as missing.
            if (!File.Exists(path))
            {
                throw FileExistsViolation(argName);
            }
        }

        static Exception FileExistsViolation(string argName)
        {
            return new ArgumentException("The file does not exist.", argName);
        }

        [DebuggerStepThrough]
        public static void ProportionIsValid(string argName, double proportion)
        {
            // An exact comparison with inclusive 0 and 1 and no tolerance. NaN passes, because
            // both comparisons are false for NaN.
            if (proportion < 0 || proportion > 1)
            {
                throw ProportionIsValidViolation(argName);
            }
        }

        static Exception ProportionIsValidViolation(string argName)
        {
            return new ArgumentOutOfRangeException(argName, "The proportion is out of range.");
        }

        [DebuggerStepThrough]
        public static void DirectionIsNotZero(string argName, Direction dir)
        {
            if (dir.IsZero)
            {
                throw DirectionIsNotZeroViolation(argName);
            }
        }

        static Exception DirectionIsNotZeroViolation(string argName)
        {
            return new ArgumentException("The direction is zero.", argName);
        }

        [DebuggerStepThrough]
        public static void DirectionsArePerpendicular(string argNameA, Direction dirA, string argNameB, Direction dirB)
        {
            if (!dirA.IsPerpendicular(dirB))
            {
                throw DirectionsArePerpendicularViolation(argNameA, argNameB);
            }
        }

        static Exception DirectionsArePerpendicularViolation(string argNameA, string argNameB)
        {
            // Two arguments are involved, so the parameter name is reported as "a and b", for
            // example "dirX and dirY".
            return new ArgumentException("The directions are not perpendicular.", string.Format("{0} and {1}", argNameA, argNameB));
        }

        [DebuggerStepThrough]
        public static void ValueIsPositive(string argName, int value)
        {
            // Zero fails, so the accepted range is 1 to int.MaxValue.
            if (value <= 0)
            {
                throw ValueIsPositiveViolation(argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsPositive(string argName, double value)
        {
            // Compares through Accuracy instead of using <=, so a value that counts as equal to
            // zero within its tolerance is rejected as not positive.
            if (Accuracy.CompareDoubles(value, 0.0) <= 0)
            {
                throw ValueIsPositiveViolation(argName);
            }
        }

        static Exception ValueIsPositiveViolation(string argName)
        {
            return new ArgumentException("The value is not positive.", argName);
        }

        [DebuggerStepThrough]
        public static void ValueIsNotNegative(string argName, int value)
        {
            if (value < 0)
            {
                throw ValueIsNotNegativeViolation(argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsNotNegative(string argName, double value)
        {
            // Values counted as zero by Accuracy pass, even when they are slightly negative.
            if (Accuracy.CompareDoubles(value, 0.0) < 0)
            {
                throw ValueIsNotNegativeViolation(argName);
            }
        }

        static Exception ValueIsNotNegativeViolation(string argName)
        {
            return new ArgumentException("The value is negative.", argName);
        }

        [DebuggerStepThrough]
        public static void LengthIsPositive(string argName, double length)
        {
            // Uses Accuracy's length tolerance, so a length treated as zero fails.
            if (!Accuracy.LengthIsPositive(length))
            {
                throw LengthIsPositiveViolation(argName);
            }
        }

        static Exception LengthIsPositiveViolation(string argName)
        {
            return new ArgumentException("The length is not positive.", argName);
        }

        [DebuggerStepThrough]
        public static void LengthIsNotNegative(string argName, double length)
        {
            // Lengths within tolerance of zero are accepted.
            if (Accuracy.LengthIsNegative(length))
            {
                throw LengthIsNotNegativeViolation(argName);
            }
        }

        static Exception LengthIsNotNegativeViolation(string argName)
        {
            return new ArgumentException("The length is negative.", argName);
        }

        [DebuggerStepThrough]
        public static void AngleIsPositive(string argName, double angle)
        {
            if (!Accuracy.AngleIsPositive(angle))
            {
                throw AngleIsPositiveViolation(argName);
            }
        }

        static Exception AngleIsPositiveViolation(string argName)
        {
            return new ArgumentException("The angle is not positive.", argName);
        }

        [DebuggerStepThrough]
        public static void AngleIsNotZero(string argName, double angle)
        {
            // Rejects angles that Accuracy treats as zero, whatever their sign.
            if (Accuracy.AngleIsZero(angle))
            {
                throw AngleIsNotZeroViolation(argName);
            }
        }

        static Exception AngleIsNotZeroViolation(string argName)
        {
            return new ArgumentException("The angle is zero.", argName);
        }

        [DebuggerStepThrough]
        public static void MatrixHasNoScale(string argName, Matrix trans)
        {
            if (trans.HasScale)
            {
                throw MatrixHasNoScaleViolation(argName);
            }
        }

        static Exception MatrixHasNoScaleViolation(string argName)
        {
            return new ArgumentException("The matrix has a scale component.", argName);
        }

        [DebuggerStepThrough]
        public static void MatrixIsProjection(string argName, Matrix trans)
        {
            // Rotation is allowed; any translation or scale rejects the matrix.
            if (trans.HasTranslation || trans.HasScale)
            {
                throw MatrixIsProjectionViolation(argName);
            }
        }

        static Exception MatrixIsProjectionViolation(string argName)
        {
            return new ArgumentException("The projection has a translation or scale component.", argName);
        }

        [DebuggerStepThrough]
        public static void CollectionIsNotEmpty<T>(string argName, ICollection<T> arg)
        {
            // Throws NullReferenceException on null, so callers must check for null first.
            if (arg.Count == 0)
            {
                throw CollectionIsNotEmptyViolation(argName);
            }
        }

        static Exception CollectionIsNotEmptyViolation(string argName)
        {
            return new ArgumentException("The collection is empty.", argName);
        }

        [DebuggerStepThrough]
        public static void ValueIsInRange(string argName, int value, int min, int max)
        {
            // Both bounds are inclusive; min is not checked against max.
            if (value < min || value > max)
            {
                throw ValueIsInRangeViolation(argName);
            }
        }

        [DebuggerStepThrough]
        public static void ValueIsInRange(string argName, double value, double min, double max)
        {
            // Both bounds are inclusive with Accuracy tolerance, so values just outside min or max
            // that compare as equal are accepted.
            if (Accuracy.CompareDoubles(value, min) < 0 || Accuracy.CompareDoubles(value, max) > 0)
            {
                throw ValueIsInRangeViolation(argName);
            }
        }

        static Exception ValueIsInRangeViolation(string argName)
        {
            // ArgumentOutOfRangeException takes (paramName, message), the reverse of
            // ArgumentException's (message, paramName).
            return new ArgumentOutOfRangeException(argName, "The argument is out of range.");
        }
    }
}
