/*
 * Enumerates IWBScaleComponent objects from a COM source with Next, Skip, Reset and Clone. The
 * DispIds are inert because the interface has no IDispatch side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0da0caa0-3d48-423a-a57b-208857dd740e")]
	public interface IWBEnumScaleComponents
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBScaleComponent piComp, out uint pcFetch);

		/// <summary>
		/// Skip advances the cursor by ulNum items without returning them, and a later Next
		/// continues after the skipped ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumScaleComponents pEnumScaleComponents);
	}
}
