/*
 * Declares a COM collection of mesh items keyed by 32-bit ids, with removal, clearing, cursor
 * iteration and an id list typed as IAnsUINTColl from the AnsCoreObjects namespace. Count reports
 * its result through an out parameter instead of a return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("11ecaf09-5186-4782-8146-023aa743df42")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IBaseMeshColl
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	void Count(out uint iNumItems);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void Remove([In] uint id);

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
	void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);

	/// <summary>
	/// isExist is an int flag rather than a bool, matching IsIterValid.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	void DoesIdExist([In] uint id, out int isExist);
}
