/*
 * Argument guards that throw when a precondition fails. Argument covers boolean, null, numeric and
 * identity checks; StringArgument rejects null or empty strings; PathArgument builds on it to
 * reject invalid path characters. Each check builds its exception in a separate helper, and
 * DebuggerStepThrough makes the debugger step over the checks.
 */
using OblaLio.Properties;
using System;
using System.Diagnostics;
using System.IO;

namespace OblaLio
{
	public static class Argument
	{
		[DebuggerStepThrough]
		public static void IsTrue(string argName, bool arg)
		{
			if (!arg)
				throw IsFalseException(argName);
		}

		private static Exception IsFalseException(string argName)
		{
			return new ArgumentException(argName);
		}

		[DebuggerStepThrough]
		public static void IsNotNull(string argName, object arg)
		{
			if (arg == null)
				throw IsNotNullException(argName);
		}

		private static Exception IsNotNullException(string argName)
		{
			return new ArgumentNullException(argName);
		}

		[DebuggerStepThrough]
		public static void IsGreaterThan(string argName, int value, int minValue)
		{
			// The bound is strict: a value equal to minValue throws, as in IsGreaterThan("n", 0,
			// 0).
			if (value <= minValue)
				throw IsGreaterThanException(argName, minValue);
		}

		private static Exception IsGreaterThanException(string argName, int minValue)
		{
			return new ArgumentException(String.Format(Resources.ValueMustBeGreaterThanException, minValue), argName);
		}

		[DebuggerStepThrough]
		public static void IsInRange(string argName, int value, int minValue, int maxValue)
		{
			// Both bounds are inclusive: with a range of 1 to 10, 1 and 10 pass, while 0 and 11
			// throw ArgumentOutOfRangeException.
			if (value < minValue || value > maxValue)
				throw IsInRangeException(argName, value, minValue, maxValue);
		}

		private static Exception IsInRangeException(string argName, int value, int minValue, int maxValue)
		{
			return new ArgumentOutOfRangeException(argName, value, String.Format("Value must be in the range [{0}, {1}].", minValue, maxValue));
		}

		[DebuggerStepThrough]
		public static void IsNotObject(string argName, object value, string otherName, object otherValue)
		{
			// Compares references on object, so two separately boxed equal values never match. The
			// same instance, or two nulls, throw.
			if (value == otherValue)
				throw IsNotObjectException(argName, otherName);
		}

		private static Exception IsNotObjectException(string argName, string otherName)
		{
			return new ArgumentException(String.Format(Resources.ValueMustBeDifferentThanException, argName, otherName), argName);
		}
	}
	public static class StringArgument
	{
		[DebuggerStepThrough]
		public static void IsNotEmpty(string argName, string arg)
		{
			if (String.IsNullOrEmpty(arg))
				throw IsNotEmptyException(argName);
		}

		private static Exception IsNotEmptyException(string argName)
		{
			return new ArgumentException(Resources.StringEmptyOrNullException, argName);
		}
	}
	public static class PathArgument
	{
		[DebuggerStepThrough]
		public static void IsValid(string argName, string path)
		{
			// Runs first so that a null path throws ArgumentException before IndexOfAny would
			// dereference it.
			StringArgument.IsNotEmpty(argName, path);

			if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				throw IsValidException(argName);
		}

		private static Exception IsValidException(string argName)
		{
			return new ArgumentException(Resources.InvalidPathNameException, argName);
		}
	}
}
