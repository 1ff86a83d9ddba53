/*
 * Wraps a COM coclass as a managed class so .NET code can create the mesh configuration object and
 * call it like an ordinary class. No member has a managed body: each is an extern InternalCall
 * stub, and the runtime forwards the call through the COM interface IRegionMeshConfig, converting
 * arguments as the MarshalAs and In/out attributes specify. The members fall into DispId blocks:
 * region meshes, nodes (30s–40s), volume (50s), face (60s–70s), edge (80s–90s), auxiliary (100s),
 * persistence (110s–120s), then face and edge region meshes (130s–140s). Id collections returned
 * by some members feed others, such as FillNodeInfoColl. The class declares no fields, so any
 * state shared between calls lives in the COM object behind it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// The Guid is the CLSID, so `new _RegionMeshConfigClass()` makes the runtime create the COM
    /// object, and a cast to IRegionMeshConfig queries that interface. With ClassInterfaceType.None
    /// no class interface is generated, so the members are reached only through the interfaces the
    /// class implements. Each DispId identifies a member to IDispatch callers, so renumbering one
    /// changes which server member a late-bound call reaches.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("55ead8da-7631-47c9-96ff-6b8b723fbdf7"), ClassInterface(ClassInterfaceType.None)]
    public class _RegionMeshConfigClass : IRegionMeshConfig
    {
        /// <summary>
        /// The getter and setter share DispId 1 as a property get/put pair; the value is a 32-bit
        /// unsigned id, so it ranges from 0 to 4294967295 and cannot be negative.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// piPartMgr is marshaled as a bare IUnknown pointer, so the compiler accepts any object
        /// here and this wrapper applies no type check; iAsmId travels in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void SetPartManager([In] uint iAsmId, [In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

        /// <summary>
        /// The result is typed only as object (an IUnknown); casting it to a specific interface
        /// triggers a QueryInterface and throws InvalidCastException if the object does not support
        /// that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPartManager();

        /// <summary>
        /// Both accessors marshal the value as IUnknown, so, as with GetPartManager, the getter
        /// returns an untyped object that needs a cast before use.
        /// </summary>
        [DispId(5)]
        public virtual extern object DisplayMeshProvider
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Only a getter is declared, so assigning this property does not compile; the pointer
        /// arrives already typed as IRegionMeshConfigProperty.
        /// </summary>
        [DispId(6)]
        public virtual extern IRegionMeshConfigProperty RegionMeshConfigProperty
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only like RegionMeshConfigProperty; the returned interface is typed, so no cast is
        /// needed.
        /// </summary>
        [DispId(7)]
        public virtual extern IRegionMeshConfigEdit RegionMeshConfigEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Marshaled as Interface, so the collection comes back typed as IMeshNamedSelectionColl
        /// rather than as a plain object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMeshNamedSelectionColl MergeNamedSelectionColl();

        /// <summary>
        /// HydraMeshInfo is returned by value, so the caller holds a struct copy whose own fields
        /// do not follow later changes to the mesh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// Returns the same struct type as FillHydraMeshInfo but takes an IAnsDSRefDataColl; [In]
        /// means the collection is only passed inbound and nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern HydraMeshInfo FillHydraMeshInfoByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMeshColl GetRegionMeshColl();

        /// <summary>
        /// Returns a count, whereas GetRegionMesh takes an id; nothing in this class ties ids to
        /// positions 0..count-1, so GetRegionMeshIdList is the source of ids to pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern uint NumRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh GetRegionMesh([In] uint id);

        /// <summary>
        /// Returns region-mesh ids as a 32-bit unsigned collection, which matches the uint
        /// parameter of GetRegionMesh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList();

        /// <summary>
        /// Node and element ids are 64-bit (ulong), while region-mesh ids are 32-bit (uint);
        /// keeping the two kinds apart prevents silent truncation when an id is stored in a
        /// narrower variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh FindRegionMeshByNodeId([In] ulong iNodeId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh FindRegionMeshByElemId([In] ulong iElemId);

        /// <summary>
        /// Counts and ids for principal region meshes are separate from those of NumRegionMesh and
        /// GetRegionMesh and pair with GetPrincipalRegionMeshIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern uint NumPrincipalRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPrincipalRegionMesh GetPrincipalRegionMesh([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();

        /// <summary>
        /// The total is a ulong, so it can exceed int.MaxValue; casting it to int for array sizing
        /// can overflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        public virtual extern ulong NumElements();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
        public virtual extern ElementOrderEnum MeshElementOrder();

        /// <summary>
        /// Unlike the other counts, this one arrives through an out parameter rather than a return
        /// value, for example `cfg.NumNodes(out ulong n);`; C# needs no prior value in n.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void NumNodes(out ulong pNumNodes);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
        public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
        public virtual extern NodeMeshInfo FillNodeMeshInfo();

        /// <summary>
        /// The box struct is passed by reference, so the caller must supply an assigned variable,
        /// and [In] restricts marshaling to the inbound direction; isNodesInsideBox is a bool that
        /// the COM call sees as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox);

        /// <summary>
        /// Returns a NodeInfo struct by value for one node id, with infoType selecting which kind
        /// of info is requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
        public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

        /// <summary>
        /// The id list can be one returned by GetNodeIdListByOBBox or GetNodeIdListByAttr, because
        /// both return IAnsMINTColl, so a node search and this fill chain together directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern INodeInfoColl FillNodeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In] NodeInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
        public virtual extern MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// pRegionIdList defaults to null, so calling with only a node type passes a null interface
        /// pointer for the region list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void InitializeNodeMeshQuery([In] NodeTypeEnum eNodeType, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        /// <summary>
        /// Unlike InitializeNodeMeshQuery, the region-id list here has no default and must be
        /// supplied explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
        public virtual extern void InitializeNodeMeshQueryByBody([In] NodeTypeEnum eNodeType, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

        /// <summary>
        /// This wrapper does not track whether an Initialize call came first; the pairing of
        /// Initialize, FindNearest and Clear calls is not checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        public virtual extern void ClearNodeMeshQuery();

        /// <summary>
        /// PointData is passed by value, so the caller's point is never changed by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern NodeInfo FindNearestNode([In] PointData pt, [In] NodeInfoEnum infoType);

        /// <summary>
        /// Both outputs are out parameters, so the caller's variables are overwritten and need no
        /// initialization; iNumNodes is unsigned, so a negative count cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        public virtual extern void FindNearestNodeList([In] PointData pt, [In] uint iNumNodes, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Takes a double radius instead of a node count and yields the same pair of out
        /// collections as FindNearestNodeList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        public virtual extern void FindNearestNodeByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// isIntersect is a 32-bit int rather than a bool, so any integer value passes through
        /// unchanged; the two corner points are separate by-value PointData arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern void FindNodesInsideBox([In] PointData minCoord, [In] PointData maxCoord, [In] int isIntersect, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Adds a DSRefType filter from idlDSLibrary to the arguments of FindNearestNode and
        /// returns the same NodeInfo struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
        public virtual extern NodeInfo FindNearestNodeByType([In] PointData pt, [In] NodeInfoEnum infoType, [In] idlDSLibrary.DSRefType refType);

        /// <summary>
        /// The volume block (50s) mirrors the node block: count, count by type, whole-mesh info,
        /// per-id info, collection fill, attribute lookup and id lists by attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern ulong NumVolElem();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
        public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        public virtual extern VolumeMeshInfo FillVolMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVolElemInfoColl FillVolInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
        public virtual extern MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Combines a MeshAttributeInfo value with a RelationalOprEnum operator and returns the
        /// matching element ids as an IAnsMINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// The face block (60s–70s) follows the same shape as the volume block and adds spatial
        /// searches prepared by InitializeFaceMeshQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        public virtual extern ulong NumFaceElem();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
        public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
        public virtual extern FaceMeshInfo FillFaceMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
        public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl FillFaceInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
        public virtual extern MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Takes face element ids in an IAnsMINTColl and returns an IAnsUINTColl, so the output
        /// collection type differs from the input's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl ConvertFaceElemToAttVolElemInfo([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList);

        /// <summary>
        /// Unlike the node and edge versions, face query setup takes only an element type and no id
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        public virtual extern void InitializeFaceMeshQuery([In] FaceElemTypeEnum eFaceType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
        public virtual extern void ClearFaceMeshQuery();

        /// <summary>
        /// Returns a FaceElementInfo struct by value, with infoType selecting its contents, for the
        /// face nearest the given point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
        public virtual extern FaceElementInfo FindNearestFaceElem([In] PointData pt, [In] ElementInfoEnum infoType);

        /// <summary>
        /// Same out-pair pattern as FindNearestNodeList, with iNumFaces as an unsigned count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
        public virtual extern void FindNearestFaceElemList([In] PointData pt, [In] uint iNumFaces, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
        public virtual extern void FindNearestFaceElemByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        /// <summary>
        /// The edge block (80s–90s) repeats the face pattern for edge elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
        public virtual extern ulong NumEdgeElem();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
        public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
        public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeElemInfoColl FillEdgeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
        public virtual extern MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Edge query setup requires an explicit IAnsMINTColl of edge ids in addition to the type,
        /// and unlike pRegionIdList there is no default null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        public virtual extern void InitializeEdgeMeshQuery([In] EdgeElemTypeEnum eEdgeType, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
        public virtual extern void ClearEdgeMeshQuery();

        /// <summary>
        /// Returns an EdgeElementInfo struct by value for the edge nearest pt, with infoType
        /// selecting the info kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
        public virtual extern EdgeElementInfo FindNearestEdgeElem([In] PointData pt, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
        public virtual extern void FindNearestEdgeElemList([In] PointData pt, [In] uint iNumEdges, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
        public virtual extern void FindNearestEdgeElemByTol([In] PointData pt, [In] double searchRadius, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        /// <summary>
        /// Auxiliary and point counts are separate ulong totals; GetAuxElemInfo takes only an id,
        /// with no info-type selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        public virtual extern ulong NumAuxiliaryElem();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern ulong NumPointElem();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        public virtual extern AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
        public virtual extern MeshAttributeInfo GetAuxElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Both bounds come back through out parameters in one call, for example
        /// `cfg.MinMaxNodeId(out var lo, out var hi);`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern void MinMaxElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Unlike GetNodeAttribute, which returns its MeshAttributeInfo, this member delivers the
        /// result through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
        public virtual extern void GetAttribute([In] MeshAttributeIdEnum attrId, out MeshAttributeInfo ppiAttributeInfo);

        /// <summary>
        /// The bool result is marshaled as a COM VARIANT_BOOL by default and arrives as an ordinary
        /// true/false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
        public virtual extern bool IsTopologyDefeatured([In] idlDSLibrary.DSRefData refId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
        public virtual extern bool HasSharedNodes();

        /// <summary>
        /// The stream is passed as an interface pointer and only inbound; the server reads or
        /// writes through it during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
        public virtual extern void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

        /// <summary>
        /// iFileVersion defaults to 0u, so omitting it sends 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
        public virtual extern void LoadFromStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);

        /// <summary>
        /// The file name is marshaled as a BSTR that the marshaler allocates for the call and frees
        /// afterward; eMeshFileType selects the format.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
        public virtual extern void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
        public virtual extern void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
        public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

        /// <summary>
        /// Saves only the region meshes whose ids appear in regMeshIds, passed as an IAnsUINTColl
        /// of 32-bit ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        public virtual extern void SaveRegionMeshCollToStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Takes only the stream, with no id list, unlike LoadRegionMeshCollFromFile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
        public virtual extern void LoadRegionMeshCollFromStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
        public virtual extern void SaveRegionMeshCollToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Unlike LoadRegionMeshCollFromStream, the file variant also takes a regMeshIds
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
        public virtual extern void LoadRegionMeshCollFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Read-only: only a getter is declared, and the result is typed as
        /// IRegionMeshConfigDisplay.
        /// </summary>
        [DispId(124)]
        public virtual extern IRegionMeshConfigDisplay RegionMeshConfigDisplay
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The ids are ref rather than out, so C# requires both variables to be assigned before the
        /// call, for example pMasterRegId = 0 and pSlaveRegIdList = null. Both are marshaled in
        /// both directions, so the server's values replace the caller's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
        public virtual extern void GetSharedRegionsToNode(ulong iNodeId, ref uint pMasterRegId, [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl pSlaveRegIdList);

        /// <summary>
        /// The count is a uint, while GetFaceRegionMesh takes a ulong id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
        public virtual extern uint NumFaceRegionMesh();

        /// <summary>
        /// Takes a 64-bit id although GetFaceRegionMeshIdList returns 32-bit ids; a listed id such
        /// as 7u widens implicitly to 7UL without loss.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh GetFaceRegionMesh([In] ulong iFaceRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByElem([In] ulong iFacesElemId);

        /// <summary>
        /// Locates a face region mesh from a volume element id plus a 32-bit face index, rather
        /// than from a face element id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByVolElem([In] ulong iVolElemId, [In] uint iFaceIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByRef([In] uint iFaceRefId);

        /// <summary>
        /// The edge region-mesh members repeat the face region-mesh pattern: a uint count, a ulong
        /// id getter and a uint id list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
        public virtual extern uint NumEdgeRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh GetEdgeRegionMesh([In] ulong iEdgeRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh FindEdgeRegionMeshByElem([In] ulong iElemId);

        /// <summary>
        /// Looks up an edge region mesh by a 32-bit reference id, parallel to
        /// FindFaceRegionMeshByRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(144)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh FindEdgeRegionMeshByRef([In] uint iEdgeRefId);
    }
}
