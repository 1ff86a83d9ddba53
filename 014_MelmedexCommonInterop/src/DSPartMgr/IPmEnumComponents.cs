/*
 * Declares a COM enumerator over IPmComponent objects in the Next, Skip, Reset, Clone pattern. It
 * is bound by IUnknown vtable order rather than by the DispIds, so member order matters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("21c89c7e-e2b8-47d4-8a28-96484a015a46")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumComponents
	{
		/// <summary>
		/// Test puiFetched before touching ppiComps, because the void return discards any HRESULT
		/// that is not a failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmComponent ppiComps, 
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
			out IPmEnumComponents ppiEnumComps);
	}
}
