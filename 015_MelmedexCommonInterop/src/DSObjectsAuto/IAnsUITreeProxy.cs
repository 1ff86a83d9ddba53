/*
 * Declares an IUnknown-only COM interface called early-bound through its vtable, whose three calls
 * return a collection interface from GetChildren, an icon string as a BSTR, and an enabled flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("e141235d-cee8-46b2-a469-1c1c1d6eacc8"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsUITreeProxy
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IAnsIDispColl GetChildren();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIcon();

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetEnabled();
	}
}
