/*
 * Declares an IUnknown-based COM interface, matched by its GUID, for looking up an entity by
 * integer id.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AAPPostInterop
{
    [ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("ce842ab3-6e5a-45d0-908a-c9d3d632e966")]
	public interface IMechanicalApplicationContextInterop
	{
		/// <summary>
		/// The result is marshaled as a bare IUnknown, so callers get an untyped object and must
		/// cast it to the interface they need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetSimEntityById([In] int simId);
	}
}
