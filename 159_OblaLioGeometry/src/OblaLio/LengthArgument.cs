using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Argument checks on lengths, within <see cref="Accuracy.LengthAccuracy"/>.
	/// </summary>
	public static class LengthArgument
	{
		/// <summary>
		/// Throws unless the length is positive beyond length accuracy, so a length that is zero
		/// within accuracy is refused too.
		/// </summary>
		[DebuggerStepThrough]
		public static void IsPositive(string argName, double length)
		{
			if (!Accuracy.LengthIsPositive(length))
				throw IsPositiveException(argName, length);
		}

		private static Exception IsPositiveException(string argName, double length)
		{
			return new ArgumentOutOfRangeException(argName, length, "Length must be positive.");
		}
	}
}
