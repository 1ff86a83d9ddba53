/*
 * Declares a vtable-only COM enumerator over IWBCMParameter items, so calls bind by member
 * position and the declaration order must not change.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumCMParameters.
	/// </summary>
	[ComImport]
	[Guid("01137BCC-65D0-481A-9EB9-05920845B2CF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumCMParameters
	{
        /// <summary>
        /// Only one out slot is declared, so ask for one item per call and stop once pcFetch comes
        /// back zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBCMParameter piParam, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumCMParameters pEnumCMParameters);
	}
}
