/*
 * Declares a COM enumerator over IPmNamedSelection objects: Next returns items, Skip advances,
 * Reset rewinds and Clone copies the cursor. It uses IUnknown vtable order, so members stay in
 * this sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("cde8280c-efed-4048-94c2-3d9971fea31c")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumNamedSelections
	{
		/// <summary>
		/// Check puiFetched before using ppiVals, because only failing HRESULTs become exceptions
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmNamedSelection ppiVals, 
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
			out IPmEnumNamedSelections ppiEnumSels);
	}
}
