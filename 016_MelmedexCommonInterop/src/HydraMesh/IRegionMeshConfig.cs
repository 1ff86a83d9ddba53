/*
 * Declares the managed view of a COM mesh-configuration object whose data is organised into region
 * meshes, principal region meshes, nodes, volume, face, edge and auxiliary elements, plus face and
 * edge region meshes. Each entity group offers counts, lookups of one id, batch lookups over an id
 * collection, attribute queries and point or box searches, followed by stream and file
 * persistence. No managed code implements any member: the runtime forwards each call to the COM
 * object, turns a failing HRESULT into an exception, and maps each declared return value to the
 * native retval parameter. Several groups pair an Initialize...Query method with a Clear...Query
 * method, but nothing in this interface enforces their order relative to the Find methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the native IID, and the dual interface type
    /// lets it be called through the vtable or by DispId through IDispatch. The runtime assigns
    /// vtable slots in declaration order, so members must keep this order and these signatures, and
    /// each DispId must stay as numbered for late-bound callers.
    /// </summary>
    [ComImport()]
    [Guid("78b96b90-452e-4d08-a532-d176be0bc5aa")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegionMeshConfig
    {
        /// <summary>
        /// The getter and setter share DispId 1, the usual pairing of a property get and put on a
        /// dual interface; the value is a 32-bit unsigned id in both directions.
        /// </summary>
        [DispId(1)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// piPartMgr is marshaled as a bare IUnknown pointer, so the managed side does no interface
        /// type check on it; iAsmId is passed next to it as a separate 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetPartManager([In] uint iAsmId, [In] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

        /// <summary>
        /// The result is an untyped object marshaled from IUnknown; callers cast it to the
        /// interface they need, and on a COM object that cast runs QueryInterface and throws
        /// InvalidCastException if it fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPartManager();

        /// <summary>
        /// Marshaled as IUnknown in both directions, so any COM-visible object can be assigned and
        /// a read returns an untyped object that must be cast.
        /// </summary>
        [DispId(5)]
        object DisplayMeshProvider
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so this sub-object can be read but not replaced through this
        /// interface; it comes back as a typed interface pointer.
        /// </summary>
        [DispId(6)]
        IRegionMeshConfigProperty RegionMeshConfigProperty
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only like RegionMeshConfigProperty; only a getter is declared, again returned as a
        /// typed interface pointer.
        /// </summary>
        [DispId(7)]
        IRegionMeshConfigEdit RegionMeshConfigEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMeshNamedSelectionColl MergeNamedSelectionColl();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// Returns the same HydraMeshInfo type as FillHydraMeshInfo, but takes a reference
        /// collection as an input-only interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        HydraMeshInfo FillHydraMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRegionMeshColl GetRegionMeshColl();

        /// <summary>
        /// NumRegionMesh and GetRegionMeshIdList work with 32-bit counts and ids, and GetRegionMesh
        /// takes one of those 32-bit ids, whereas node and element ids in this interface are
        /// 64-bit.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        uint NumRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRegionMesh GetRegionMesh([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList();

        /// <summary>
        /// Maps a 64-bit node id to the region mesh interface; FindRegionMeshByElemId does the same
        /// for a 64-bit element id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRegionMesh FindRegionMeshByNodeId([In] ulong iNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IRegionMesh FindRegionMeshByElemId([In] ulong iElemId);

        /// <summary>
        /// Principal region meshes follow the same pattern as region meshes: a 32-bit count, a
        /// lookup by 32-bit id and an IAnsUINTColl id list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        uint NumPrincipalRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrincipalRegionMesh GetPrincipalRegionMesh([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();

        /// <summary>
        /// The total element count is returned as a 64-bit value, matching the width of element
        /// ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        ulong NumElements();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        ElementOrderEnum MeshElementOrder();

        /// <summary>
        /// Unlike the other counters, this returns its 64-bit count through an out parameter and
        /// returns void, so callers must supply a variable to receive it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void NumNodes(out ulong pNumNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        ulong NumNodesByType([In] NodeTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        NodeMeshInfo FillNodeMeshInfo();

        /// <summary>
        /// pBoxData is passed by reference as a pointer to the caller's struct, and [In] tells the
        /// marshaler not to copy changes back; isNodesInsideBox is a bool, which COM interop
        /// marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox);

        /// <summary>
        /// Takes one 64-bit node id; FillNodeInfoColl below is the batch form, taking an
        /// IAnsMINTColl of ids and the same NodeInfoEnum parameter and returning an INodeInfoColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INodeInfoColl FillNodeInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In] NodeInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Returns ids as IAnsMINTColl, the collection type this interface uses for node and
        /// element id lists, while region id lists use IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetNodeIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// pRegionIdList defaults to null; the C# compiler fills in that default at each call site,
        /// so leaving it out passes a null interface pointer to the native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void InitializeNodeMeshQuery([In] NodeTypeEnum eNodeType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        /// <summary>
        /// Unlike InitializeNodeMeshQuery, the principal-region id list has no default here, so
        /// callers must pass it explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        void InitializeNodeMeshQueryByBody([In] NodeTypeEnum eNodeType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

        /// <summary>
        /// Declared without arguments; no call order between this, the Initialize methods and the
        /// Find methods is enforced by the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void ClearNodeMeshQuery();

        /// <summary>
        /// pt is a PointData struct passed by value as input; the result is a single NodeInfo value
        /// rather than a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        NodeInfo FindNearestNode([In] PointData pt, [In] NodeInfoEnum infoType);

        /// <summary>
        /// Both collections are returned through out parameters and are assigned by the call; node
        /// ids come back as IAnsMINTColl and region ids as IAnsUINTColl, and iNumNodes is a 32-bit
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void FindNearestNodeList([In] PointData pt, [In] uint iNumNodes, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Same output shape as FindNearestNodeList, but takes a double search radius instead of a
        /// node count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void FindNearestNodeByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// isIntersect is declared as int rather than bool, so callers pass an integer flag; the
        /// box is given as two PointData corners passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void FindNodesInsideBox([In] PointData minCoord, [In] PointData maxCoord, [In] int isIntersect, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Adds a DSRefType argument from idlDSLibrary to the point and info-type arguments of
        /// FindNearestNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        NodeInfo FindNearestNodeByType([In] PointData pt, [In] NodeInfoEnum infoType, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);

        /// <summary>
        /// The volume element group mirrors the node group: 64-bit counts, per-id and batch info,
        /// attribute lookups and a query set up by InitializeVolMeshQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        ulong NumVolElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        ulong NumVolElemByType([In] VolElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        VolumeMeshInfo FillVolMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IVolElemInfoColl FillVolInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetVolIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Takes a MeshAttributeInfo value and a RelationalOprEnum operator and returns matching
        /// ids; the face, edge and auxiliary groups declare methods of the same shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetVolElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// pRegionIdList defaults to null at the call site, as in InitializeNodeMeshQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        void InitializeVolMeshQuery([In] VolElemTypeEnum eVolType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void ClearVolMeshQuery();

        /// <summary>
        /// For one point this returns a single IAnsMINTColl; FindVolElemByLocList below takes an
        /// IAnsPointDataColl and returns an IAnsMINTCollColl, a collection of such id collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl FindVolElemByLocation([In] PointData pt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTCollColl FindVolElemByLocList([In] [MarshalAs(UnmanagedType.Interface)] IAnsPointDataColl pLocationList);

        /// <summary>
        /// The face element group repeats the volume group's counts, info and attribute members
        /// with face types and DispIds starting at 70.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        ulong NumFaceElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        FaceMeshInfo FillFaceMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceElemInfoColl FillFaceInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetFaceIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetFaceElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Takes face element ids as IAnsMINTColl but returns its result in the 32-bit IAnsUINTColl
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ConvertFaceElemToAttVolElemInfo([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList);

        /// <summary>
        /// DispIds jump from 78 to 90 here; those values are fixed by the COM type and must not be
        /// renumbered. pRegionIdList again defaults to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        void InitializeFaceMeshQuery([In] FaceElemTypeEnum eFaceType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        void ClearFaceMeshQuery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        FaceElementInfo FindNearestFaceElem([In] PointData pt, [In] ElementInfoEnum infoType);

        /// <summary>
        /// As in the node group, both outputs are out parameters: face ids as IAnsMINTColl and
        /// their region ids as IAnsUINTColl; iNumFaces is a 32-bit count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        void FindNearestFaceElemList([In] PointData pt, [In] uint iNumFaces, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        void FindNearestFaceElemByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        /// <summary>
        /// The edge element group follows the face group's layout, with edge types and DispIds from
        /// 100.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        ulong NumEdgeElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        EdgeMeshInfo FillEdgeMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeElemInfoColl FillEdgeInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetEdgeIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// pRegionIdList defaults to null at the call site, as in the other Initialize query
        /// methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        void InitializeEdgeMeshQuery([In] EdgeElemTypeEnum eEdgeType, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        void ClearEdgeMeshQuery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        EdgeElementInfo FindNearestEdgeElem([In] PointData pt, [In] ElementInfoEnum infoType);

        /// <summary>
        /// Same out-parameter shape as FindNearestFaceElemList, with edge ids and their region ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void FindNearestEdgeElemList([In] PointData pt, [In] uint iNumEdges, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void FindNearestEdgeElemByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        /// <summary>
        /// Auxiliary and point element counts are both 64-bit values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        ulong NumAuxiliaryElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        ulong NumPointElem();

        /// <summary>
        /// Unlike the volume, face and edge info lookups, this takes only the 64-bit id and no
        /// ElementInfoEnum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        MeshAttributeInfo GetAuxElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetAuxIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsMINTColl GetAuxElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Both bounds are out parameters assigned by the call; isSkipSuppressedRegion defaults to
        /// false at the call site, so callers that omit it pass false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        void MinMaxNodeId(out ulong iMinId, out ulong iMaxId, [In] bool isSkipSuppressedRegion = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        void MinMaxElemId(out ulong iMinId, out ulong iMaxId, [In] bool isSkipSuppressedRegion = false);

        /// <summary>
        /// Returns the MeshAttributeInfo through an out parameter instead of as the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        void GetAttribute([In] MeshAttributeIdEnum attrId, out MeshAttributeInfo ppiAttributeInfo);

        /// <summary>
        /// The bool return is marshaled from VARIANT_BOOL by default in COM interop; HasSharedNodes
        /// below returns the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        bool IsTopologyDefeatured([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        bool HasSharedNodes();

        /// <summary>
        /// The stream is passed as an IAnsMultiplatformStream interface pointer; LoadFromStream
        /// reads through the same type and adds iFileVersion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

        /// <summary>
        /// iFileVersion defaults to 0u, which the compiler inserts at call sites that omit it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);

        /// <summary>
        /// The file name is marshaled as a BSTR, and MeshFileTypeEnum is passed alongside it;
        /// LoadFromFile takes the same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        void WriteLogFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

        /// <summary>
        /// Takes the region mesh ids to write as an IAnsUINTColl; LoadRegionMeshCollFromStream
        /// below takes only the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        void SaveRegionMeshCollToStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        void LoadRegionMeshCollFromStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        void SaveRegionMeshCollToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Unlike the stream loader, the file loader also takes an IAnsUINTColl of region mesh ids
        /// next to the BSTR file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        void LoadRegionMeshCollFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Another get-only sub-object, returned as a typed interface pointer and not replaceable
        /// through this interface.
        /// </summary>
        [DispId(154)]
        IRegionMeshConfigDisplay RegionMeshConfigDisplay
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both outputs are ref rather than out, so C# requires pMasterRegId and pSlaveRegIdList to
        /// be assigned before the call; null is a valid starting value for the collection. iNodeId
        /// has no [In] attribute, but a by-value parameter is input-only anyway.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        void GetSharedRegionsToNode(ulong iNodeId, ref uint pMasterRegId, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pSlaveRegIdList);

        /// <summary>
        /// The count is 32-bit and GetFaceRegionMeshIdList returns an IAnsUINTColl, while
        /// GetFaceRegionMesh takes a 64-bit id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        uint NumFaceRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMesh GetFaceRegionMesh([In] ulong iFaceRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMesh FindFaceRegionMeshByElem([In] ulong iFacesElemId);

        /// <summary>
        /// Looks up a face region mesh from a 64-bit volume element id combined with a 32-bit face
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMesh FindFaceRegionMeshByVolElem([In] ulong iVolElemId, [In] uint iFaceIndex);

        /// <summary>
        /// Takes a 32-bit reference id; FindEdgeRegionMeshByRef below does the same for edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceRegionMesh FindFaceRegionMeshByRef([In] uint iFaceRefId);

        /// <summary>
        /// Edge region meshes follow the face region mesh pattern: a 32-bit count and id list, a
        /// lookup that takes a 64-bit id, and finds by element and by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        uint NumEdgeRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMesh GetEdgeRegionMesh([In] ulong iEdgeRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMesh FindEdgeRegionMeshByElem([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeRegionMesh FindEdgeRegionMeshByRef([In] uint iEdgeRefId);
    }
}
