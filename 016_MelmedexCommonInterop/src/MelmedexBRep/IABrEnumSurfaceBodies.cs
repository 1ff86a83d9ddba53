/*
 * Declares a vtable-only enumerator of surface bodies that follows the IEnum convention.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("f9c1bb1f-a9f1-4396-8a0b-34474224af90")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrEnumSurfaceBodies
	{
		/// <summary>
		/// A failing HRESULT from Next becomes a managed exception, but the end-of-sequence success
		/// code does not, so pcFetched reports how many bodies arrived.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IABrSurfaceBody piNext, out uint pcFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IABrEnumSurfaceBodies pEnum);
	}
}
