/*
 * Enumerates IWBConfiguration objects from a COM source with the usual Next, Skip, Reset and Clone
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("a1598e5e-7338-4499-b01a-6d4ca24113c2")]
	public interface IWBEnumConfigurations
	{
		/// <summary>
		/// pcFetch reports how many items were actually returned: with ulNum set to 1, a result of
		/// 0 means nothing was fetched and the end was reached, so piPart should not be used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBConfiguration piPart, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumConfigurations pEnumConfigurations);
	}
}
