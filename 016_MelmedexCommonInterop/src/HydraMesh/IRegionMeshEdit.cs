/*
 * Declares a dual COM interface through which managed code drives a native mesh-editing object:
 * clearing, importing and exporting whole meshes, creating, updating and deleting nodes and
 * volume, face, edge, auxiliary and point elements, attaching attributes, and editing sub-regions,
 * topology and region meshes. No logic runs in managed code; the runtime wraps the native object
 * and forwards every call to it, and because no member uses PreserveSig, a failing HRESULT comes
 * back as an exception. Node and element identifiers travel as 64-bit unsigned values, and region
 * identifiers as 32-bit unsigned ones.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// The Guid must equal the native interface's IID, because the runtime uses it in
    /// QueryInterface when a COM object is cast to this type. InterfaceIsDual lets callers bind
    /// either through the vtable or by DispId through IDispatch. Vtable binding follows declaration
    /// order, so members must not be reordered, inserted or removed, or every later call lands in
    /// the wrong native slot.
    /// </summary>
    [ComImport]
    [Guid("2c4d5b04-5f6d-4dd6-bbed-b695c774896e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegionMeshEdit
    {
        /// <summary>
        /// The CLEAR_ALL default is inserted by the C# compiler at each call site that omits the
        /// argument, not by the native side, so changing it here affects only code compiled
        /// afterwards; the same holds for every other default value in this interface.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearMeshByRef([MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pRefIdList);

        /// <summary>
        /// The mesh source is marshaled as a plain IUnknown, so the compiler accepts any object and
        /// any check of its real interface happens on the native side.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportACMOMesh([In] [MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);

        /// <summary>
        /// The exported mesh comes back through the out parameter as a runtime callable wrapper
        /// around an IUnknown pointer. The caller must cast it to the interface it needs, and it
        /// keeps a native reference until the wrapper is collected or released with
        /// Marshal.ReleaseComObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ExportACMOMesh([MarshalAs(UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [In] bool useNeutralFile);

        /// <summary>
        /// The struct is passed by reference, so the caller must supply a definitely assigned
        /// variable, while [In] marks it as input for marshaling; its layout must match the native
        /// definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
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
        /// The answer is delivered through the ref parameter rather than a return value, so the
        /// caller passes an initialized variable and reads it after the call; [In, Out] makes the
        /// marshaler carry the value in both directions.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsRegionMeshPersistent([In, Out] ref bool isMeshPersistent);

        /// <summary>
        /// InitNodes takes a count and a first identifier, whereas InitNodesByRange takes a count
        /// plus explicit lower and upper identifiers; the volume, face, edge and auxiliary
        /// initializers follow the same pair pattern, with all identifiers as ulong.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitNodes([In] ulong iNumNodes, [In] ulong iStartNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void InitNodesByRange([In] ulong iNumNodes, [In] ulong iMinNodeId, [In] ulong iMaxNodeId);

        /// <summary>
        /// Nodes and volume, face and edge elements can each be added either one at a time from a
        /// struct passed by ref, or in bulk from an interface collection such as INodeInfoColl that
        /// crosses the boundary in a single call.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNode([In] ref NodeInfo pNodalInfo);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeColl([In] [MarshalAs(UnmanagedType.Interface)] INodeInfoColl pNodalInfoList);

        /// <summary>
        /// Unlike the volume, face and edge update methods, which take only their struct,
        /// UpdateNode also takes a NodeInfoEnum argument ahead of the NodeInfo struct.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateNode([In] NodeInfoEnum infoType, [In] ref NodeInfo pNodalInfo);

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteNode([In] ulong iNodeId);

        /// <summary>
        /// Deletion comes in three forms for nodes and volume, face and edge elements: by one id,
        /// by an IAnsMINTColl of ids, or by a type enum. Auxiliary and point elements offer only
        /// the single-id form.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteNodeList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void DeleteNodeByType([In] NodeTypeEnum nodeType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void AddNodeAttribute([In] ulong iNodeId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReassociateNode([In] ulong iOldNodeId, [In] ulong iNewNodeId);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitVolElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitVolElementsByRange([In] ulong iNumVolElem, [In] ulong iMinVolId, [In] ulong iMaxVolId);

        /// <summary>
        /// When the principal region argument is omitted, 0 is sent. This holds for every
        /// Add…ElemInfo method and its collection form, including the auxiliary and point variants.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemInfo([In] ref VolElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IVolElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateVolElemInfo([In] ref VolElementInfo pElemInfo);

        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVolElem([In] ulong iElemId);

        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteVolElemList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void DeleteVolElemByType([In] VolElemTypeEnum elemType);

        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddVolElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        void RemoveVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitFaceElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitFaceElementsByRange([In] ulong iNumFaceElem, [In] ulong iMinFaceId, [In] ulong iMaxFaceId);

        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemInfo([In] ref FaceElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IFaceElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateFaceElemInfo([In] ref FaceElementInfo pElemInfo);

        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElem([In] ulong iElemId);

        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElemList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceElemByType([In] FaceElemTypeEnum elemType);

        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitEdgeElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitEdgeElementsByRange([In] ulong iNumEdgeElem, [In] ulong iMinEdgeId, [In] ulong iMaxEdgeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        void AddEdgeElemInfo([In] ref EdgeElementInfo pElementInfo, [In] uint iPrincipalRegId = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        void AddEdgeElemInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IEdgeElemInfoColl pElemInfoColl, [In] uint iPrincipalRegId = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        void UpdateEdgeElemInfo([In] ref EdgeElementInfo pElemInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        void DeleteEdgeElem([In] ulong iElemId);

        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeElemList([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        void DeleteEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        void AddEdgeElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitAuxiliaryElements([In] ulong iNumElems, [In] ulong iStartElemId);

        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitAuxElementsByRange([In] ulong iNumAuxElem, [In] ulong iMinAuxId, [In] ulong iMaxAuxId);

        /// <summary>
        /// Auxiliary elements have initializers, a single add, a single-id delete and attribute
        /// methods, but no collection add and no update method.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAuxiliaryElemInfo([In] ref AuxiliaryElementInfo pElemInfo, [In] uint iPrincipalRegId = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        void DeleteAuxiliaryElem([In] ulong iElemId);

        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddAuxiliaryElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [DispId(95)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAuxiliaryElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitPointElements([In] ulong iNumElems, [In] ulong iStartElemId);

        /// <summary>
        /// A point element is given as separate arguments rather than a struct: its own id, one
        /// node id and an idlDSLibrary.DSRefData value. Point elements have no range initializer,
        /// collection add or update method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void AddPointElemInfo([In] ulong iElemId, [In] ulong iNodeId, [In] idlDSLibrary.DSRefData iTopologyId, [In] uint iPrincipalRegId = 0);

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePointElem([In] ulong iElemId);

        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPointElemAttribute([In] ulong iElemId, [In] ref MeshAttributeInfo piAttributeInfo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void RemovePointElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Both arguments are untyped IUnknown objects, so nothing is checked at compile time. The
        /// Get and Set variants, by box here and by reference below, share identical signatures and
        /// differ only in DispId and vtable slot.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegionByBox([In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionBoxes,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void SetMeshSubRegionByBox([In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionBoxes,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMeshSubRegionByRef([In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetMeshSubRegionByRef([In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionInput,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertTopologyToReferences();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        void ConvertTopologyToTopoIds();

        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateTopologyData([In] [MarshalAs(UnmanagedType.Interface)] ITopologyMapping pTopologyMap);

        /// <summary>
        /// This initializer returns its collection directly. The ById initializers for principal,
        /// face and edge region meshes instead deliver their interface through a ref parameter, so
        /// their callers pass a variable, which may hold null, and read it after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(120)]
        IPrincipalRegionMeshColl InitializePrincipalRegionMesh();

        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializePrincipalRegionMeshById([In] uint id,
            [MarshalAs(UnmanagedType.Interface)] ref IPrincipalRegionMesh ppRegionMesh);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        void InitializeFaceRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IFaceRegionMesh ppRegionMesh);

        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeEdgeRegionMeshById([In] uint id, [MarshalAs(UnmanagedType.Interface)] ref IEdgeRegionMesh ppRegionMesh);

        /// <summary>
        /// Region deletions take an AnsCoreObjects.IAnsUINTColl rather than the IAnsMINTColl used
        /// for node and element id lists.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteFaceRegionMesh([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pFaceRegIdList);

        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteEdgeRegionMesh([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pEdgeRegIdList);

        /// <summary>
        /// The list defaults to null, so a call without an argument sends a null interface pointer;
        /// GenerateExtFaceElement behaves the same way, and how a null list is treated is decided
        /// natively.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateEdgeElement([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iFaceElemIdList = null);

        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GenerateExtFaceElement([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iVolElemIdList = null);

        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitEdgeMesh2D([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        void SplitEdgeElem2D([In] ulong iEdgeId);

        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitFaceMesh2D([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);

        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SplitFaceElemByPoint2D([In] ulong iFaceId, [In] ref PointData pLocation);

        /// <summary>
        /// These two return a bool, which COM interop marshals as VARIANT_BOOL by default. The list
        /// forms FlipFaceMesh2D and FlipEdgeMesh2D return nothing.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FlipFaceElement2D([In] ulong iFaceId);

        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool FlipEdgeElement2D([In] ulong iEdgeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(138)]
        void FlipFaceMesh2D([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);

        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FlipEdgeMesh2D([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

        /// <summary>
        /// The vertex is given as a uint and the edges as an AnsCoreObjects.IAnsUINTColl;
        /// DeleteBeamEndRelease takes only the vertex value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        void CreateBeamEndRelease([In] uint iVertexRef, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl iEdgeRefList);

        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBeamEndRelease([In] uint iVertexRef);

        /// <summary>
        /// As with ImportACMOMesh, the source is any object marshaled as IUnknown, with no
        /// compile-time type check.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportPartMgrMesh([In] [MarshalAs(UnmanagedType.IUnknown)] object piPmPartUnk);

        /// <summary>
        /// The transform is the sole argument, so unlike the id-list methods above, this signature
        /// offers no way to choose a subset of nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        void TransformNodes([In] idldsgelib.idlDSGeMatrix3d sTransform);
    }
}
