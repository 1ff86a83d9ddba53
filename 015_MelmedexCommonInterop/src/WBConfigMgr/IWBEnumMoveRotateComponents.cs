/*
 * Declares a vtable-only COM enumerator over IWBMoveRotateComponent items, whose slots follow
 * declaration order rather than the DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumMoveRotateComponents.
	/// </summary>
	[ComImport]
	[Guid("16FAA121-8D70-4CA8-9968-154E910900EB")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumMoveRotateComponents
	{
        /// <summary>
        /// Fetch one item per call, since there is one out slot, and stop once pcFetch reports
        /// zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBMoveRotateComponent piComp, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumMoveRotateComponents pEnumMoveRotateComponents);
	}
}
