/*
 * Declares the managed view of a COM collection whose items are IAnsMINTColl interface pointers,
 * reachable by index or through a cursor. The runtime routes each InternalCall member through the
 * COM object in declaration order, so members must not be reordered or removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("f8fe9262-f326-4c21-bc10-05dc03180e13")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsMINTCollColl
{
	[DispId(1)]
	uint Count
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	void Clear();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	void IterReset();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	void IterNext();

	[DispId(6)]
	int IsIterValid
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		get;
	}

	[DispId(7)]
	IAnsMINTColl CurrentItem
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl get_Item([In] uint index);

	/// <summary>
	/// Write-only property: callers pass an item by assignment, as in coll.Add = item, which
	/// invokes the setter with an interface pointer.
	/// </summary>
	[DispId(9)]
	IAnsMINTColl Add
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Interface)]
		set;
	}
}
