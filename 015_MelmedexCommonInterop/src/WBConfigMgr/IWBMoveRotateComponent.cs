/*
 * Pairs an IWBConfigurationComponent with an IAnsTransform through two read-write properties on a
 * dual COM interface, so scripts can reach them by DispId 1 and 2 as well as through the vtable.
 */
using System;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBMoveRotateComponent.
	/// </summary>
	[ComImport]
	[Guid("073D7D54-C592-4D31-AFAC-B63A0FAF91B4")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBMoveRotateComponent
	{
        [DispId(1)]
		IWBConfigurationComponent ConfigurationComponent
		{
            [DispId(1)]
			get;
            [DispId(1)]
			set;
		}

        [DispId(2)]
		IAnsTransform Transform
		{
            [DispId(2)]
			get;
            [DispId(2)]
			set;
		}
	}
}
