/*
 * Declares managed views of five COM interfaces so .NET code can call a native mesh
 * implementation: editing face-element links, managing projects and region mesh configurations,
 * grouping meshes, and building and summarising mesh metric statistics. Each interface is marked
 * ComImport with a fixed GUID. Every member is flagged InternalCall, so there are no managed
 * bodies and each call goes to the COM object behind the runtime-callable wrapper. The first
 * interface is IUnknown-based. The other four are dual, so they can also be reached late-bound
 * through IDispatch using their DispId numbers.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;

    /// <summary>
    /// The runtime maps members to vtable slots in declaration order after the three IUnknown
    /// methods, so inserting, removing or reordering members sends calls to the wrong native
    /// method. Because this interface offers no IDispatch, its DispId values play no part in
    /// routing calls.
    /// </summary>
    [ComImport()]
    [Guid("5e20cb3b-93a1-4a21-819a-6a77a2323775")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFaceRegionMeshEdit
    {
        /// <summary>
        /// Element ids here are 64-bit unsigned, wider than the 32-bit config ids that
        /// IHydraMeshMgr takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void LinkFaceElem(
            [In] UInt64 iElemId);
        /// <summary>
        /// Ids arrive as a COM collection interface instead of an array, so one call hands over
        /// many ids; a null reference marshals as a null interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void LinkFaceElemByColl(
            [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void UnlinkFaceElem(
            [In] UInt64 iElemId);
        /// <summary>
        /// The attribute order differs from LinkFaceElemByColl, but [MarshalAs] and [In] mean the
        /// same in any order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void UnlinkFaceElemByColl(
            [MarshalAs(UnmanagedType.Interface)] [In] IAnsMINTColl iElemIdList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void UnlinkFaceElemByType(
            [In] FaceElemTypeEnum elemType);
        /// <summary>
        /// With no MarshalAs, bool parameters on a COM interface marshal as VARIANT_BOOL, not as a
        /// one-byte or four-byte C bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void FinalizeMeshData(
            [In] bool isForceNodeUpdate,
            [In] bool isForceElemUpdate);
        /// <summary>
        /// The default CLEAR_ALL is compiled into each caller that omits the argument, so the
        /// native side always receives an explicit enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void ClearMesh(
            [In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);
        /// <summary>
        /// The struct is passed by reference with [In], so callers must pass a variable rather than
        /// a temporary value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void AddAttribute(
            [In] ref MeshAttributeInfo piAttributeInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void RemoveAttribute(
            [In] MeshAttributeIdEnum attrId);
    }
    /// <summary>
    /// As a dual interface, its vtable slots follow the seven IUnknown and IDispatch methods in
    /// declaration order, while late-bound callers select members by DispId. Gaps in the numbering,
    /// such as 5 to 10 and 14 to 30, are allowed and must stay stable.
    /// </summary>
    [ComImport()]
    [Guid("786a51f8-d7ac-4623-8c09-071e6c81b61d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IHydraMeshMgr
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        /// <summary>
        /// Typed as object and marshaled as a raw IUnknown, so callers must cast the returned
        /// wrapper to whatever interface they need. Both accessors share DispId 3, as a property's
        /// get and set must.
        /// </summary>
        [DispId(3)]
        object PartManager { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set; }
        /// <summary>
        /// Strings cross as BSTRs in both directions; a null managed string becomes a null BSTR.
        /// </summary>
        [DispId(4)]
        string ProjectDirectory { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)]
        string ProjectName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The config id is chosen by the caller; the same UInt32 id is later passed to
        /// GetRegionMeshConfig, LinkRegionMesh, CacheConfigToDisk and the export methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void InitRegionMeshConfig(
            [In] UInt32 iConfigId,
            [In] RegionTypeEnum eRegType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        IRegionMeshConfig GetRegionMeshConfig(
            [In] UInt32 iConfigId);
        /// <summary>
        /// The collection comes back through a ref parameter rather than a return value, so C#
        /// requires the variable to be assigned first, and null is acceptable. The callee can
        /// replace the reference it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void GetRegionMeshConfigColl(
            [MarshalAs(UnmanagedType.Interface)] ref IRegionMeshConfigColl ppRegionMshConfigColl);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void LinkRegionMesh(
            [In] UInt32 toConfigId,
            [MarshalAs(UnmanagedType.Interface)] [In] IRegionMesh pRegionMesh);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void UnlinkRegionMesh(
            [In] UInt32 iConfigId,
            [MarshalAs(UnmanagedType.Interface)] [In] IRegionMesh pRegionMesh);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void CacheConfigToDisk(
            [In] UInt32 iConfigId);
        /// <summary>
        /// The DispIds of the import and export methods run 31, 33, 32, 34 against declaration
        /// order. Vtable calls follow declaration order and dispatch calls follow DispId, so
        /// neither ordering may be changed to match the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        uint ImportACMOMesh(
            [In] [MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMesh);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void ExportACMOMesh(
            [In] UInt32 iConfigId,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMesh);
        /// <summary>
        /// Returns a UInt32, the same width as the iConfigId arguments that ExportMesh and
        /// ExportACMOMesh take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        UInt32 ImportMesh(
            [In] [MarshalAs(UnmanagedType.BStr)] string iFileName,
            [In] MeshFileTypeEnum eMeshFileType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void ExportMesh(
            [In] UInt32 iConfigId,
            [In] [MarshalAs(UnmanagedType.BStr)] string iFileName,
            [In] MeshFileTypeEnum eMeshFileType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        void SaveToStream(
            [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        /// <summary>
        /// Omitting iFileVersion passes 0. IMeshMetricSummary.Resume, by contrast, requires the
        /// version explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void LoadFromStream(
            [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream,
            [In] UInt32 iFileVersion = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void SaveToFile(
            [In] [MarshalAs(UnmanagedType.BStr)] string iFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        void LoadFromFile(
            [In] [MarshalAs(UnmanagedType.BStr)] string iFileName,
            [In] MeshFileTypeEnum eMeshFileType);
    }
    /// <summary>
    /// Groups are read by a zero-based index through three parallel methods. NumGroups gives the
    /// count that bounds the index.
    /// </summary>
    [ComImport()]
    [Guid("c5cdcd99-c0c5-4a34-acf7-7de5dd66ffac")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMeshGrouping
    {
        [DispId(1)]
        IRegionMeshConfig RegionMeshConfig { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        MeshTypeEnum Type { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
        [DispId(3)]
        MeshGroupingEnum Grouping { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }
        /// <summary>
        /// This property has a getter only, so the group count cannot be set from managed code.
        /// </summary>
        [DispId(5)]
        UInt32 NumGroups { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();
        /// <summary>
        /// Declared as a method with an index argument, so C# calls it as get_MeshGroup(i) and
        /// cannot use indexer syntax.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        IAnsMINTColl get_MeshGroup(
            [In] UInt32 index);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl get_MeshGroupAsAttVolInfo(
            [In] UInt32 index);
        /// <summary>
        /// The bounding box is returned by value as a struct, so each call yields a separate copy
        /// for that index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        AxisAlignedBoxData get_MeshGroupBoundingBox(
            [In] UInt32 index);
    }
    /// <summary>
    /// Several properties here are write-only (Mesh, ElementTypeFilter, ShapeMetricType,
    /// YAxisOption), so managed code cannot read back what it has set. Graph can be both read and
    /// written.
    /// </summary>
    [ComImport()]
    [Guid("97028b6d-b4b7-4c17-a20b-1b5f54ebdb6a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMeshMetricGraph
    {
        /// <summary>
        /// Only a setter is declared; the value is marshaled as a raw IUnknown.
        /// </summary>
        [DispId(1)]
        object Mesh { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(2)]
        object Graph { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] set; }
        [DispId(3)]
        Int32 NumOfBars { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }
        [DispId(4)]
        Double XminImposed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }
        [DispId(5)]
        Double XmaxImposed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }
        /// <summary>
        /// The filter, metric type and y-axis option are plain Int32 values, not enums, so the
        /// compiler does not check their range.
        /// </summary>
        [DispId(6)]
        Int32 ElementTypeFilter { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] set; }
        [DispId(7)]
        Int32 ShapeMetricType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] [param: In] set; }
        [DispId(8)]
        Int32 YAxisOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GenerateGraphData();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void PopulateGraphDataFromAssemblyMesh(
            Int32 unitSystem,
            Int32 cadUnit);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void GenerateElementMetrics(
            Int32 lFilter);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        MeshMetricData GetMetricData();
        /// <summary>
        /// Hidden from IntelliSense. The element count comes back through the out Int32. The IntPtr
        /// is passed by value, so the callee can only write through memory the caller's pointer
        /// already addresses. No marshaler cleanup applies to that raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetElementsForBar(
            [In] Int32 lDataSetIndex,
            [In] Int32 lDataIndex,
            out Int32 plNumElemIds,
            [Out] IntPtr pplElemIds);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        MeshMetricData GetMetricDataForType(
            [In] Int32 lElementType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        Double GetMetricForElementId(
            [In] Int32 lElemId);
        /// <summary>
        /// Also hidden from IntelliSense. It takes a raw IntPtr with no marshaling, so the caller
        /// must pass the exact pointer value the native side expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void FreeMemory(
            IntPtr pplElemIds);
    }
    /// <summary>
    /// A dual interface holding summary statistics and the active metric type. Save writes them to
    /// a multiplatform stream and Resume reads them back with a file version.
    /// </summary>
    [ComImport()]
    [Guid("ed8104f1-03aa-4032-8475-92b5325d39f1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMeshMetricSummary
    {
        [DispId(1)]
        Double Min { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; }
        [DispId(2)]
        Double Max { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] [param: In] set; }
        [DispId(3)]
        Double Average { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }
        [DispId(4)]
        Double StdDev { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }
        [DispId(5)]
        UInt32 Length { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }
        [DispId(6)]
        MetricTypeEnum ActiveMetricType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Save(
            [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        /// <summary>
        /// Unlike LoadFromStream on IHydraMeshMgr, the file version has no default, so every caller
        /// must supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Resume(
            [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream,
            [In] UInt32 iFileVersion);
    }
}
