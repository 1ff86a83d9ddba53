/*
 * Declares a COM enumerator over IPmSelection objects with Next, Skip, Reset and Clone. It is
 * bound by IUnknown vtable order, so the member sequence must stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("28faaa98-1faa-4406-ad8e-3900e38c6073")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumSelections
	{
		/// <summary>
		/// Failures throw, but other HRESULTs are swallowed, so puiFetched tells whether ppiVals
		/// holds an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)]
			out IPmSelection ppiVals, 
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
			out IPmEnumSelections ppiEnumSels);
	}
}
