/*
 * Declares an IUnknown-only enumerator over IABrBRep objects, following the IEnum pattern of Next,
 * Skip, Reset and Clone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("7d821e5f-8210-43cb-966a-a40990a5d6d5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumBReps
	{
		/// <summary>
		/// Next returns void and PreserveSig is off, so a success code such as S_FALSE at the end
		/// raises no exception; pcFetched is how the caller learns how many items arrived.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrBRep piBRep, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumBReps ppiEnumBReps);
	}
}
