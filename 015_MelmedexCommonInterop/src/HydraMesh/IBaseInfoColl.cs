/*
 * Base COM contract for the info collections: count, removal by id, clearing, a reset and advance
 * cursor, and an id list handed back as IAnsMINTColl. Here Count is a method, and cursor validity
 * comes back through an out int rather than a property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("9bfded5e-9598-41cc-a9f9-f572b7daa229")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IBaseInfoColl
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	ulong Count();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void Remove([In] ulong id);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	void Clear();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	void IterReset();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	void IterNext();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void IsIterValid(out int isValid);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);
}
