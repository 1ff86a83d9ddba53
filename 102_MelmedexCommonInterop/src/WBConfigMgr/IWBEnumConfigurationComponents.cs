/*
 * Enumerates IWBConfigurationComponent objects from a COM source through Next, Skip, Reset and
 * Clone, bound purely by vtable order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("5618fa17-d75e-4a65-9b15-78deb79cd273")]
	public interface IWBEnumConfigurationComponents
	{
		/// <summary>
		/// Failing HRESULTs surface as exceptions but an end-of-sequence success code does not, so
		/// a caller looping on Next stops when pcFetch comes back zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Next([System.Runtime.InteropServices.In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IWBConfigurationComponent piPart, out uint pcFetch);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Skip([System.Runtime.InteropServices.In] uint ulNum);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IWBEnumConfigurationComponents pEnumConfigurationComponents);
	}
}
