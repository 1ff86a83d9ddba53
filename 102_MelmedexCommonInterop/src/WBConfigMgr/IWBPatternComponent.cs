/*
 * Exposes a configuration component, a read-only pattern type and an IAnsXYZ origin on an
 * IUnknown-only COM interface. Calls therefore bind by vtable order, and the DispIds go unused.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f6a7e444-5bce-44af-aec9-8e2bdd28f45a")]
	public interface IWBPatternComponent
	{
		[DispId(1)]
		IWBConfigurationComponent ConfigurationComponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// PatternType has only a getter: the enum value is reported by the COM object and cannot
		/// be set through this interface.
		/// </summary>
		[DispId(2)]
		cm_PatternType PatternType { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

		[DispId(3)]
		IAnsXYZ Origin { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }
	}
}
