/*
 * Registers IAnsSingletonContainer objects with an unmanaged manager and offers a separate
 * TermSingletons call. Being IUnknown-based, it supports only early-bound calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("6d7a3911-00a7-43e3-b0a2-4c5fdd8d04b2")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsSingletonManager
	{
		/// <summary>
		/// The ref Guid is passed as a pointer to the caller's GUID rather than as a copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddSingleton([In][MarshalAs(UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [In] ref Guid pclsid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void TermSingletons();
	}
}
