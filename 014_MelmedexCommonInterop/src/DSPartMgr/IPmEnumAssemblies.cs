/*
 * Declares a COM enumerator over IPmAssembly objects in the usual Next, Skip, Reset, Clone shape.
 * It binds by IUnknown vtable order, so the members must keep this sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("1970b57d-9e35-4898-858a-c8493190f707")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumAssemblies
	{
		/// <summary>
		/// The void return hides HRESULTs that are not failures, so puiFetched is the only sign
		/// here of whether ppiAsm was filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint uiNum, 
			[MarshalAs(UnmanagedType.Interface)] 
			out IPmAssembly ppiAsm, 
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
			out IPmEnumAssemblies ppiEnumAssemblies);
	}
}
