/*
 * Enumerates IWBCopyComponent objects from a COM source. The interface is IUnknown-based, so the
 * method order here fixes the vtable slots the runtime calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("104bd462-4c21-4e41-9931-7da644e4e079")]
	public interface IWBEnumCopyComponents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBCopyComponent piComp, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		/// <summary>
		/// Reset moves the cursor back to the start of the sequence, so the same enumerator can be
		/// walked again from the first item.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumCopyComponents pEnumCopyComponents);
	}
}
