/*
 * Declares a COM enumerator over IPmPlane objects in the standard enumerator shape. Calls go by
 * IUnknown vtable slot, so reordering members breaks them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("b6742e46-ca2f-4d37-839e-3b1b08886589")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumPlanes
	{
		/// <summary>
		/// Read puiFetch before using ppiPlane, because the void return hides any HRESULT that is
		/// not a failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)]
			out IPmPlane ppiPlane,
			out uint puiFetch);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint uiNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone(
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmEnumPlanes ppiEnumPlanes);
	}
}
