/*
 * Reads and writes an IWBMoveRotateComponentColl on a COM object through one property. Because the
 * interface is dual, the property can be called through the vtable or through IDispatch with
 * DispId 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("68035d81-b6bd-4d76-bf64-1cab2528442c")]
	public interface IWBMoveRotateControl
	{
		[DispId(1)]
		IWBMoveRotateComponentColl Components { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }
	}
}
