/*
 * Failure reporting: both ReportFailure overloads do nothing, and TraceFailure writes text and the
 * error code in hexadecimal to Trace.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace D11
{
  static class DebugError
	{
		public static void ReportFailure(string text)
		{
		}
		public static void ReportFailure(string text, int error)
		{
		}
		public static void TraceFailure(string text, int error)
		{
			string errorString = null;
			Trace.WriteLine(string.Format("{0}: {1} (0x{2:X})", text, errorString, error));
		}
	}
}
