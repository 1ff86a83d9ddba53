/*
 * A dual COM interface reads a topology use, which refers to a parent cell, a child cell and a
 * frame. Three separate link properties each return a further use, and two more getters return an
 * orientation and enum-typed classification and type. Every member is a getter, and the DispId
 * numbers and declaration order must both stay aligned with the native type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("ebc27801-15bc-433c-a31b-1e219e0a98d3")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IABrTopoUse
{
	[DispId(1)]
	IABrTopoCell Parent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(2)]
	IABrTopoCell Child
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(3)]
	IABrTopoFrame Frame
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(4)]
	IABrTopoUse NextBound
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(5)]
	IABrTopoUse NextBoundInFrame
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(6)]
	IABrTopoUse NextUse
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	/// <summary>
	/// Orientation comes back as a plain int, not an enum, so callers compare raw values.
	/// </summary>
	[DispId(7)]
	int Orientation
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		get;
	}

	[DispId(8)]
	Melmedex.Common.Interop.MelmedexBRepTypes.eABrUseClass Classification
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		get;
	}

	[DispId(9)]
	Melmedex.Common.Interop.MelmedexBRepTypes.eABrUseType Type
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		get;
	}
}
