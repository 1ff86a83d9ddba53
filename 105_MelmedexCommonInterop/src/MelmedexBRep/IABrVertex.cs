/*
 * A dual COM interface describes a B-rep vertex: its id, its position as IAnsXYZ, collections of
 * edges, faces and bodies, a settable tolerance, comparison with another vertex, and export.
 * Because the methods use InternalCall without PreserveSig, a failing HRESULT surfaces as a
 * managed exception, and return values come from the native out-retval parameter.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("51f16c50-edb0-4de2-ace1-fa5a25aa1e79")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IABrVertex
{
	[DispId(1)]
	uint Id
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		get;
	}

	[DispId(2)]
	IABrEdgeColl Edges
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(3)]
	IABrFaceColl Faces
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(4)]
	IAnsXYZ Point
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(5)]
	IABrSurfaceBodyColl Bodies
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(6)]
	double Tolerance
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[param: In]
		set;
	}

	/// <summary>
	/// dTolerance is passed on each call, separately from the Tolerance property, and the bool
	/// return uses the default COM VARIANT_BOOL marshaling.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	bool IsEqual([In][MarshalAs(UnmanagedType.Interface)] IABrVertex piOther, [In] double dTolerance);

	[DispId(8)]
	eABrCellClass CellClass
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		get;
	}

	/// <summary>
	/// piExp is marshaled as a bare IUnknown, so the signature accepts any COM object.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	void ExportAsBody([In][MarshalAs(UnmanagedType.IUnknown)] object piExp);
}
