/*
 * Declares managed views of native COM objects that answer region mesh queries, keep old-to-new
 * topology reference pairs and hold volume element records, plus two enums naming log kinds and
 * attribute value kinds. Each interface is imported with ComImport, a fixed GUID and a dual
 * layout, so a member is reached both through a vtable slot and through its DispId. The runtime
 * forwards every call to the native object, which is why no member has a body. Slots follow
 * declaration order, so moving, adding or removing a member shifts every later slot, and calls
 * then reach the wrong native method.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    #region Interface IRegionMeshProperty
    /// <summary>
    /// Casting a COM object to this interface makes the runtime call QueryInterface with this GUID,
    /// so it must equal the native interface id or the cast throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]    
    [System.Runtime.InteropServices.Guid("38a4d619-e9e6-450a-aff8-44054b854fb5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IRegionMeshProperty
    {
        /// <summary>
        /// The getter and setter share DispId 1, as property accessors do under IDispatch, and both
        /// move the mesh as a raw interface pointer; the setter's parameter crosses inbound only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        IRegionMesh RegionMesh { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }        
        /// <summary>
        /// Takes a collection of node ids and returns the matching normals as a point collection,
        /// and both cross as interface pointers. Mixing up the argument and result types changes
        /// the vtable signature, not just the managed one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsPointDataColl NodeNormalByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pNodeIdList);
        /// <summary>
        /// One call yields two collections: the normals as the return value and the node ids
        /// through the out parameter. The face reference id here is a uint, while element ids in
        /// this interface are ulong, so the widths are part of the native signature and must not be
        /// swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsPointDataColl NodeNormalByFaceRef(
            [System.Runtime.InteropServices.In]
            uint iFaceRefId, 
            [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// Both boxes come back by value as structs, so AxisAlignedBoxData and OBBoxData must keep
        /// a field layout that matches what the native method writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        AxisAlignedBoxData GetAxisAlignedBox();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
        OBBoxData GetOrientedBoundingBox();
        /// <summary>
        /// Single-id queries pair with a list form on the next DispId (14/15, 16/17, 24/25, 26/27,
        /// 28/29). The single form returns one value for one ulong id, and the list form takes an
        /// id collection and returns a collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
        PointData VolElemCentroid([System.Runtime.InteropServices.In]ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsPointDataColl VolElemCentroidByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pElemIdList);
        /// <summary>
        /// Volume comes back as a plain double, and its list form at DispId 17 returns an
        /// IAnsDoubleColl rather than point data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
        double ElementVolume([System.Runtime.InteropServices.In]ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementVolumeByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pElemIdList);
        /// <summary>
        /// Face element centroids use the same PointData struct as volume centroids, so one struct
        /// layout serves both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)]
        PointData FaceElemCentroid([System.Runtime.InteropServices.In]ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsPointDataColl FaceElemCentroidByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pElemIdList);
        /// <summary>
        /// The normal of a face element travels in a PointData, the same struct used for positions,
        /// so callers must not read it as a location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(26)]
        PointData FaceElemNormal([System.Runtime.InteropServices.In]ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsPointDataColl FaceElemNormalByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pElemIdList);
        /// <summary>
        /// Area pairs with ElementAreaByIdList at DispId 29, which returns an IAnsDoubleColl like
        /// the volume list form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(28)]
        double ElementArea([System.Runtime.InteropServices.In]ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(29)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementAreaByIdList([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pElemIdList);
        /// <summary>
        /// Which edge property is read is chosen by the EdgePropertyEnum argument, and the answer
        /// arrives in one MeshPropertyInfo struct for any choice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(34)]
        MeshPropertyInfo GetEdgeProperties(
            [System.Runtime.InteropServices.In]ulong iEdgeId, 
            [System.Runtime.InteropServices.In]EdgePropertyEnum edgeProp);
        /// <summary>
        /// DispIds 40 to 52 are keyed by MetricTypeEnum. Generate and Clear return nothing, the
        /// summary methods return a MetricSummary, the per-element getters return one double, and
        /// the range queries return id collections.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(40)]
        void GenerateMeshMetric([System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        /// <summary>
        /// Volume, face and edge forms differ only in which element type enum narrows the summary;
        /// each also takes the metric type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(41)]
        MetricSummary GenerateVolMetricByType(
            [System.Runtime.InteropServices.In]VolElemTypeEnum volType, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(42)]
        MetricSummary GenerateFaceMetricByType(
            [System.Runtime.InteropServices.In]FaceElemTypeEnum faceType, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(43)]
        MetricSummary GenerateEdgeMetricByType(
            [System.Runtime.InteropServices.In]EdgeElemTypeEnum edgeType, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        /// <summary>
        /// The principal region is named by a uint id, unlike the ulong element ids in the
        /// per-element metric getters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(44)]
        MetricSummary GetPrincipalMeshMetricSummary(
            [System.Runtime.InteropServices.In]uint iPrinRegId, [System.Runtime.InteropServices.In] MetricTypeEnum eMetricType);
        /// <summary>
        /// Takes only a metric type, with no element type or region, unlike the summary methods
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(45)]
        MetricSummary GetMeshMetricSummary([System.Runtime.InteropServices.In] MetricTypeEnum eMetricType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(46)]
        void ClearMeshMetric([System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        /// <summary>
        /// Volume, face and edge metrics are read one element at a time by ulong id, and each
        /// returns a double for the metric type passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(47)]
        double GetVolElemMetric(
            [System.Runtime.InteropServices.In]ulong iElemId, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(48)]
        double GetFaceElemMetric(
            [System.Runtime.InteropServices.In]ulong iElemId, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(49)]
        double GetEdgeElemMetric(
            [System.Runtime.InteropServices.In]ulong iElemId, [System.Runtime.InteropServices.In] MetricTypeEnum metricType);
        /// <summary>
        /// The bounds are doubles despite their i prefix, and the result is a collection of ids for
        /// the chosen element type and metric.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(50)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsMINTColl GetVolIdListByMetricRange(
            [System.Runtime.InteropServices.In]VolElemTypeEnum eVolElemType, 
            [System.Runtime.InteropServices.In]MetricTypeEnum eMetricType, [System.Runtime.InteropServices.In] double iMinMetric, [System.Runtime.InteropServices.In] double iMaxMetric);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(51)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsMINTColl GetFaceIdListByMetricRange(
            [System.Runtime.InteropServices.In]FaceElemTypeEnum eFaceElemType, [System.Runtime.InteropServices.In] MetricTypeEnum eMetricType, [System.Runtime.InteropServices.In] double iMinMetric, [System.Runtime.InteropServices.In] double iMaxMetric);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(52)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsMINTColl GetEdgeIdListByMetricRange(
            [System.Runtime.InteropServices.In]EdgeElemTypeEnum eEdgeElemType, [System.Runtime.InteropServices.In] MetricTypeEnum eMetricType, [System.Runtime.InteropServices.In] double iMinMetric, [System.Runtime.InteropServices.In] double iMaxMetric);
        
        /// <summary>
        /// This takes its topology reference id as ulong, while the face, edge and principal region
        /// references elsewhere in this interface are uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(60)]
        PointData TopologyMeshCentroid([System.Runtime.InteropServices.In]ulong iTopologyRefId);
        /// <summary>
        /// The fully defeatured list is filtered by an int reference dimension, while the partially
        /// defeatured form below takes no argument; both return an IAnsDSRefDataColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(61)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsDSRefDataColl ExtractFullyDefeaturedEntityList([System.Runtime.InteropServices.In]int iReferenceDimension);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(62)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsDSRefDataColl ExtractPartiallyDefeaturedEntityList();
        /// <summary>
        /// Takes a uint edge reference id and returns a face element info collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(63)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IFaceElemInfoColl GetExtrudeFaceElemInfoColl([System.Runtime.InteropServices.In]uint iEdgeRefId);
        /// <summary>
        /// Returns a double and also fills two structs through out parameters, so a caller gets a
        /// center point and an axis vector from one call. The face element ids go in as an
        /// interface collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(64)]
        double DetectCylinder(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pFaceElemIdList,
            out PointData oCenter, out VectorData oAxisVector);
        /// <summary>
        /// Takes a collection of face element ids and returns edge element records as an
        /// IEdgeElemInfoColl interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(65)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IEdgeElemInfoColl DetectExteriorEdgeLoops(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]IAnsMINTColl pFaceElemIdList);
    }
    #endregion Interface IRegionMeshProperty

    #region Interface ITopologyMapping
    /// <summary>
    /// AddTopology and GetTopology form a store keyed by the old uint reference id. Adding records
    /// the new id and its DSRefType, and getting returns both through out parameters. Clear empties
    /// the store.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]    
    [System.Runtime.InteropServices.Guid("f15dca7c-7a7e-4185-84db-1571658433b9")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ITopologyMapping
    {        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        void AddTopology([System.Runtime.InteropServices.In] uint iOldRefId, [System.Runtime.InteropServices.In] uint iNewRefId, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.idlDSLibrary.DSRefType iNewRefType);
        /// <summary>
        /// No MarshalAs is given, so this bool and the one IsPersistentTopoProvider returns use the
        /// runtime's default COM marshaling for bool; changing the type here changes the native
        /// signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        void SetTopologyPersistent([System.Runtime.InteropServices.In] bool isReferences);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        void GetTopology([System.Runtime.InteropServices.In] uint iOldRefId, out uint iNewRefId, out Melmedex.Common.Interop.idlDSLibrary.DSRefType iNewRefType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        bool IsPersistentTopoProvider();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        void Clear();
    }
    #endregion Interface ITopologyMapping

    #region Interface IVolElemInfoColl
    /// <summary>
    /// The runtime builds this interface's vtable only from members declared in it, not from
    /// IBaseInfoColl, so the order of the declarations below alone sets the slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]    
    [System.Runtime.InteropServices.Guid("69a8eff8-f601-4c0d-9cec-9663215ed989")]    
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IVolElemInfoColl : IBaseInfoColl
    {
        /// <summary>
        /// The count is a ulong, matching the ulong index that ItemAtIndex and InfoAtIndex take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
        ulong Count();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
        void Remove([System.Runtime.InteropServices.In] ulong id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
        void Clear();
        /// <summary>
        /// IterReset, IterNext and CurrentItem take no position argument, so the cursor lives
        /// inside the collection object. Two loops over the same collection move one shared cursor
        /// and interfere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
        void IterReset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
        void IterNext();
        /// <summary>
        /// Validity comes back as an int through an out parameter rather than as a return value or
        /// a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
        void IsIterValid(out int isValid);
        /// <summary>
        /// The id list is handed back through an out interface pointer rather than as a return
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
        void IdList([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out  IAnsMINTColl idList);
        /// <summary>
        /// The IntPtr is passed by value, so the native side writes through the address the caller
        /// gives. The caller must supply memory that is large enough and that it owns.
        /// EditorBrowsable Never hides this member from code completion; InfoById and InfoAtIndex
        /// return the struct directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void InitInstance([System.Runtime.InteropServices.In] ulong id, [System.Runtime.InteropServices.Out] System.IntPtr ppElementInfo);
        /// <summary>
        /// The record is passed by reference with In, so the marshaler treats it as inbound data
        /// for the insert.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)]
        void Insert([System.Runtime.InteropServices.In] ref  VolElementInfo pElementInfo);
        /// <summary>
        /// Same pointer contract as InitInstance: the caller provides the target address, and the
        /// record for the given id is written there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void ItemById([System.Runtime.InteropServices.In] ulong id, [System.Runtime.InteropServices.Out] System.IntPtr ppElementInfo);
        /// <summary>
        /// Writes the record at the internal cursor to the caller's address, so IterReset or
        /// IterNext decides which record it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void CurrentItem([System.Runtime.InteropServices.Out] System.IntPtr ppElementInfo);
        /// <summary>
        /// Looks up by position, not by id, and writes to caller memory the same way as ItemById.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        void ItemAtIndex([System.Runtime.InteropServices.In] ulong index, [System.Runtime.InteropServices.Out] System.IntPtr ppElementInfo);
        /// <summary>
        /// Index and id are separate keys: InfoAtIndex takes a position bounded by Count, and
        /// InfoById takes an element id. Both return the VolElementInfo by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
        VolElementInfo InfoAtIndex([System.Runtime.InteropServices.In] ulong index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
        VolElementInfo InfoById([System.Runtime.InteropServices.In] ulong id);
    }
    #endregion Interface IVolElemInfoColl

    #region Enum LogFileTypeEnum
    /// <summary>
    /// LOG_FILE_UNDEFINED is 0, so default(LogFileTypeEnum) and any unset field of this type read
    /// as undefined.
    /// </summary>
    public enum LogFileTypeEnum
    {
        LOG_FILE_UNDEFINED = 0,
        LOG_FILE_DIAGNOSTIC = 1,
        LOG_FILE_FULL_TEXT = 2,
        LOG_FILE_EV_MESH = 3,
        LOG_FILE_SUMMARY = 4,

        // The main window's debug commands' spellings: the full text of the mesher's log, its
        // region mesh summary, its diagnostics and its EV mesh log.
        LogFileType_HydraLog = LOG_FILE_FULL_TEXT,
        /// <summary>
        /// Each alias shares a value with a LOG_FILE member; for example, LogFileType_HydraLog and
        /// LOG_FILE_FULL_TEXT are both 2. A switch cannot list both names of one pair as cases, and
        /// ToString on a shared value may return either name.
        /// </summary>
        LogFileType_RegionMeshSummary = LOG_FILE_SUMMARY,
        LogFileType_Diagnostic = LOG_FILE_DIAGNOSTIC,
        LogFileType_EVMESH = LOG_FILE_EV_MESH,
    }
    #endregion Enum LogFileTypeEnum

    #region Enum MeshAttrTypeEnum
    /// <summary>
    /// The explicit numbers fix each member's value, so reordering or inserting members cannot
    /// change what an existing name stands for.
    /// </summary>
    public enum MeshAttrTypeEnum
    {
        /// <summary>
        /// ATTR_TYPE_DOUBLE is 0, so default(MeshAttrTypeEnum) and any unset field read as the
        /// double kind rather than as no kind.
        /// </summary>
        ATTR_TYPE_DOUBLE = 0,
        ATTR_TYPE_INT = 1,
        ATTR_TYPE_BSTR = 2,
        ATTR_TYPE_DISPATCH = 3,
    }
    #endregion Enum MeshAttrTypeEnum

}
