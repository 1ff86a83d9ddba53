/*
 * Declares a COM enumerator over IActiveDirectPlugIn items in the standard Next, Skip, Reset and
 * Clone shape, with slots bound by declaration order.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport]
	[Guid("6D3B730D-8115-4EA1-9FC3-75ABC09E0B0C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumActiveDirectPlugIns
	{
		/// <summary>
		/// piNext holds a single interface pointer, so one call yields at most one item. An
		/// end-of-sequence success code does not throw, so a pcFetched value of 0 is how the caller
		/// detects the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActiveDirectPlugIn piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([In] uint ulNum);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActiveDirectPlugIns pEnum);
	}
}
