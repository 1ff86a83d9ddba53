/*
 * Declares a vtable-only COM enumerator over IWBCopyComponent items; calls bind by member
 * position, so keep this order.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumCopyComponents.
	/// </summary>
	[ComImport]
	[Guid("104BD462-4C21-4E41-9931-7DA644E4E079")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumCopyComponents
	{
        /// <summary>
        /// One out slot only: ask for a single item each call and treat a zero pcFetch as the end.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBCopyComponent piComp, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumCopyComponents pEnumCopyComponents);
	}
}
