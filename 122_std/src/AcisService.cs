/*
 * Reports text mode from an ACIS file's extension, ignoring case by the current culture: .sab and
 * .asab give false, while .sat, .asat and every other extension give true.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal class AcisService
{
	public static unsafe sbyte* AttributeName;

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool GetTextMode(string acisFile)
	{
		bool result = true;
		string extension = Path.GetExtension(acisFile);
		if (extension.Equals(".sab", StringComparison.CurrentCultureIgnoreCase) || extension.Equals(".asab", StringComparison.CurrentCultureIgnoreCase))
		{
			result = false;
		}
		else if (extension.Equals(".sat", StringComparison.CurrentCultureIgnoreCase) || extension.Equals(".asat", StringComparison.CurrentCultureIgnoreCase))
		{
			result = true;
		}
		return result;
	}
}
