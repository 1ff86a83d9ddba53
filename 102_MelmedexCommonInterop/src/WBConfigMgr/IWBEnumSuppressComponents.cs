/*
 * Enumerates IWBSuppressComponent objects from a COM source. Reordering or inserting members would
 * shift the vtable slots the runtime calls and break binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b1de7ac8-84b8-4304-8547-268c6d2c22f9")]
	public interface IWBEnumSuppressComponents
	{
		/// <summary>
		/// pcFetch, not an exception, tells the caller whether piComp was filled; a value of 0
		/// marks the end of the sequence.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBSuppressComponent piComp, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumSuppressComponents pEnumSuppressComponents);
	}
}
