/*
 * Reads and writes an IWBCopyComponentColl on a COM object through one property. Because the
 * interface is dual, the property can be called through its vtable or late-bound through IDispatch
 * with DispId 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("656c7975-d26e-47f6-99bd-4535b86ceb57")]
	public interface IWBCopyControl
	{
		[DispId(1)]
		IWBCopyComponentColl Components { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }
	}
}
