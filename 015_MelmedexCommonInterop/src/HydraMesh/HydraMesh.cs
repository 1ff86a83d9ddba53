/*
 * Declares two COM interfaces through which managed code calls a native mesh object. The first
 * returns bounding boxes; builds, summarizes and clears metrics per MetricTypeEnum; and looks up
 * node, edge, face and volume element ids by metric range or body reference id, returning
 * IAnsMINTColl or IMeshGrouping results. The second exposes display data such as element graphics
 * info, slice planes and coloring. Neither interface has a managed body: the runtime routes each
 * call to the native object's vtable, so the GUIDs, member order and signatures must match what
 * that object implements.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// Declared dual, so callers can bind early through the vtable, whose slots follow the member
	/// order here after the IDispatch methods, or late through IDispatch by DispId. Reordering
	/// members or changing DispIds breaks one path or the other.
	/// </summary>
	[ComImport]
	[Guid("3289b699-f06a-43a4-a9c0-c6b74a78b966")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMeshConfigProperty
	{
		/// <summary>
		/// The getter and setter take two consecutive vtable slots, getter first, and share DispId
		/// 1 as a property get and put pair.
		/// </summary>
		[DispId(1)]
		IRegionMeshConfig RegionMeshConfig
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Without PreserveSig, a failing HRESULT from the native call surfaces as an exception,
		/// and the returned struct is the method's trailing out value.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		AxisAlignedBoxData GetAxisAlignedBox();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		OBBoxData GetOrientedBoundingBox();

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GenerateMeshMetric([In] MetricTypeEnum metricType);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MetricSummary GetMeshMetricSummaryByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iPrinRefIdColl, [In] MetricTypeEnum eMetricType);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MetricSummary GetMeshMetricSummary([In] MetricTypeEnum eMetricType);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearMeshMetric([In] MetricTypeEnum metricType);

		/// <summary>
		/// The three range lookups differ only in the element-type enum they take, one each for
		/// volume, face and edge elements. They share the metric type and the min and max bounds,
		/// which are passed by value as doubles.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetVolIdListByMetricRange([In] VolElemTypeEnum eVolElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetFaceIdListByMetricRange([In] FaceElemTypeEnum eFaceElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetEdgeIdListByMetricRange([In] EdgeElemTypeEnum eEdgeElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		/// <summary>
		/// iFileName is marshaled as a BSTR, so the native side receives a length-prefixed string
		/// allocated for the call rather than a pointer into managed memory.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveMeshTopologyMgr([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPartIdList, [In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pBRepRefToPrimeRefData);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNodesInsideBody([In] uint iBodyRefId, [In] NodeTypeEnum eNodeType);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindFaceElemInsideBody([In] uint iBodyRefId, [In] FaceElemTypeEnum eFaceElemType);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindVolElemInsideBody([In] uint iBodyRefId, [In] VolElemTypeEnum eVolElemType);

		/// <summary>
		/// Each Find method from here on takes a collection of ids and returns an IMeshGrouping.
		/// FindSharpAngles and FindThinGaps also pass a tolerance by value.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindSelfIntersection([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindBodyInterference([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindExtEdgeFaceLoops([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindExtEdgeNodeLoops([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindSharpAngles([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, [In] double iAngleTol);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMeshGrouping FindThinGaps([In][MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, [In] double iTol);
	}

	/// <summary>
	/// Declared IUnknown-only, so calls go through the vtable alone, in declaration order. The
	/// DispId attributes take no part in binding, and member order is what must match the native
	/// object.
	/// </summary>
	[ComImport]
	[Guid("07c880a2-e11c-46ec-8295-06f123378626")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRegionMeshDisplay
	{
		/// <summary>
		/// Marshaled as IUnknown, so any COM object can be assigned. The managed type is object,
		/// and callers cast or query for the interface they need.
		/// </summary>
		[DispId(1)]
		object DisplayMeshProvider
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsDisplayMeshUpdated();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsPointDataColl GetEdgeSizingAnnotation([In] uint iEdgeRefId);

		/// <summary>
		/// Hidden from IntelliSense. ppElemIdList is an IntPtr passed by value, so native code can
		/// only write through the address the caller supplies, while the element count comes back
		/// in iNumElems. GetEdgeElemIdListByRef follows the same pattern.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetFaceElemIdListByRef([In] uint iFaceRefId, out uint iNumElems, [Out] IntPtr ppElemIdList);

		/// <summary>
		/// pElemInfo is passed by ref, so the caller's struct serves as both input and output of
		/// the call.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void GetEdgeElemIdListByRef([In] uint iRefId, out uint iNumElems, [Out] IntPtr ppElemIdList);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FreePointer([In][MarshalAs(UnmanagedType.IUnknown)] object ptrToMemory);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Finish(MeshGraphicStateEnum grDispState);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumInteriorFaceElem();

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ElemInfoGraphics GetInteriorFaceElemInfo([In] uint iFaceElemIndex);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumInteriorEdgeElem();

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ElemInfoGraphics GetInteriorEdgeElemInfo([In] uint iEdgeElemIndex);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitSlicePlane([In] uint id, [In] ref PointData pOrigin, [In] ref PointData pNormal);

		/// <summary>
		/// pEnable is a bool passed by ref. In COM interop a bool marshals by default as a two-byte
		/// VARIANT_BOOL, not a one-byte value.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableSlicePlane([In] uint id, [In] ref bool pEnable);

		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteSlicePlane([In] uint id);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		DisplayMeshStateEnum GetDisplayState();

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ApplyMeshColoring([In] MeshColoringEnum pMeshColoringOpt);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshColoringEnum GetActiveMeshColoring();

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FilterMeshElementByMetric([In] double iMinMetric, [In] double iMaxMetric);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ComputeSlicePlaneMeshDisplay([In] bool isUnion);

		/// <summary>
		/// iNumElems travels by value beside two ref uint parameters. Each ref passes the address
		/// of the referenced uint, so passing the first element of an array gives native code the
		/// start of that array. ppFaceNodeColl is also ref, so the caller's interface reference
		/// goes in and the native side can replace it on return.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetElementFaceNodeColl(uint iNumElems, ref uint pElemIdList, ref uint pFaceIndexList, [MarshalAs(UnmanagedType.Interface)] ref IAnsMINTColl ppFaceNodeColl);
	}
}
