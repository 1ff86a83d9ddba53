/*
 * Walks a sequence of IWBCMParameter objects held by a COM object, following the IEnum pattern of
 * Next, Skip, Reset and Clone. The interface derives from IUnknown only, so calls bind by vtable
 * slot in declared order and the DispIds take no part.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("01137bcc-65d0-481a-9eb9-05920845b2cf")]
	public interface IWBEnumCMParameters
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBCMParameter piParam, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumCMParameters pEnumCMParameters);
	}
}
