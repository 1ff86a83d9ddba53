using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using WelsaFen.ReferenceManager.COM;
using Melviren.ComponentSystem.Interop;

namespace WelsaFen.Engine.COM {
	/// <summary>
	/// Member order defines the vtable layout of the unmanaged interface; reordering GetName and
	/// GetTransform breaks every call made through it.
	/// </summary>
	[ComImport(), Guid("6547b1fd-1c08-4720-8d21-88b7be29bd20"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMimeLixonentQueryEngineCOM {
	  /// <summary>
		/// Gets the name of a component that the component reference refers to
		/// </summary>
		/// <param name="compReference">The component reference whose name needs to be queried</param>
		/// <returns>Name of the component whose reference is passed as the parameter</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM compReference);

	  /// <summary>
		/// Gets the transformation of a component that the component reference refers to
		/// This function is valid only for non-part components
		/// </summary>
		/// <param name="compReference">The component reference representing a non-part component whose name needs to be queried</param>
		/// <returns>transformation of the referenced component</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.AnsCoreObjects.IAnsTransform GetTransform([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM compReference);
	}
}
