/*
 * Enumerates IWBMoveRotateComponent objects from a COM source using the standard Next, Skip, Reset
 * and Clone cursor calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("16faa121-8d70-4ca8-9968-154e910900eb")]
	public interface IWBEnumMoveRotateComponents
	{
		/// <summary>
		/// Typical use is to call Next with ulNum = 1 in a loop: while pcFetch is 1, piComp holds
		/// the next component, and a pcFetch of 0 ends the loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBMoveRotateComponent piComp, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumMoveRotateComponents pEnumMoveRotateComponents);
	}
}
