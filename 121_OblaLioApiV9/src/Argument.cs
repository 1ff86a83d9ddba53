/*
 * Argument-checking helpers for the public API. Each public check tests one condition and, when it
 * fails, throws an exception built by a paired private factory method. Every exception carries the
 * caller's argument name, so the reported parameter is whatever name the caller passes in. Length
 * and angle checks pass their tests to Accuracy rather than comparing against zero directly. Each
 * check stands alone, so callers can run them in any order.
 */
namespace OblaLio.Api.V9
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using OblaLio.Api.V9.Geometry;
  using Accuracy = OblaLio.Geometry.Accuracy;
 
  internal static class Argument
  {
    #region Assertions
    /// <summary>
    /// Unlike the other factories, this one is public and no check in this class uses it. The
    /// caller decides when the object counts as deleted and throws the returned exception itself.
    /// </summary>
    public static Exception ObjectIsNotDeletedViolation(string argName)
    {
      return new ArgumentException("The object is deleted.", argName);
    }

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these helpers, so a failure shows up at the
    /// caller's line rather than inside the check.
    /// </summary>
    [DebuggerStepThrough]
    public static void ObjectIsNotNull(string argName, object arg)
    {
      if (arg == null)
        throw ObjectIsNotNullViolation(argName);
    }
    static Exception ObjectIsNotNullViolation(string argName)
    {
      return new ArgumentNullException(argName);
    }

    [DebuggerStepThrough]
    public static void StringIsNotEmpty(string argName, string arg)
    {
      if (string.IsNullOrEmpty(arg))
        throw StringIsNotEmptyViolation(argName);
    }
    static Exception StringIsNotEmptyViolation(string argName)
    {
      return new ArgumentException("The string is empty or null.", argName);
    }

    [DebuggerStepThrough]
    public static void StringIsNotTrimmable(string argName, string arg)
    {
      // Trim is called on arg directly, so the caller must check for null first, for example with
      // StringIsNotEmpty. " ab" trims to length 2, which is less than 3, so it throws; "a b" keeps
      // length 3 and passes, because only leading and trailing whitespace counts.
      if (arg.Trim().Length < arg.Length)
        throw StringIsNotTrimmableViolation(argName);
    }
    static Exception StringIsNotTrimmableViolation(string argName)
    {
      return new ArgumentException("The string has whitespace at the start or end.", argName);
    }

    [DebuggerStepThrough]
    public static void PathIsValid(string argName, string path)
    {
      // The empty check runs first, so a null or empty path throws the "empty or null"
      // ArgumentException. Only a non-empty path reaches the invalid-character scan.
      StringIsNotEmpty(argName, path);
      if (path.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
        throw PathIsValidViolation(argName);
    }
    static Exception PathIsValidViolation(string argName)
    {
      return new ArgumentException("The path contains invalid characters.", argName);
    }

    [DebuggerStepThrough]
    public static void FileExists(string argName, string path)
    {
      // An empty path is reported as an empty string, not as a missing file, and File.Exists is
      // never called for it.
      StringIsNotEmpty(argName, path);
      if (!System.IO.File.Exists(path))
        throw FileExistsViolation(argName);
    }
    static Exception FileExistsViolation(string argName)
    {
      return new ArgumentException("The file does not exist.", argName);
    }

    [DebuggerStepThrough]
    public static void DirectionIsNotZero(string argName, Direction dir)
    {
      if (dir.IsZero)
        throw DirectionIsNotZeroViolation(argName);
    }
    static Exception DirectionIsNotZeroViolation(string argName)
    {
      return new ArgumentException("The direction is zero.", argName);
    }

    [DebuggerStepThrough]
    public static void DirectionsArePerpendicular(string argNameA, Direction dirA, string argNameB, Direction dirB)
    {
      if (!dirA.IsPerpendicular(dirB))
        throw DirectionsArePerpendicularViolation(argNameA, argNameB);
    }
    static Exception DirectionsArePerpendicularViolation(string argNameA, string argNameB)
    {
      // The parameter name joins both names; with "xAxis" and "yAxis" it reads "xAxis and yAxis".
      return new ArgumentException("The directions are not perpendicular.", string.Format("{0} and {1}", argNameA, argNameB));
    }

    [DebuggerStepThrough]
    public static void CountIsPositive(string argName, int count)
    {
      if (count <= 0)
        throw CountIsPositiveViolation(argName);
    }
    static Exception CountIsPositiveViolation(string argName)
    {
      return new ArgumentException("The count is not positive.", argName);
    }

    [DebuggerStepThrough]
    public static void CountIsInRange(string argName, int count, int min, int max)
    {
      // Both bounds are inclusive. With min 1 and max 3, counts 1 and 3 pass, while 0 and 4 throw
      // ArgumentOutOfRangeException.
      if (count < min || count > max)
        throw CountIsInRangeViolation(argName);
    }
    static Exception CountIsInRangeViolation(string argName)
    {
      return new ArgumentOutOfRangeException(argName, "The argument is out of range.");
    }

    /// <summary>
    /// Both bounds are inclusive.
    /// </summary>
    [DebuggerStepThrough]
    public static void ValueIsInRange(string argName, int value, int min, int max)
    {
      if (value < min || value > max)
        throw ValueIsInRangeViolation(argName);
    }
    static Exception ValueIsInRangeViolation(string argName)
    {
      return new ArgumentOutOfRangeException(argName, "The argument is out of range.");
    }

    [DebuggerStepThrough]
    public static void ProportionIsValid(string argName, double proportion)
    {
      // The range is inclusive at both ends, so 0 and 1 pass, while -0.01 and 1.01 throw.
      if (proportion < 0 || proportion > 1)
        throw ProportionIsValidViolation(argName);
    }
    static Exception ProportionIsValidViolation(string argName)
    {
      return new ArgumentOutOfRangeException(argName, "The proportion is out of range.");
    }

    [DebuggerStepThrough]
    public static void LengthIsPositive(string argName, double length)
    {
      // Positivity is decided by Accuracy.LengthIsPositive, so the threshold between positive and
      // not positive is Accuracy's own.
      if (!Accuracy.LengthIsPositive(length))
        throw LengthIsPositiveViolation(argName);
    }
    static Exception LengthIsPositiveViolation(string argName)
    {
      return new ArgumentException("The length is not positive.", argName);
    }

    [DebuggerStepThrough]
    public static void LengthIsNotNegative(string argName, double length)
    {
      // Only lengths that Accuracy counts as negative are rejected, so any value Accuracy does not
      // call negative passes, including zero.
      if (Accuracy.LengthIsNegative(length))
        throw LengthIsNotNegativeViolation(argName);
    }
    static Exception LengthIsNotNegativeViolation(string argName)
    {
      return new ArgumentException("The length is negative.", argName);
    }

    [DebuggerStepThrough]
    public static void AngleIsPositive(string argName, double angle)
    {
      if (!Accuracy.AngleIsPositive(angle))
        throw AngleIsPositiveViolation(argName);
    }
    static Exception AngleIsPositiveViolation(string argName)
    {
      return new ArgumentException("The angle is not positive.", argName);
    }

    [DebuggerStepThrough]
    public static void AngleIsNotNegative(string argName, double length)
    {
      // The value is treated as an angle and judged by Accuracy.AngleIsNegative.
      if (Accuracy.AngleIsNegative(length))
        throw AngleIsNotNegativeViolation(argName);
    }
    static Exception AngleIsNotNegativeViolation(string argName)
    {
      return new ArgumentException("The angle is negative.", argName);
    }

    [DebuggerStepThrough]
    public static void AngleIsNotZero(string argName, double angle)
    {
      // Whether an angle counts as zero is decided by Accuracy.AngleIsZero, not by exact equality
      // with 0.
      if (Accuracy.AngleIsZero(angle))
        throw AngleIsNotZeroViolation(argName);
    }
    static Exception AngleIsNotZeroViolation(string argName)
    {
      return new ArgumentException("The angle is zero.", argName);
    }

    [DebuggerStepThrough]
    public static void MatrixHasNoRotation(string argName, Matrix trans)
    {
      if (trans.HasRotation)
        throw MatrixHasNoRotationViolation(argName);
    }
    static Exception MatrixHasNoRotationViolation(string argName)
    {
      return new ArgumentException("The matrix has a rotation component.", argName);
    }

    [DebuggerStepThrough]
    public static void MatrixHasNoTranslation(string argName, Matrix trans)
    {
      if (trans.HasTranslation)
        throw MatrixHasNoTranslationViolation(argName);
    }
    static Exception MatrixHasNoTranslationViolation(string argName)
    {
      return new ArgumentException("The matrix has a translation component.", argName);
    }

    [DebuggerStepThrough]
    public static void MatrixHasNoScale(string argName, Matrix trans)
    {
      if (trans.HasScale)
        throw MatrixHasNoScaleViolation(argName);
    }
    static Exception MatrixHasNoScaleViolation(string argName)
    {
      return new ArgumentException("The matrix has a scale component.", argName);
    }

    [DebuggerStepThrough]
    public static void MatrixIsProjection(string argName, Matrix trans)
    {
      // The matrix may still contain rotation; only translation and scale cause a rejection.
      if (trans.HasTranslation || trans.HasScale)
        throw MatrixIsProjectionViolation(argName);
    }
    static Exception MatrixIsProjectionViolation(string argName)
    {
      return new ArgumentException("The projection has a translation or scale component.", argName);
    }
    #endregion
  }
}
