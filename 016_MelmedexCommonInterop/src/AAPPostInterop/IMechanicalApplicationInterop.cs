/*
 * Declares an IUnknown-based COM interface, matched by its GUID, whose two read-only properties
 * return the post provider and the application context.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.AAPPostInterop
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("374356b0-30ef-47b9-9464-1258c621f2c5")]
	public interface IMechanicalApplicationInterop
	{
		IMechanicalPostProviderInterop PostProvider
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike GetSimEntityById, this getter is marshaled as a typed interface, so callers
		/// receive it as IMechanicalApplicationContextInterop without casting.
		/// </summary>
		IMechanicalApplicationContextInterop ApplicationContext
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
