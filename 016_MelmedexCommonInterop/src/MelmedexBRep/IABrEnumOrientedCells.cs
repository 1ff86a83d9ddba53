/*
 * Declares an IUnknown-based enumerator of oriented cells, following the same IEnum pattern as the
 * other enumerators in this namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("36bd27ba-ad66-4479-b56f-89d9b3eb28eb")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumOrientedCells
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrOrientedCell piCell, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		/// <summary>
		/// Under the IEnum convention, Clone hands back an independent enumerator, so one copy can
		/// be advanced with Skip or Next without moving the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumOrientedCells ppiEnumCells);
	}
}
