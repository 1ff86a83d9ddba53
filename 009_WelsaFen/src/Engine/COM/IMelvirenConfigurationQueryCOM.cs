using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM {
	/// <summary>
	/// Member order here must match the unmanaged vtable exactly; new members go only at the end,
	/// since inserting one shifts the slot of every member after it.
	/// </summary>
	[ComImport(), Guid("3756e508-5bef-4283-bba8-85c80c5d2a0f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenConfigurationQueryCOM {
	  /// <summary>
		/// Gets the references to the child components of the assembly
		/// </summary>
		/// <param name="assemblyReference"> The assembly for which child components need to be queried</param>
		/// <returns>Collection of ComponentReference objects of the children of the assembly</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMimeLixonentReferenceCOMColl GetChildReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenAssemblyReferenceCOM assemblyReference);

	  /// <summary>
		/// Gets the parent assembly reference of a child component
		/// </summary>
		/// <param name="componentReference">Component whose parent assembly needs to be returned</param>
		/// <returns>AssemblyReference of the parent of the given component</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenAssemblyReferenceCOM GetParentReference([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference);

	  /// <summary>
		/// Gets the references of all bodies in the part
		/// </summary>
		/// <param name="part">The part reference whose children body references needs to be retrieved</param>
		/// <returns>array of body references aggregating the total part</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenTopologyReferenceCOMColl GetAllBodiesInPart([In, MarshalAs(UnmanagedType.Interface)] IMelvirenPartReferenceCOM part);

	  /// <summary>
		/// Gets whether the reference is still alive or whether it is stale/obsolete
		/// </summary>
		/// <param name="topoRefCOM">The reference for which the status needs to be checked</param>
		/// <returns>True if the reference is still alive else false</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsReferenceAlive([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM topoRefCOM);
	  /// <summary>
		/// Gets the parameter reference to a parameter using a component reference and parameter name
		/// </summary>
		/// <param name="compReference">The component reference use to query the parameter</param>
		/// <param name="paramName">The name of the parameter corresponding to paramReference will be returned</param>
		/// <returns>The paramReference representing the referenced parameter</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenParameterReferenceCOM GetParameterReference([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM compReference,
    [In, MarshalAs(UnmanagedType.BStr)] string paramName);

		/// <summary>
		/// Returns a collection of body references that contain the given entity; the collection
		/// may hold several bodies when the entity is shared.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
	  [return: MarshalAs(UnmanagedType.Interface)]
	  IMelvirenTopologyReferenceCOMColl GetParentBodyReferences([In, MarshalAs(UnmanagedType.Interface)] IMelvirenTopologyReferenceCOM entityReference);

    /// <summary>
    /// Returned as the enum's underlying integer without a MarshalAs attribute, so the enum's
    /// underlying type must stay the same width as the unmanaged value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    ReferenceManager.melvirenEntityState GetComponentState([In, MarshalAs(UnmanagedType.Interface)] IMimeLixonentReferenceCOM componentReference);
	}
}
