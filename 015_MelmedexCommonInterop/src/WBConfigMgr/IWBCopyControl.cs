/*
 * Exposes the copy component collection through one read-write Components property on a dual
 * interface, so both vtable and IDispatch callers can reach it.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBCopyControl.
	/// </summary>
	[ComImport]
	[Guid("656C7975-D26E-47F6-99BD-4535B86CEB57")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBCopyControl
	{
        [DispId(1)]
		IWBCopyComponentColl Components
		{
            [DispId(1)]
			get;
            [DispId(1)]
			set;
		}
	}
}
