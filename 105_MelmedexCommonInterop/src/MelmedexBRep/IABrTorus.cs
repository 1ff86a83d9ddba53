/*
 * Through vtable-only COM calls, a torus hands back its defining data and a normal by filling
 * buffers that the caller supplies.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("2c2e808b-1069-42b0-bd93-d78135a2aef2")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrTorus
{
	/// <summary>
	/// Pass two arrays of at least three doubles for the center and axis; the two radii come back
	/// through out parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetTorusData([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pCenterPoint, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pAxisVector, out double pMajorRadius, out double pMinorRadius);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetNormal([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pNorm);
}
