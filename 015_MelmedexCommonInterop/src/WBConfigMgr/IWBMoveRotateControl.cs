/*
 * Exposes the move and rotate component collection through one read-write Components property on a
 * dual interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBMoveRotateControl.
	/// </summary>
	[ComImport]
	[Guid("68035D81-B6BD-4D76-BF64-1CAB2528442C")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBMoveRotateControl
	{
        [DispId(1)]
		IWBMoveRotateComponentColl Components
		{
            [DispId(1)]
			get;
            [DispId(1)]
			set;
		}
	}
}
