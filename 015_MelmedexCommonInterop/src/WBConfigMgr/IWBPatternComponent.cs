/*
 * Declares a vtable-only COM view of a pattern component, with its configuration component and
 * IAnsXYZ origin as read-write properties and its cm_PatternType as read-only; member order fixes
 * the vtable slots.
 */
using System;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBPatternComponent.
	/// </summary>
	[ComImport]
	[Guid("F6A7E444-5BCE-44AF-AEC9-8E2BDD28F45A")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBPatternComponent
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
		cm_PatternType PatternType
		{
            [DispId(2)]
			get;
		}

        [DispId(3)]
		IAnsXYZ Origin
		{
            [DispId(3)]
			get;
            [DispId(3)]
			set;
		}
	}
}
