/*
 * Declares an IUnknown-only COM interface for a container that finds planes by numeric id, creates
 * or copies planes into itself, returns them as a collection filtered by entity state, and removes
 * them by id. Its members have no DispIds, so callers reach them only through the vtable, in
 * declaration order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("78B277DA-EC19-487C-996B-4630AACE2C2B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IPmPlaneContainer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlane get_PlaneFromId([In] uint uiId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateAndAddPlane([MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiCreatedPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyAndAddPlane([In][MarshalAs(UnmanagedType.Interface)] IPmPlane piIncoming, [MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiCopyPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmPlaneColl get_PlaneColl([In] Melmedex.Common.Interop.DSPartMgrTypes.eEntityState eState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemovePlaneWithId([In] uint uiId);
	}
}
