/*
 * An automation-friendly dual view of a torus returns its axis and center as IAnsXYZ objects and
 * its radii as doubles, rather than filling caller arrays as IABrTorus does. Every member is a
 * read-only getter, so nothing here changes the torus.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("624e2282-6e3b-4359-8fbe-5431d3a1e520")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IABrTorusAuto
{
	[DispId(1)]
	IAnsXYZ Axis
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(2)]
	IAnsXYZ Center
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(3)]
	double MajorRadius
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		get;
	}

	[DispId(4)]
	double MinorRadius
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		get;
	}
}
