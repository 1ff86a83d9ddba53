/*
 * Declares the COM dual interface through which managed code queries a region mesh: node and
 * element normals, centroids, volumes and areas, bounding boxes, per-element and whole-mesh
 * quality metrics, defeaturing results and shape detection on face elements. Every member is an
 * InternalCall stub that the runtime forwards to the COM object, so no managed code runs here.
 * Metric work is split across calls: the Generate... members take a MetricTypeEnum and return
 * nothing, while the Get...Metric and Get...MetricSummary members take the same enum and return
 * values. Most single-id queries have a ...ByIdList partner that takes an IAnsMINTColl of ids and
 * returns a collection.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to the existing COM interface of that IID, and
    /// InterfaceIsDual lets it be called either through the vtable or through IDispatch by DispId.
    /// The runtime assigns vtable slots in declaration order, so members must not be reordered,
    /// inserted or removed unless the COM side changes the same way.
    /// </summary>
    [ComImport, Guid("38a4d619-e9e6-450a-aff8-44054b854fb5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegionMeshProperty
    {
        /// <summary>
        /// The getter and setter share DispId 1, as COM property get and put accessors do, and both
        /// marshal the mesh as an interface pointer.
        /// </summary>
        [DispId(1)]
        IRegionMesh RegionMesh { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPointDataColl NodeNormalByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
        /// <summary>
        /// One face reference id yields two results: normals as the return value and, through the
        /// out parameter, a collection of node ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPointDataColl NodeNormalByFaceRef([In] uint iFaceRefId, [Out, MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        AxisAlignedBoxData GetAxisAlignedBox();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        OBBoxData GetOrientedBoundingBox();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        void GenerateVolMetricByType([In] VolElemTypeEnum volType, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void GenerateVolMetricByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        double GetVolElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        MetricSummary GetVolElemMetricSummary([In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        PointData VolElemCentroid([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPointDataColl VolElemCentroidByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);
        /// <summary>
        /// DispIds switch to hex here: 0x10 is 16, continuing the volume block after 15, and 0x11
        /// on the next member is 17.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        double ElementVolume([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementVolumeByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);
        /// <summary>
        /// The face-element block runs from DispId 20 to 0x1d (29) and repeats the volume block's
        /// pattern, with normal and area queries added.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        void GenerateFaceMetricByType([In] FaceElemTypeEnum faceType, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        void GenerateFaceMetricByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        double GetFaceElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        MetricSummary GetFaceElemMetricSummary([In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        PointData FaceElemCentroid([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPointDataColl FaceElemCentroidByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        PointData FaceElemNormal([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPointDataColl FaceElemNormalByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        double ElementArea([In] ulong id);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementAreaByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);
        /// <summary>
        /// The edge-element block runs from DispId 30 to 0x22 (34), and GetEdgeProperties returns
        /// one MeshPropertyInfo selected by its EdgePropertyEnum argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        void GenerateEdgeMetricByType([In] EdgeElemTypeEnum edgeType, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        void GenerateEdgeMetricByIdList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        double GetEdgeElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        MetricSummary GetEdgeElemMetricSummary([In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        MeshPropertyInfo GetEdgeProperties([In] ulong iEdgeId, [In] EdgePropertyEnum edgeProp);
        /// <summary>
        /// The whole-mesh metric block runs from DispId 40 to 0x2b (43), and ClearMeshMetric takes
        /// the same MetricTypeEnum as GenerateMeshMetric and GetMeshMetricSummary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        void GenerateMeshMetric([In] MetricTypeEnum metricType);
        /// <summary>
        /// This narrows the summary to one principal region given by its uint id, whereas
        /// GetMeshMetricSummary takes only the metric type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        MetricSummary GetPrincipalMeshMetricSummary([In] uint iPrinRegId, [In] MetricTypeEnum eMetricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        MetricSummary GetMeshMetricSummary([In] MetricTypeEnum eMetricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        void ClearMeshMetric([In] MetricTypeEnum metricType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)]
        PointData TopologyMeshCentroid([In] ulong iTopologyRefId);
        /// <summary>
        /// Both extraction calls take no arguments and return an IAnsDSRefDataColl collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDSRefDataColl ExtractFullyDefeaturedEntityList();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsDSRefDataColl ExtractPartiallyDefeaturedEntityList();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceElemInfoColl GetExtrudeFaceElemInfoColl([In] uint iEdgeRefId);
        /// <summary>
        /// The double comes back as the return value, while the center point and axis vector are
        /// filled through C# out parameters, which marshal outward only, so any values the caller
        /// puts in them are never passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)]
        double DetectCylinder([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList, out PointData oCenter, out VectorData oAxisVector);
        /// <summary>
        /// The edge element info comes back as an IEdgeElemInfoColl, computed from the given face
        /// element ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeElemInfoColl DetectExteriorEdgeLoops([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList);
    }
}
