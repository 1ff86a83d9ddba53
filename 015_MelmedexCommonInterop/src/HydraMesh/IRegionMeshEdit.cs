/*
 * Declares a COM interface for editing a region mesh held by a native object; calls through it go
 * straight to that object. It groups operations by entity kind: whole-mesh clear, import, export
 * and assembly; nodes; volume, face and edge elements; auxiliary and point elements; sub-regions;
 * topology conversion; per-region sub-meshes; and 2D split and flip edits. Nodes and elements are
 * addressed by 64-bit unsigned ids, while region, vertex and edge references use 32-bit ids.
 * Methods that return void report native failure as a failing HRESULT, which the runtime raises as
 * an exception rather than returning a status.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ComImport means no managed class implements this interface; it binds to an existing COM
    /// object. Because the interface is dual, early-bound callers use the method order below as the
    /// vtable layout, and late-bound callers use the DispId values. Reordering, inserting or
    /// removing members therefore breaks early binding, and renumbering a DispId breaks late
    /// binding. The regions only group the source and have no effect on layout.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2C4D5B04-5F6D-4DD6-BBED-B695C774896E")]
    public interface IRegionMeshEdit
    {
        #region Methods
        /// <summary>
        /// The CLEAR_ALL default is compiled into each C# call site that omits the argument.
        /// Changing it here affects only callers that are recompiled.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMeshByRef([MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pRefIdList);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportACMOMesh([MarshalAs(UnmanagedType.IUnknown)][In] object piAssemblyMeshUnk);

        /// <summary>
        /// The exported mesh comes back as a runtime callable wrapper over an IUnknown. The caller
        /// controls its lifetime and must query it for a more specific interface before using it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportACMOMesh([MarshalAs(UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [In] bool useNeutralFile);

        /// <summary>
        /// The attribute struct is passed by reference for efficiency but marked In, so any changes
        /// the native side makes to it are not copied back to the caller.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAttribute([In] MeshAttributeIdEnum attrId);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AssembleRegionMeshToConfig([In] bool isUseTightInterval);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DecoupleRegionMeshFromConfig();

        /// <summary>
        /// The result comes back through the ref argument rather than a return value. C# requires
        /// the variable to be assigned before the call, and the caller must read it afterwards.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsRegionMeshPersistent([In, Out] ref bool isMeshPersistent);

        #endregion
        #region Methods
        /// <summary>
        /// Node ids are 64-bit unsigned, so they can exceed the 32-bit range used elsewhere in this
        /// interface for region ids. The count and starting id are passed as separate values.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitNodes([In] ulong iNumNodes, [In] ulong iStartNodeId);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNode([In] ref NodeInfo pNodalInfo);

        /// <summary>
        /// Adds a batch of nodes through a COM collection interface rather than a managed array, so
        /// the collection must be a COM-visible object of that interface type.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeColl([MarshalAs(UnmanagedType.Interface)][In] INodeInfoColl pNodalInfoList);

        /// <summary>
        /// The enum argument travels separately from the node struct, letting the caller state
        /// which kind of node information the update concerns.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateNode([In] NodeInfoEnum infoType, [In] ref NodeInfo pNodalInfo);

        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteNode([In] ulong iNodeId);

        /// <summary>
        /// Node ids for a list delete are passed as an IAnsMINTColl. The same collection type
        /// carries id lists for the volume, face and edge deletes and for the generate, split and
        /// flip methods further down.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteNodeList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iNodeIdList);

        /// <summary>
        /// Deletes by node type instead of by id, so one call can remove every node of the given
        /// NodeTypeEnum value.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteNodeByType([In] NodeTypeEnum nodeType);

        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeAttribute([In] ulong iNodeId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReassociateNode([In] ulong iOldNodeId, [In] ulong iNewNodeId);

        #endregion
        #region Methods
        /// <summary>
        /// Volume, face and edge elements share one method pattern: initialise with a count and
        /// starting id, add one or a collection, update, delete by id, list or type, and add or
        /// remove attributes. Their DispIds start at 30, 50 and 70 respectively.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitVolElements([In] ulong iNumElems, [In] ulong iStartElemId);

        /// <summary>
        /// The isLinkPrincipalRegion default of true, like the other defaults here, is fixed at
        /// each compiled call site that omits it.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemInfo([In] ref VolElementInfo pElementInfo, [In] bool isLinkPrincipalRegion = true);

        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemInfoColl([MarshalAs(UnmanagedType.Interface)][In] IVolElemInfoColl pElemInfoColl, [In] bool isLinkPrincipalRegion = true);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateVolElemInfo([In] ref VolElementInfo pElemInfo);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVolElem([In] ulong iElemId);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVolElemList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iElemIdList);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVolElemByType([In] VolElemTypeEnum elemType);

        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        #endregion
        #region Methods
        /// <summary>
        /// Face elements use the same pattern as volume elements, taking FaceElementInfo structs
        /// and FaceElemTypeEnum values.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitFaceElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemInfo([In] ref FaceElementInfo pElementInfo, [In] bool isLinkPrincipalRegion = true);

        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemInfoColl([MarshalAs(UnmanagedType.Interface)][In] IFaceElemInfoColl pElemInfoColl, [In] bool isLinkPrincipalRegion = true);

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFaceElemInfo([In] ref FaceElementInfo pElemInfo);

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElem([In] ulong iElemId);

        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElemList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iElemIdList);

        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElemByType([In] FaceElemTypeEnum elemType);

        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        #endregion
        #region Methods
        /// <summary>
        /// Edge elements use the same pattern again, taking EdgeElementInfo structs and
        /// EdgeElemTypeEnum values.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitEdgeElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdgeElemInfo([In] ref EdgeElementInfo pElementInfo, [In] bool isLinkPrincipalRegion = true);

        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdgeElemInfoColl([MarshalAs(UnmanagedType.Interface)][In] IEdgeElemInfoColl pElemInfoColl, [In] bool isLinkPrincipalRegion = true);

        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateEdgeElemInfo([In] ref EdgeElementInfo pElemInfo);

        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeElem([In] ulong iElemId);

        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeElemList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iElemIdList);

        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdgeElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        #endregion
        #region Methods
        /// <summary>
        /// Auxiliary elements support fewer operations than the other element kinds: there is no
        /// collection add, update, list delete or type delete.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitAuxiliaryElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAuxiliaryElemInfo([In] ref AuxiliaryElementInfo pElemInfo);

        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteAuxiliaryElem([In] ulong iElemId);

        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAuxiliaryElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAuxiliaryElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        #endregion
        #region Methods
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitPointElements([In] ulong iNumElems, [In] ulong iStartElemId);

        /// <summary>
        /// A point element is added from separate ids plus a DSRefData passed by value rather than
        /// from an info struct. There is no attribute info argument at this step; attributes go
        /// through AddPointElemAttribute.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPointElemInfo([In] ulong iElemId, [In] ulong iNodeId, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefData iTopologyId);

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePointElem([In] ulong iElemId);

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPointElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemovePointElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        #endregion
        #region Methods
        /// <summary>
        /// Both sub-region arguments arrive as bare IUnknown pointers, so the managed side performs
        /// no type check. Passing the wrong kind of COM object only fails on the native side.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegionByBox([MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionBoxes, [MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionIOList);

        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegionByBox([MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionBoxes, [MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionIOList);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegionByRef([MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionInput, [MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionIOList);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegionByRef([MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionInput, [MarshalAs(UnmanagedType.IUnknown)][In] object psMeshSubRegionIOList);

        #endregion
        #region Methods
        /// <summary>
        /// The two conversion methods take no arguments and act on the topology data already held
        /// by the mesh object.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertTopologyToReferences();

        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertTopologyToTopoIds();

        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateTopologyData([MarshalAs(UnmanagedType.Interface)][In] ITopologyMapping pTopologyMap);
        #endregion
        #region Methods
        /// <summary>
        /// Unlike most members, this one returns its result directly as an interface. A failing
        /// HRESULT surfaces as an exception, not as a null return.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        IPrincipalRegionMeshColl InitializePrincipalRegionMesh();

        /// <summary>
        /// The region mesh argument is ref, so whatever the caller passes (null included) is
        /// marshalled in, and the interface the native side leaves there is marshalled back. The
        /// same applies to the face and edge variants below.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializePrincipalRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IPrincipalRegionMesh ppRegionMesh);

        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeFaceRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IFaceRegionMesh ppRegionMesh);

        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IEdgeRegionMesh ppRegionMesh);

        /// <summary>
        /// Face and edge region meshes are deleted by 32-bit ids held in an IAnsUINTColl, not by
        /// the 64-bit IAnsMINTColl used for node and element ids.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceRegionMesh([MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pFaceRegIdList);

        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeRegionMesh([MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pEdgeRegIdList);

        #endregion

        #region Methods
        /// <summary>
        /// The id list defaults to null, so callers can omit it; the effect of a null list is
        /// decided by the native object. GenerateExtFaceElement has the same default.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateEdgeElement([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iFaceElemIdList = null);

        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateExtFaceElement([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl iVolElemIdList = null);

        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitEdgeMesh2D([MarshalAs(UnmanagedType.Interface)][In]IAnsMINTColl pEdgeIdList);

        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitEdgeElem2D([In] ulong iEdgeId);

        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitFaceMesh2D([MarshalAs(UnmanagedType.Interface)][In]IAnsMINTColl pFaceIdList);

        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitFaceElemByPoint2D([In] ulong iFaceId, [In] ref PointData pLocation);

        /// <summary>
        /// The bool is the method's logical return value; a native failure still raises an
        /// exception rather than returning false. FlipEdgeElement2D behaves the same way.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FlipFaceElement2D([In] ulong iFaceId);

        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FlipEdgeElement2D([In] ulong iEdgeId);

        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FlipFaceMesh2D([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pFaceIdList);

        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FlipEdgeMesh2D([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pEdgeIdList);

        /// <summary>
        /// The vertex and edge references are 32-bit values, matching the uint id passed to
        /// DeleteBeamEndRelease.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CreateBeamEndRelease([In] uint iVertexRef, [MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefList);

        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBeamEndRelease([In] uint iVertexRef);

        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportPartMgrMesh([MarshalAs(UnmanagedType.IUnknown)][In] object piPmPartUnk);

        /// <summary>
        /// The matrix struct is passed by value, so the native side receives its own copy and
        /// nothing is written back.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TransformNodes([In] Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d sTransform);
        #endregion
    }
}
