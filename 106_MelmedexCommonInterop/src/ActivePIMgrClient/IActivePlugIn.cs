/*
 * Declares the dual COM interface of a single plug-in entry, so it can be called through its
 * vtable or through IDispatch using the listed dispatch ids. It exposes a read-only name and ids,
 * the wrapped plug-in object, and two initialisers.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport]
	[Guid("2950E02D-243C-438A-AB95-61861108E26C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IActivePlugIn
	{
		[DispId(1)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(2)]
		uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Initialize([MarshalAs(UnmanagedType.IUnknown), In] object piUnk, [MarshalAs(UnmanagedType.BStr), In] string bsName, [In] uint ulID);
		/// <summary>
		/// The plug-in is returned as a bare IUnknown. Casting it to a specific interface makes the
		/// RCW call QueryInterface, and the cast throws InvalidCastException when that interface is
		/// not supported.
		/// </summary>
		[DispId(4)]
		object PlugIn { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
		/// <summary>
		/// This takes the same arguments as Initialize plus a process id, which is read back later
		/// through the PID property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void Initialize2([MarshalAs(UnmanagedType.IUnknown), In] object piUnk, [MarshalAs(UnmanagedType.BStr), In] string bsName, [In] uint ulPID, [In] uint ulID);
		[DispId(6)]
		uint PID { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
	}
}
