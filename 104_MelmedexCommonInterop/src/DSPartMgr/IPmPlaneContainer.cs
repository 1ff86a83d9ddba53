/*
 * Declares an IUnknown-based COM interface for a container of planes addressed by numeric id,
 * offering lookup by id, creation, copying of an existing plane, access filtered by entity state,
 * and removal by id.
 */
using Melmedex.Common.Interop.DSPartMgrTypes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("c511b727-c3af-4306-8de6-fa340fdf751d")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmPlaneContainer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlane get_PlaneFromId([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateAndAddPlane([MarshalAs(UnmanagedType.Interface)] out IPmPlane createdPlane);

		/// <summary>
		/// The incoming plane is marshaled in only, and the newly added copy comes back through the
		/// out parameter rather than as a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyAndAddPlane([In] [MarshalAs(UnmanagedType.Interface)] IPmPlane incoming, [MarshalAs(UnmanagedType.Interface)] out IPmPlane copyPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlaneColl get_PlaneColl([In] eEntityState eState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemovePlaneWithId([In] uint id);
	}
}
