/*
 * Declares an enumerator with the same shape as IEnumActiveDirectPlugIns, yielding IActivePlugIn
 * items instead.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport]
	[Guid("A875AFA1-A2CE-47A8-8B28-B2D8B6703586"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumActivePlugIns
	{
		/// <summary>
		/// Each call can deliver at most one item into piNext. Check pcFetched rather than waiting
		/// for an exception to detect the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IActivePlugIn piNext, out uint pcFetched);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([In] uint ulNum);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();
		/// <summary>
		/// Clone hands back a second enumerator of this same interface type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumActivePlugIns pEnum);
	}
}
