/*
 * Declares a vtable-only COM enumerator over IWBScaleComponent items; member order fixes the
 * vtable slots the calls go through.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumScaleComponents.
	/// </summary>
	[ComImport]
	[Guid("0DA0CAA0-3D48-423A-A57B-208857DD740E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumScaleComponents
	{
        /// <summary>
        /// Only one out slot exists, so request one item per call and stop once pcFetch is zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBScaleComponent piComp, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumScaleComponents pEnumScaleComponents);
	}
}
