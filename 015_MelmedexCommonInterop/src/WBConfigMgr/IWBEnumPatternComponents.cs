/*
 * Declares a vtable-only COM enumerator over IWBPatternComponent items in the Next, Skip, Reset
 * and Clone shape, bound by member order.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumPatternComponents.
	/// </summary>
	[ComImport]
	[Guid("1BB49D60-0692-4690-AD6A-2022FF64FCE0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumPatternComponents
	{
        /// <summary>
        /// The end of the sequence raises no exception, so read pcFetch and stop when it is zero.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBPatternComponent piComp, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumPatternComponents pEnumPatternComponents);
	}
}
