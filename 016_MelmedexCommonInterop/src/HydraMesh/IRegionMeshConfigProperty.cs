/*
 * Declares a COM interface that the runtime binds to an existing native object by its GUID.
 * Through it a caller reaches a region mesh's configuration, bounding boxes, element quality
 * metrics, id queries by metric range or by body, defect searches, and area and volume totals. The
 * interface is dual, so a caller can bind early through the vtable, whose slots follow the
 * declaration order here, or late through IDispatch using the DispId numbers. No member preserves
 * its signature, so a failing HRESULT is raised as a managed exception and each return value comes
 * from the hidden retval parameter.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The GUID must equal the native interface id, because QueryInterface uses it when a runtime
	/// callable wrapper is cast to this type; ComImport means there is no managed implementation
	/// and every call is forwarded to the COM object.
	/// </summary>
	[Guid("3289b699-f06a-43a4-a9c0-c6b74a78b966")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IRegionMeshConfigProperty
	{
		/// <summary>
		/// Get and set share DispId 1 and so form one IDispatch property; the value crosses in both
		/// directions as a COM interface pointer.
		/// </summary>
		[DispId(1)]
		IRegionMeshConfig RegionMeshConfig
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			[DispId(1)]
			set;
		}

		/// <summary>
		/// The box structs come back by value through the retval slot, while the runtime consumes
		/// the HRESULT itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		AxisAlignedBoxData GetAxisAlignedBox();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		OBBoxData GetOrientedBoundingBox();

		/// <summary>
		/// Generation and clearing are selected by the same MetricTypeEnum that the range queries
		/// and summaries below take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void GenerateMeshMetric([In] MetricTypeEnum metricType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void ClearMeshMetric([In] MetricTypeEnum metricType);

		/// <summary>
		/// The three range queries take the same MetricTypeEnum and an iMinMetric to iMaxMetric
		/// pair, and differ only in the element family enum that picks volume, face or edge
		/// elements.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		IAnsMINTColl GetVolIdListByMetricRange([In] VolElemTypeEnum eVolElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		IAnsMINTColl GetFaceIdListByMetricRange([In] FaceElemTypeEnum eFaceElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		IAnsMINTColl GetEdgeIdListByMetricRange([In] EdgeElemTypeEnum eEdgeElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		/// <summary>
		/// iFileName is marshaled as a BSTR, so a null string arrives as a null BSTR, and both
		/// collections are passed as interface pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void SaveMeshTopologyMgr([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPartIdList, [In] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pBRepRefToPrimeRefData);

		/// <summary>
		/// The three inside-body queries share one body reference id and differ only in the node or
		/// element type they collect.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		IAnsMINTColl FindNodesInsideBody([In] uint iBodyRefId, [In] NodeTypeEnum eNodeType);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		IAnsMINTColl FindFaceElemInsideBody([In] uint iBodyRefId, [In] FaceElemTypeEnum eFaceElemType);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		IAnsMINTColl FindVolElemInsideBody([In] uint iBodyRefId, [In] VolElemTypeEnum eVolElemType);

		/// <summary>
		/// Each of these searches takes a collection of region ids and returns its hits as an
		/// IMeshGrouping; FindSharpAngles and FindThinGaps also take a tolerance.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		IMeshGrouping FindSelfIntersection([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		IMeshGrouping FindBodyInterference([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		IMeshGrouping FindExtEdgeFaceLoops([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		IMeshGrouping FindExtEdgeNodeLoops([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		IMeshGrouping FindSharpAngles([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, [In] double iAngleTol);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		IMeshGrouping FindThinGaps([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, [In] double iTol);

		/// <summary>
		/// Both deviation methods return their two extremes through out parameters instead of a
		/// retval, so the native side writes both doubles before the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void ComputeNodeDeviation([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, out double oMinDeviation, out double oMaxDeviation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void ComputeFaceDeviation([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, out double oMinDeviation, out double oMaxDeviation);

		/// <summary>
		/// Totals come in two forms: by element type plus region ids (DispIds 41 and 43), or by an
		/// explicit element id collection (40 and 42). Late binding uses these DispIds and early
		/// binding uses slot position, so the numbering need not follow declaration order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		double TotalVolume([In] VolElemTypeEnum eVolElemType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		double TotalArea([In] FaceElemTypeEnum eFaceElemType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		double TotalVolumeByIdList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		double TotalAreaByIdList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

		/// <summary>
		/// The summary variants narrow the same metric query to the whole mesh, a collection of
		/// reference ids, or a single volume or face element type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		MetricSummary GetMeshMetricSummary([In] MetricTypeEnum eMetricType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		MetricSummary GetMeshMetricSummaryByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iPrinRefIdColl, [In] MetricTypeEnum eMetricType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		MetricSummary GetVolMeshMetricSummary([In] VolElemTypeEnum eVolElemType, [In] MetricTypeEnum eMetricType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		MetricSummary GetFaceMeshMetricSummary([In] FaceElemTypeEnum eFaceElemType, [In] MetricTypeEnum eMetricType);
	}
}
