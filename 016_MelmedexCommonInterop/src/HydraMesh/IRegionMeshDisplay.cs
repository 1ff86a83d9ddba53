/*
 * Declares an IUnknown-only COM interface for a region mesh's display side. It covers the display
 * provider object, update and state queries, graphics info for face and edge elements, interior
 * elements read by index, slice planes, coloring and filtering by metric. Calls reach the native
 * object only through the vtable, so the order of members here fixes the slot each call uses.
 * Interior elements are read by pairing NumInteriorFaceElem or NumInteriorEdgeElem with the
 * matching indexed getter.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("07c880a2-e11c-46ec-8295-06f123378626")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IRegionMeshDisplay
	{
		/// <summary>
		/// The value is marshaled as a raw IUnknown, so any COM object can be assigned and the
		/// getter returns an untyped object that the caller must cast.
		/// </summary>
		[DispId(1)]
		object DisplayMeshProvider
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			[param: In]
			[DispId(1)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		bool IsDisplayMeshUpdated();

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		IAnsPointDataColl GetEdgeSizingAnnotation([In] uint iEdgeRefId);

		/// <summary>
		/// EditorBrowsable hides this method from IntelliSense, and the list argument is a raw
		/// IntPtr, so the runtime does no marshaling of the list itself.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void GetFaceElemIdListByRef([In] uint iFaceRefId, out uint iNumElems, [Out] IntPtr ppElemIdList);

		/// <summary>
		/// With ref, the caller passes in an ElemInfoGraphics and receives back the struct as the
		/// native side filled it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void GetFaceElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);

		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void GetEdgeElemIdListByRef([In] uint iRefId, out uint iNumElems, [Out] IntPtr ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void GetEdgeElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void FreePointer([In] [MarshalAs(UnmanagedType.IUnknown)] object ptrToMemory);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void Finish(MeshGraphicStateEnum grDispState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		uint NumInteriorFaceElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		ElemInfoGraphics GetInteriorFaceElemInfo([In] uint iFaceElemIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		uint NumInteriorEdgeElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		ElemInfoGraphics GetInteriorEdgeElemInfo([In] uint iEdgeElemIndex);

		/// <summary>
		/// Init, enable and delete address one slice plane through the same id; origin and normal
		/// go by reference as pointers to PointData structs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		void InitSlicePlane([In] uint id, [In] ref PointData pOrigin, [In] ref PointData pNormal);

		/// <summary>
		/// In COM interop a bool marshals as VARIANT_BOOL by default, and ref passes it to the
		/// native side as a pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void EnableSlicePlane([In] uint id, [In] ref bool pEnable);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void DeleteSlicePlane([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		DisplayMeshStateEnum GetDisplayState();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void ApplyMeshColoring([In] MeshColoringEnum pMeshColoringOpt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		MeshColoringEnum GetActiveMeshColoring();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		void FilterMeshElementByMetric([In] double iMinMetric, [In] double iMaxMetric);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		void ComputeSlicePlaneMeshDisplay([In] bool isUnion);

		/// <summary>
		/// iNumElems carries the count, while each ref uint arrives natively as a single address.
		/// ppFaceNodeColl is in and out, so the caller's variable may be replaced by the collection
		/// that comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		void GetElementFaceNodeColl(uint iNumElems, ref uint pElemIdList, ref uint pFaceIndexList, [MarshalAs(UnmanagedType.Interface)] ref IAnsMINTColl ppFaceNodeColl);
	}
}
