/*
 * Declares a COM enumerator over IPmNamedSelectionCOM objects with the standard four enumerator
 * members. It is bound by IUnknown vtable slot, so their order has to match the native interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("c0b62070-1d9e-44a1-89ad-97266f24db8a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumNamedSelectionCOM
	{
		/// <summary>
		/// Since the void return hides non-failure HRESULTs, read puiFetched to learn whether
		/// ppiParams was filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)]
			out IPmNamedSelectionCOM ppiParams,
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
			out IPmEnumNamedSelectionCOM ppiEnumParams);
	}
}
