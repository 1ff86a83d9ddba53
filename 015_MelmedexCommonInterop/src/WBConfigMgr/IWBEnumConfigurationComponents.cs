/*
 * Declares a vtable-only COM enumerator over IWBConfigurationComponent items; with an IUnknown
 * interface the DispIds play no part in binding, only member order does.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBEnumConfigurationComponents.
	/// </summary>
	[ComImport]
	[Guid("5618FA17-D75E-4A65-9B15-78DEB79CD273")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBEnumConfigurationComponents
	{
        /// <summary>
        /// A failing HRESULT surfaces as an exception, but reaching the end does not, so pcFetch is
        /// the end test.
        /// </summary>
        [DispId(1)]
		void Next(uint ulNum, out IWBConfigurationComponent piPart, out uint pcFetch);
        [DispId(2)]
		void Skip(uint ulNum);
        [DispId(3)]
		void Reset();
        [DispId(4)]
		void Clone(out IWBEnumConfigurationComponents pEnumConfigurationComponents);
	}
}
