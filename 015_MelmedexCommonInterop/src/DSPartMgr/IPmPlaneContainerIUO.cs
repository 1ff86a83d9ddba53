/*
 * Extends the plane container interface with an Update member that exchanges a whole container
 * with the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("101B92D6-BF6C-4F84-8E23-14AF5E988220")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IPmPlaneContainerIUO : IPmPlaneContainer
	{
		/// <summary>
		/// The base members are redeclared with new because a ComImport interface does not inherit
		/// its base's vtable slots. Keeping them first, in the base's order, puts Update in the
		/// slot after them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPmPlane get_PlaneFromId([In] uint uiId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void CreateAndAddPlane([MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiCreatedPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void CopyAndAddPlane([In][MarshalAs(UnmanagedType.Interface)] IPmPlane piIncoming, [MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiCopyPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPmPlaneColl get_PlaneColl([In] Melmedex.Common.Interop.DSPartMgrTypes.eEntityState eState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void RemovePlaneWithId([In] uint uiId);

		/// <summary>
		/// The container is passed in and out by reference, so the COM side can hand back a
		/// different container through the same argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Update([In][Out][MarshalAs(UnmanagedType.Interface)] ref IPmPlaneContainer ppiIncoming);
	}
}
