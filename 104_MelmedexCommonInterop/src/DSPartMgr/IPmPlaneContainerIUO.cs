/*
 * Extends the plane container interface with an Update method that takes another container by
 * reference.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("ad9f5f0d-0faf-4e6b-8fac-41144069261a")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmPlaneContainerIUO : IPmPlaneContainer
	{
		/// <summary>
		/// The base members are declared again because an imported IUnknown COM interface builds
		/// its vtable only from its own declared members, so these five slots must stay first and
		/// in this order to match the native layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlane get_PlaneFromId([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateAndAddPlane([MarshalAs(UnmanagedType.Interface)] out IPmPlane createdPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyAndAddPlane([In] [MarshalAs(UnmanagedType.Interface)] IPmPlane incoming, [MarshalAs(UnmanagedType.Interface)] out IPmPlane copyPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlaneColl get_PlaneColl([In] eEntityState eState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemovePlaneWithId([In] uint id);

		/// <summary>
		/// Marking the parameter [In][Out] ref lets the callee replace the caller's container
		/// reference on return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Update([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref IPmPlaneContainer incoming);
	}
}
