/*
 * Declares a COM enumerator yielding IPmExtColorAttributeCOM objects through Next, Skip, Reset and
 * Clone. Calls go by IUnknown vtable position, so the declaration order must not change.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("72a341fa-4c9c-40eb-8059-7b083912628e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumExtColorAttributeCOM
	{
		/// <summary>
		/// A failing HRESULT throws, while other results vanish behind the void return, so
		/// puiFetched shows whether ppiParams holds an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)]
			out IPmExtColorAttributeCOM ppiParams, 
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
			out IPmEnumExtColorAttributeCOM ppiEnumParams);
	}
}
