/*
 * Pairs an IWBConfigurationComponent with an IAnsTransform on a dual COM interface, and both
 * properties read and write interface pointers. IWBMoveRotateComponentColl stores items of this
 * type and IWBEnumMoveRotateComponents returns them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("073d7d54-c592-4d31-afac-b63a0faf91b4")]
	public interface IWBMoveRotateComponent
	{
		[DispId(1)]
		IWBConfigurationComponent ConfigurationComponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(2)]
		IAnsTransform Transform { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }
	}
}
