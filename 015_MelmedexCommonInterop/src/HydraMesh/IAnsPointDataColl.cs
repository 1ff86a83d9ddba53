/*
 * Wraps a COM collection of PointData values that can be filled from whole structs or from three
 * coordinates, searched, sorted and read by 64-bit index. Without PreserveSig, a failing HRESULT
 * surfaces as an exception and each return value comes from the method's retval parameter.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("68568894-26c6-477b-8932-3ed9454b392f")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsPointDataColl
{
	[DispId(1)]
	ulong Count
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void Add([In] PointData iNewVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	ulong get_FindItem([In] PointData bszItem);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	void Clear();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	PointData get_Item([In] ulong index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void Sort();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	void AddXYZ([In] double xVal, [In] double yVal, [In] double zVal);

	/// <summary>
	/// Hidden from IntelliSense; the IntPtr goes in by value, so the caller supplies the address
	/// the callee writes to.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	void GetArrayPtr([Out] IntPtr ppArr);
}
