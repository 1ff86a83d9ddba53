/*
 * A dual COM interface gives read-only access to a topology frame: its parent cell, its bounding
 * use, a link to the next frame, its classification and its id. Both the member order and the
 * DispId numbers have to match the native type, because clients may call through the vtable or
 * through IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("4101295f-1b31-4932-88f3-d15bb350a16c")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IABrTopoFrame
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
	IABrTopoUse Bound
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(3)]
	IABrTopoFrame NextFrame
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[DispId(4)]
	Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass Classification
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		get;
	}

	[DispId(5)]
	uint Id
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		get;
	}
}
