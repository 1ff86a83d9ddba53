/*
 * Declares a COM enumerator that hands out IPmColorAttributeCOM objects through Next, with Skip,
 * Reset and Clone alongside. Calls go by IUnknown vtable slot, so the declaration order must match
 * the native layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("86ac7579-b7cd-4205-ad96-5cddda71e256")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumColorAttributeCOM
	{
		/// <summary>
		/// Only one interface pointer comes back per call, and puiFetched tells whether it was set,
		/// since non-failure HRESULTs are dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmColorAttributeCOM ppiParams, 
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
			out IPmEnumColorAttributeCOM ppiEnumParams);
	}
}
