/*
 * Declares an IUnknown-based COM contract that registers IAnsSingletonContainer objects together
 * with a Guid and exposes TermSingletons.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("e64c5335-c8ee-4da8-9466-91c3170a315e")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsSingletonManager {
		/// <summary>
		/// The Guid is passed by ref with In, so the native side receives a pointer to the caller's
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddSingleton([
 		    In, MarshalAs(UnmanagedType.Interface)]      
			IAnsSingletonContainer pIAnsSingletonContainer,
		    [
            In]      
            ref System.Guid pclsid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void TermSingletons();
	}
}
