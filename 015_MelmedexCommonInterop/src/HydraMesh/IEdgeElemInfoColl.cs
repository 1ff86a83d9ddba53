/*
 * Extends IBaseInfoColl with access to EdgeElementInfo records by id, by index and through the
 * cursor. A ComImport interface's slots do not include its base's members, so all seven base
 * members are declared again with new, in the base's order and ahead of the edge members. Moving
 * them would shift every later slot.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("6f1808ca-a710-4bf1-8e4e-7a680a972ad0")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IEdgeElemInfoColl : IBaseInfoColl
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	new ulong Count();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	new void Remove([In] ulong id);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	new void Clear();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	new void IterReset();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	new void IterNext();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	new void IsIterValid(out int isValid);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	new void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);

	/// <summary>
	/// The pointer-out members are hidden from IntelliSense and take the destination address by
	/// value; InfoAtIndex and InfoById return the struct by value instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(10)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void InitInstance([In] ulong id, [Out] IntPtr ppElementInfo);

	/// <summary>
	/// The struct goes by reference, so the callee receives a pointer to the caller's
	/// EdgeElementInfo.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(11)]
	void Insert([In] ref EdgeElementInfo pElementInfo);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void ItemById([In] ulong id, [Out] IntPtr ppElementInfo);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void CurrentItem([Out] IntPtr ppElementInfo);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void ItemAtIndex([In] ulong index, [Out] IntPtr ppElementInfo);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	EdgeElementInfo InfoAtIndex([In] ulong index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	EdgeElementInfo InfoById([In] ulong id);
}
