/*
 * Wraps a COM coclass as a .NET runtime-callable wrapper for a region mesh configuration.
 * Constructing the class asks COM to create the object registered under the class GUID. Every
 * member is an extern stub that the runtime forwards to the native object through
 * IRegionMeshConfig, and no managed fields hold state, so each result comes from the native side.
 * Members cover lookups of region, principal, face-region and edge-region meshes; counts, info and
 * attribute queries for nodes and for volume, face, edge and auxiliary elements; nearest and box
 * searches beside per-kind Initialize…Query and Clear…Query calls; and saving and loading to
 * streams and files. Nothing managed enforces an order between the Initialize, Find and Clear
 * calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// ComImport with Guid makes `new _RegionMeshConfigClass()` create the COM object for that
    /// CLSID. ClassInterfaceType.None stops the runtime from building a class interface, so members
    /// are reached through IRegionMeshConfig. FCanCreate marks the coclass as creatable in the type
    /// library.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("55EAD8DA-7631-47C9-96FF-6B8B723FBDF7")]
    public class _RegionMeshConfigClass: IRegionMeshConfig {
        /// <summary>
        /// The same DispId sits on the property and on both accessors so IDispatch callers and
        /// vtable callers bind to one member; the DispId values must match the native type or
        /// late-bound calls reach the wrong member.
        /// </summary>
        [DispId(1)]
        public virtual extern uint Id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            // The setter's value is marked [In], so it is marshalled only from caller to callee.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }

        /// <summary>
        /// The part manager is marshalled as a raw IUnknown pointer, so the managed side does no
        /// interface type check on it; a null object crosses as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetPartManager([In] uint iAsmId, [In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

        /// <summary>
        /// The result comes back typed only as object over IUnknown; the caller must cast it to a
        /// concrete interface, and the QueryInterface happens at that cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPartManager();

        /// <summary>
        /// Both accessors marshal the provider as IUnknown, mirroring SetPartManager and
        /// GetPartManager: any COM object is accepted, and the getter returns an untyped object.
        /// </summary>
        [DispId(5)]
        public virtual extern object DisplayMeshProvider {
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
        /// Read-only property; MarshalAs Interface makes the runtime wrap the returned pointer in a
        /// wrapper typed as IRegionMeshConfigProperty.
        /// </summary>
        [DispId(6)]
        public virtual extern IRegionMeshConfigProperty RegionMeshConfigProperty {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only like RegionMeshConfigProperty, returning the edit-side interface as a typed
        /// wrapper.
        /// </summary>
        [DispId(7)]
        public virtual extern IRegionMeshConfigEdit RegionMeshConfigEdit {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispIds are not contiguous; 4 is absent, and later gaps such as 11 to 13 follow.
        /// Renumbering any member here to close a gap would break late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMeshNamedSelectionColl MergeNamedSelectionColl();

        /// <summary>
        /// HydraMeshInfo is returned by value with no MarshalAs, so the default marshalling for
        /// that type applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// Same result type as FillHydraMeshInfo, but the native side is given a reference-id
        /// collection as input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern HydraMeshInfo FillHydraMeshInfoByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMeshColl GetRegionMeshColl();

        /// <summary>
        /// The region mesh count and ids are 32-bit; GetRegionMesh takes one of the ids from
        /// GetRegionMeshIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern uint NumRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh GetRegionMesh([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList();

        /// <summary>
        /// The node id is 64-bit, unlike the 32-bit region mesh ids, and the lookup returns the
        /// region mesh interface for that node.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh FindRegionMeshByNodeId([In] ulong iNodeId);

        /// <summary>
        /// The element-id counterpart of FindRegionMeshByNodeId, also with a 64-bit id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh FindRegionMeshByElemId([In] ulong iElemId);

        /// <summary>
        /// Principal region meshes repeat the count, get-by-id and id-list trio used for region
        /// meshes, with 32-bit ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern uint NumPrincipalRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IPrincipalRegionMesh GetPrincipalRegionMesh([In] uint id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();

        /// <summary>
        /// The element total is 64-bit, matching the width of node and element ids elsewhere here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern ulong NumElements();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern ElementOrderEnum MeshElementOrder();

        /// <summary>
        /// Unlike the other counts, which return their value, the node count comes back through an
        /// out parameter, so callers write `NumNodes(out var n)`.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        public virtual extern void NumNodes(out ulong pNumNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern NodeMeshInfo FillNodeMeshInfo();

        /// <summary>
        /// The box is passed by reference but marked [In], so the marshaller treats it as input
        /// only. The bool crosses with COM's default bool marshalling, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox);

        /// <summary>
        /// Single-node query: the info-type enum comes first and the 64-bit node id second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

        /// <summary>
        /// Batch form of GetNodeInfo; its id-list parameter has the same IAnsMINTColl type that
        /// GetNodeIdListByOBBox and GetNodeIdListByAttr return, so those results can be passed
        /// straight in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern INodeInfoColl FillNodeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In] NodeInfoEnum infoType);

        /// <summary>
        /// Here the node id comes before the attribute id, the reverse of GetNodeInfo's order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        public virtual extern MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNodeIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// The `= null` default is compiled into each caller, and omitting the region list sends a
        /// null interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        public virtual extern void InitializeNodeMeshQuery([In] NodeTypeEnum eNodeType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);


        /// <summary>
        /// The body-based variant has no default for its list, so callers must always pass one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        public virtual extern void InitializeNodeMeshQueryByBody([In] NodeTypeEnum eNodeType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        public virtual extern void ClearNodeMeshQuery();

        /// <summary>
        /// PointData is passed by value and marked [In].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        public virtual extern NodeInfo FindNearestNode([In] PointData pt, [In] NodeInfoEnum infoType);

        /// <summary>
        /// Results come back through two out collections, 64-bit node ids and 32-bit region ids.
        /// [Out] means nothing flows in, so the caller's variables need no initial value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        
        public virtual extern void FindNearestNodeList([In] PointData pt, [In] uint iNumNodes, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Same two out collections as FindNearestNodeList, but chosen by a double search radius
        /// rather than a node count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        
        public virtual extern void FindNearestNodeByTol([In] PointData pt, [In] double searchRadius, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// isIntersect is an int, not a bool like GetNodeIdListByOBBox's flag, so it crosses as a
        /// plain 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        
        public virtual extern void FindNodesInsideBox([In] PointData minCoord, [In] PointData maxCoord, [In] int isIntersect, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);

        /// <summary>
        /// Adds a DSRefType from the idlDSLibrary interop namespace to the arguments of
        /// FindNearestNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        public virtual extern NodeInfo FindNearestNodeByType([In] PointData pt, [In] NodeInfoEnum infoType, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);

        /// <summary>
        /// Volume-element members repeat the node pattern under DispIds 50 to 61: count, count by
        /// type, summary info, per-id info, batch info, attribute and query setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        public virtual extern ulong NumVolElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        public virtual extern VolumeMeshInfo FillVolMeshInfo();

        /// <summary>
        /// Per-element query with the info-type enum before the 64-bit element id, as in
        /// GetNodeInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(54)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IVolElemInfoColl FillVolInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        public virtual extern MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// The attribute value is passed by value together with a RelationalOprEnum, so the native
        /// side, not managed code, chooses the matching element ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetVolElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// The region list default of null is again baked into call sites, as for
        /// InitializeNodeMeshQuery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        public virtual extern void InitializeVolMeshQuery([In] VolElemTypeEnum eVolType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void ClearVolMeshQuery();

        /// <summary>
        /// A single point returns one IAnsMINTColl of element ids rather than a single id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl FindVolElemByLocation([In] PointData pt);

        /// <summary>
        /// The list form takes a point collection and returns the nested IAnsMINTCollColl type, the
        /// collection-of-collections counterpart of FindVolElemByLocation's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTCollColl FindVolElemByLocList([In][MarshalAs(UnmanagedType.Interface)] IAnsPointDataColl pLocationList);

        /// <summary>
        /// Face-element members mirror the volume group under DispIds 70 to 78 and 90 to 94, adding
        /// nearest-element searches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(70)]
        public virtual extern ulong NumFaceElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern FaceMeshInfo FillFaceMeshInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        /// <summary>
        /// Batch info takes a 64-bit id collection and returns the face-specific info collection
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(74)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl FillFaceInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetFaceElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Takes 64-bit face element ids and returns a 32-bit IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(78)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ConvertFaceElemToAttVolElemInfo([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList);

        /// <summary>
        /// As with the other Initialize…Query calls, omitting the region list passes null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern void InitializeFaceMeshQuery([In] FaceElemTypeEnum eFaceType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void ClearFaceMeshQuery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern FaceElementInfo FindNearestFaceElem([In] PointData pt, [In] ElementInfoEnum infoType);

        /// <summary>
        /// Count-limited nearest search with the same two-out-collection shape as
        /// FindNearestNodeList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        
        public virtual extern void FindNearestFaceElemList([In] PointData pt, [In] uint iNumFaces, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        /// <summary>
        /// Radius-based variant returning face ids and face region ids through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        
        public virtual extern void FindNearestFaceElemByTol([In] PointData pt, [In] double searchRadius, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

        /// <summary>
        /// Edge-element members mirror the face group under DispIds 100 to 114.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern ulong NumEdgeElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

        /// <summary>
        /// Per-edge query with the info-type enum first and the 64-bit element id second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeElemInfoColl FillEdgeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeIdListByAttr([In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Edge query setup; the region list again defaults to null at call sites.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        public virtual extern void InitializeEdgeMeshQuery([In] EdgeElemTypeEnum eEdgeType, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        public virtual extern void ClearEdgeMeshQuery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern EdgeElementInfo FindNearestEdgeElem([In] PointData pt, [In] ElementInfoEnum infoType);

        /// <summary>
        /// Count-limited nearest-edge search returning edge ids and edge region ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        
        public virtual extern void FindNearestEdgeElemList([In] PointData pt, [In] uint iNumEdges, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        
        public virtual extern void FindNearestEdgeElemByTol([In] PointData pt, [In] double searchRadius, [Out][MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList, [Out][MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

        /// <summary>
        /// Auxiliary members occupy DispIds 120 to 125, and the point-element count sits among
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern ulong NumAuxiliaryElem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        public virtual extern ulong NumPointElem();

        /// <summary>
        /// Unlike its volume, face and edge siblings, this per-element query takes only the id and
        /// no ElementInfoEnum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        public virtual extern AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(123)]
        public virtual extern MeshAttributeInfo GetAuxElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxIdListByAttr([In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// The relational attribute query for auxiliary elements, shaped like the volume, face and
        /// edge versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetAuxElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

        /// <summary>
        /// Both bounds come back through out parameters. The `= false` default for skipping
        /// suppressed regions is compiled into callers, so changing it needs callers to be
        /// recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId, [In] bool isSkipSuppressedRegion = false);

        /// <summary>
        /// Element-id counterpart of MinMaxNodeId with the same out pair and compiled-in default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        
        public virtual extern void MinMaxElemId(out ulong iMinId, out ulong iMaxId, [In] bool isSkipSuppressedRegion = false);

        /// <summary>
        /// The attribute comes back through an out parameter rather than a return value, unlike the
        /// per-element attribute getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        public virtual extern void GetAttribute([In] MeshAttributeIdEnum attrId, out MeshAttributeInfo ppiAttributeInfo);

        /// <summary>
        /// Takes a DSRefData value from the idlDSLibrary namespace and returns a bool marshalled as
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(143)]
        public virtual extern bool IsTopologyDefeatured([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        public virtual extern bool HasSharedNodes();

        /// <summary>
        /// The stream is passed as a typed interface, so the native object works on the caller's
        /// stream object directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(145)]
        public virtual extern void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);


        /// <summary>
        /// The `0u` default for iFileVersion is a compile-time constant placed in each call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        public virtual extern void LoadFromStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);


        /// <summary>
        /// File names are marshalled as BSTRs that the runtime allocates for the call and frees
        /// afterwards; a null string crosses as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(147)]
        public virtual extern void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        public virtual extern void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

        /// <summary>
        /// Saving a subset of region meshes to a stream takes the id collection choosing which
        /// meshes to write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(150)]
        public virtual extern void SaveRegionMeshCollToStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);


        /// <summary>
        /// The stream load takes no id collection, unlike LoadRegionMeshCollFromFile below, which
        /// takes one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        public virtual extern void LoadRegionMeshCollFromStream([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);


        /// <summary>
        /// File counterpart of SaveRegionMeshCollToStream, with the name marshalled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(152)]
        public virtual extern void SaveRegionMeshCollToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);


        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        public virtual extern void LoadRegionMeshCollFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);

        /// <summary>
        /// Read-only display-side interface, returned as a typed wrapper like
        /// RegionMeshConfigProperty and RegionMeshConfigEdit.
        /// </summary>
        [DispId(154)]
        public virtual extern IRegionMeshConfigDisplay RegionMeshConfigDisplay {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both ref parameters lack [In], so they marshal in both directions. C# requires them to
        /// be assigned before the call, and the callee may replace the interface reference with a
        /// different collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(155)]
        public virtual extern void GetSharedRegionsToNode(ulong iNodeId, ref uint pMasterRegId, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pSlaveRegIdList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        public virtual extern uint NumFaceRegionMesh();

        /// <summary>
        /// The face region mesh id here is 64-bit, while GetFaceRegionMeshIdList yields a 32-bit
        /// collection, so ids from that list widen implicitly when passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh GetFaceRegionMesh([In] ulong iFaceRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(163)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByElem([In] ulong iFacesElemId);

        /// <summary>
        /// Lookup by a 64-bit volume element id plus a 32-bit face index on that element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(164)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByVolElem([In] ulong iVolElemId, [In] uint iFaceIndex);

        /// <summary>
        /// Lookup by a 32-bit reference id rather than by a mesh element.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(165)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceRegionMesh FindFaceRegionMeshByRef([In] uint iFaceRefId);

        /// <summary>
        /// Edge region meshes repeat the face-region pattern: 32-bit count, 64-bit get-by-id,
        /// 32-bit id list and lookups by element and by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(170)]
        public virtual extern uint NumEdgeRegionMesh();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(171)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh GetEdgeRegionMesh([In] ulong iEdgeRegMeshId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(172)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(173)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh FindEdgeRegionMeshByElem([In] ulong iElemId);

        /// <summary>
        /// The 32-bit reference-id lookup, matching FindFaceRegionMeshByRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(174)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEdgeRegionMesh FindEdgeRegionMeshByRef([In] uint iEdgeRefId);
    }
}
