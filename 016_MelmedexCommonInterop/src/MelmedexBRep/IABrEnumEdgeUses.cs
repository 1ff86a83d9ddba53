/*
 * Declares a vtable-only enumerator of edge-uses with the usual Next, Skip, Reset and Clone
 * operations.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("dc68d802-d6e7-49aa-8dc8-cd6f9975b97a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumEdgeUses
	{
		/// <summary>
		/// Calls bind by vtable slot in declaration order, so the DispIds here have no effect and
		/// reordering these members would misroute calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrEdgeUse piNext, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumEdgeUses pEnum);
	}
}
