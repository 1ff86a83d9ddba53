/*
 * Declares a vtable-only COM enumerator over IWBSuppressComponent items, bound by declaration
 * order, not by the DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumSuppressComponents.
	/// </summary>
	[ComImport]
	[Guid("B1DE7AC8-84B8-4304-8547-268C6D2C22F9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumSuppressComponents
	{
        /// <summary>
        /// A failing HRESULT throws, while running out of items does not, so stop when pcFetch
        /// comes back zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBSuppressComponent piComp, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumSuppressComponents pEnumSuppressComponents);
	}
}
