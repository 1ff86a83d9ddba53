/*
 * Declares a COM enumerator over IPmParameter objects in the Next, Skip, Reset, Clone shape. Calls
 * are bound by IUnknown vtable slot, so the members must keep this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("62fbf0ec-b64f-4ba3-8cea-4a974eb72636")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumParameters
	{
		/// <summary>
		/// The void signature drops HRESULTs that are not failures, so puiFetched alone shows
		/// whether ppiParams was set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmParameter ppiParams, 
			out uint puiFetched);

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
			out IPmEnumParameters ppiEnumParams);
	}
}
