/*
 * Declares a COM enumerator over IPmPart objects with Next, Skip, Reset and Clone. It binds by
 * IUnknown vtable position, so declaration order must match the native interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("7385c7af-2551-4d37-bbc6-1e83fa83a3a0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumParts
	{
		/// <summary>
		/// The count comes back in puiFetch rather than puiFetched, and it is the only way here to
		/// tell whether ppiPart was filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)]
			out IPmPart ppiPart,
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
			out IPmEnumParts ppiEnumParts);
	}
}
