/*
 * Declares a vtable-only COM enumerator over IWBConfiguration items in the Next, Skip, Reset and
 * Clone shape, bound by declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumConfigurations.
	/// </summary>
	[ComImport]
	[Guid("A1598E5E-7338-4499-B01A-6D4CA24113C2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumConfigurations
	{
        /// <summary>
        /// Request one item per call, since only one out slot exists, and stop when pcFetch is
        /// zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBConfiguration piPart, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumConfigurations pEnumConfigurations);
	}
}
