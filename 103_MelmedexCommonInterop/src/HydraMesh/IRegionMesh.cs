/*
 * Declares a managed view of a native COM mesh object so .NET code can read and query one region's
 * finite-element mesh: its nodes, its volume, face, edge, point and auxiliary elements, its
 * principal sub-meshes, persistence and diagnostics. Every member has a runtime-supplied body, so
 * each call crosses into the COM object, and a failing HRESULT comes back as an exception. Most
 * element kinds share one pattern: a Has check, a Fill...Info summary, counts, id lists, per-id
 * info and attributes. Many lookups come in three scopes: the whole mesh, one uint reference id,
 * or an IAnsUINTColl of reference ids. Node and element ids travel as ulong, reference ids as
 * uint, and id lists come back as IAnsMINTColl interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// ComImport with this Guid binds the interface to an existing COM interface identifier, so the
    /// Guid must match the native IID exactly or casts to IRegionMesh fail. InterfaceIsDual exposes
    /// both a vtable and IDispatch. Vtable callers depend on the order of the members declared
    /// here, so inserting, removing or reordering a member shifts every later slot. Late-bound
    /// callers depend on the DispId values instead.
    /// </summary>
    [ComImport()]
    [Guid("4A73194F-2AF6-4ECE-823E-35D4A0BE3A19")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegionMesh
    {
        
        /// <summary>
        /// Getter and setter share DispId 1, as they do on every property here; [param: In] marks
        /// the assigned value as input only.
        /// </summary>
        [DispId(1)]
        uint Id { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        /// <summary>
        /// Marshaled as a BSTR in both directions; the interop marshaler converts between the COM
        /// string and a managed string, so callers never handle the BSTR themselves.
        /// </summary>
        [DispId(2)]
        string RegionName { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Setting this passes the enum's underlying integer value across the boundary, so the enum
        /// members must keep the values the native side expects.
        /// </summary>
        [DispId(3)]
        RegionTypeEnum RegionType { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        /// <summary>
        /// Typed with idlDSGeMatrix3d from a separate interop namespace, so a change to that
        /// declaration also changes what this property marshals.
        /// </summary>
        [DispId(4)]
        Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] set; }
        
        /// <summary>
        /// Typed as object but marshaled as a raw IUnknown pointer rather than a VARIANT, so the
        /// getter yields a runtime callable wrapper that the caller must cast to a concrete
        /// interface. The setter needs an object the marshaler can expose as IUnknown.
        /// </summary>
        [DispId(5)]
        object PartManager { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAs(UnmanagedType.IUnknown)] set; }
        
        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so the native side sees
        /// -1 for true and 0 for false.
        /// </summary>
        [DispId(6)]
        bool Suppressed { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        [DispId(7)]
        MeshSourceTypeEnum MeshSource { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        
        /// <summary>
        /// Passes pRegionMesh as an IRegionMesh interface pointer and returns nothing, so the
        /// effect of the call can only be seen through later reads on the mesh objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void CopyMesh([In] [MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
        
        /// <summary>
        /// Read-only: the properties with DispIds 10 to 13 declare no setter, so these
        /// sub-interfaces can only be obtained from the mesh. Each read is a COM call whose
        /// returned pointer the runtime wraps.
        /// </summary>
        [DispId(10)]
        IRegionMeshDisplay RegionMeshDisplay { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(11)]
        IRegionMeshProperty RegionMeshProperty { [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(12)]
        IRegionMeshEdit RegionMeshEdit { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(13)]
        IMeshNamedSelectionColl MeshNamedSelectionColl { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Returns a _MeshAttributeInfo for the mesh as a whole. The node, volume, face, edge,
        /// point and auxiliary variants further down take a ulong id ahead of the same
        /// MeshAttributeIdEnum argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(15)]
        _MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Takes the reference id as a uint, the same width used by every ...ByRef method below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(16)]
        bool DoesReferenceHaveMesh([In] uint iRefId);
        
        /// <summary>
        /// Unlike DoesReferenceHaveMesh, this identifies the reference by a DSRefData value from
        /// idlDSLibrary instead of a plain uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(17)]
        bool IsTopologyDefeatured([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId);
        
        /// <summary>
        /// Reports two ulong values through out parameters and returns nothing. Both are assigned
        /// by the call, so callers can declare them inline with out var. The same two-out shape
        /// repeats for volume, face, edge and auxiliary element ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(18)]
        void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(19)]
        void MinMaxElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// A single boolean query, separate from the per-kind Num... counts that return ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(20)]
        bool IsEmptyMesh();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(21)]
        HydraMeshInfo FillHydraMeshInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(22)]
        ElementOrderEnum MeshElementOrder();
        
        /// <summary>
        /// Node summaries come in three scopes that share NodeMeshInfo as their result: this one
        /// with no arguments, FillNodeMeshInfoByRef with one uint reference id, and
        /// FillNodeMeshInfoByRefColl with an IAnsUINTColl of reference ids. The volume, face and
        /// edge summaries below repeat this trio.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(27)]
        NodeMeshInfo FillNodeMeshInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(28)]
        NodeMeshInfo FillNodeMeshInfoByRef([In] uint iRefId);
        
        /// <summary>
        /// The collection is marshaled as an interface pointer, so the native side reads ids
        /// through IAnsUINTColl rather than receiving a managed array. Build and fill the
        /// collection before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(29)]
        NodeMeshInfo FillNodeMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl);
        
        /// <summary>
        /// Counts come back as 64-bit ulong. Narrowing one to int or uint needs an explicit cast,
        /// which silently truncates in an unchecked context.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(30)]
        ulong NumNodesByType([In] NodeTypeEnum elemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(31)]
        ulong NumNodes();
        
        /// <summary>
        /// Unlike NumNodes and NumNodesByType, this delivers its count through the out parameter
        /// pNumNodes and returns void, so it cannot be used inline in an expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(32)]
        void NumNodesByRef([In] uint iRefId, [In] NodeTypeEnum elemType, out ulong pNumNodes);
        
        /// <summary>
        /// Returns the node ids through an out IAnsMINTColl. The ByRef and ByRefColl variants that
        /// follow take the same NodeTypeEnum filter, placed after the reference argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(33)]
        void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(34)]
        void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// The reference collection goes in as an interface, and the resulting id list comes out as
        /// another interface through the out parameter. The caller ends up holding two separate COM
        /// wrappers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(35)]
        void GetNodeIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
        
        /// <summary>
        /// Takes the info type first and the ulong node id second. GetVolElemInfo, GetFaceElemInfo
        /// and GetEdgeElemInfo use the same order, while the attribute getters put the id first.
        /// Because the enum and ulong types differ, the compiler catches swapped arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(36)]
        NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);
        
        /// <summary>
        /// The whole-mesh variant takes both a NodeTypeEnum filter and a NodeInfoEnum.
        /// GetNodeInfoCollByRef and GetNodeInfoCollByRefColl take only the info type, so they offer
        /// no node-type filter when scoping by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(37)]
        void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(38)]
        void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        /// <summary>
        /// Output arrives as an INodeInfoColl through the out parameter ppNodalInfoList, not as a
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(39)]
        void GetNodeInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
        
        /// <summary>
        /// The node id comes first and the attribute id second, the reverse of GetNodeInfo's
        /// argument order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(40)]
        _MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Takes a node type and an IAnsMINTColl of node ids and returns nothing, so whatever it
        /// prepares stays inside the COM object rather than being handed back. The
        /// FindNearestNode... and FindNodesInsideBox searches that follow take no id list of their
        /// own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(41)]
        void InitializeNodeMeshQuery([In] NodeTypeEnum eNodeType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
        
        /// <summary>
        /// Returns one NodeInfo whose content is chosen by infoType. The List, ByTol and box
        /// searches below return only ids in an IAnsMINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(42)]
        NodeInfo FindNearestNode([In] PointData pt, [In] NodeInfoEnum infoType);
        
        /// <summary>
        /// iNumNodes is a uint count of wanted results. The returned collection is where callers
        /// read how many ids actually came back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(43)]
        IAnsMINTColl FindNearestNodeList([In] PointData pt, [In] uint iNumNodes);
        
        /// <summary>
        /// Takes a double searchRadius in place of FindNearestNodeList's uint count; the result is
        /// again an IAnsMINTColl of ids.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(44)]
        IAnsMINTColl FindNearestNodeByTol([In] PointData pt, [In] double searchRadius);
        
        /// <summary>
        /// isIntersect is a 32-bit int, not a bool, so it crosses the boundary as a plain integer
        /// without VARIANT_BOOL conversion. The box corners are two PointData values, passed as
        /// minCoord and then maxCoord.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(45)]
        IAnsMINTColl FindNodesInsideBox([In] PointData minCoord, [In] PointData maxCoord, [In] int isIntersect);
        
        /// <summary>
        /// Adds a DSRefType from idlDSLibrary to FindNearestNode's two arguments and returns the
        /// same NodeInfo type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(46)]
        NodeInfo FindNearestNodeByType([In] PointData pt, [In] NodeInfoEnum infoType, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);
        
        /// <summary>
        /// Volume queries mirror the node ones. They use VolElemTypeEnum as the filter and
        /// ElementInfoEnum as the info selector, and they return VolumeMeshInfo, VolElementInfo and
        /// IVolElemInfoColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(49)]
        bool HasVolumeElement();
        
        /// <summary>
        /// Takes one VolElemTypeEnum, whereas HasVolumeElement takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(50)]
        bool HasVolElemType([In] VolElemTypeEnum iElemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(51)]
        VolumeMeshInfo FillVolMeshInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(52)]
        VolumeMeshInfo FillVolMeshInfoByRef([In] uint iRegionRefId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(53)]
        VolumeMeshInfo FillVolMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRegRefIdColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(54)]
        ulong NumVolElemByType([In] VolElemTypeEnum elemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(55)]
        ulong NumVolElem();
        
        /// <summary>
        /// The element type filter comes first and the out collection last; the ByRef forms insert
        /// the uint reference id ahead of the filter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(56)]
        void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(57)]
        void GetVolElemIdListByRef([In] uint iRefId, [In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(58)]
        void GetVolElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(59)]
        VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        
        /// <summary>
        /// Returns the collection through an out parameter, the same shape as GetEdgeElemInfoColl.
        /// GetFaceElemInfoColl differs: it returns its IFaceElemInfoColl directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(60)]
        void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(61)]
        void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(62)]
        void GetVolElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
        
        /// <summary>
        /// The element id is a ulong, matching the ids held in the IAnsMINTColl lists returned
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(63)]
        _MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(64)]
        void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Face-element queries use FaceElemTypeEnum, FaceMeshInfo and FaceElementInfo. Beyond the
        /// node pattern, they add an InitializeFaceMeshQuery step and two extra single-result
        /// nearest-face searches.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(69)]
        bool HasSheetElement();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(70)]
        bool HasFaceElemType([In] FaceElemTypeEnum iElemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(71)]
        FaceMeshInfo FillFaceMeshInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(72)]
        FaceMeshInfo FillFaceMeshInfoByRef([In] uint iFaceRefId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(73)]
        FaceMeshInfo FillFaceMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iFaceRefIdColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(74)]
        ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(75)]
        ulong NumFaceElem();
        
        /// <summary>
        /// Output shape matches GetVolElemIdList: the filter goes in, and an IAnsMINTColl comes out
        /// through the out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(76)]
        void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(77)]
        void GetFaceElemIdListByRef([In] uint iRefId, [In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(78)]
        void GetFaceElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(79)]
        FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        
        /// <summary>
        /// Returns the collection as the method result instead of through an out parameter, so a
        /// call reads as an assignment. At the vtable level, both forms pass a pointer that the
        /// callee fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(80)]
        IFaceElemInfoColl GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(81)]
        IFaceElemInfoColl GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(82)]
        IFaceElemInfoColl GetFaceElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType);
        
        /// <summary>
        /// The face element id comes first and the attribute id second, as in the other element
        /// attribute getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(83)]
        _MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(84)]
        void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Same shape as InitializeNodeMeshQuery, with a face type and a face id collection. It
        /// returns nothing, so its effect stays inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(85)]
        void InitializeFaceMeshQuery([In] FaceElemTypeEnum eFaceType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(86)]
        FaceElementInfo FindNearestFaceElem([In] PointData pt, [In] ElementInfoEnum infoType);
        
        /// <summary>
        /// iNumFaces is a uint count, and the result carries only ids. Per-element detail needs a
        /// further GetFaceElemInfo call for each id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(87)]
        IAnsMINTColl FindNearestFaceElemList([In] PointData pt, [In] uint iNumFaces);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(88)]
        IAnsMINTColl FindNearestFaceElemByTol([In] PointData pt, [In] double searchRadius);
        
        /// <summary>
        /// The only face search taking both a double tolerance and a uint iNumEntry count; it still
        /// returns a single FaceElementInfo shaped by infoType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(89)]
        FaceElementInfo FindNearestFaceElemStrict([In] PointData pt, [In] ElementInfoEnum infoType, [In] double tolerance, [In] uint iNumEntry);
        
        /// <summary>
        /// Takes the same double radius as FindNearestFaceElemByTol, but, like FindNearestFaceElem,
        /// it returns one FaceElementInfo shaped by infoType rather than an id collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(90)]
        FaceElementInfo FindNearestFaceElemByTolSorted([In] PointData pt, [In] ElementInfoEnum infoType, [In] double searchRadius);
        
        /// <summary>
        /// Edge-element queries repeat the face layout with EdgeElemTypeEnum, EdgeMeshInfo,
        /// EdgeElementInfo and IEdgeElemInfoColl. The Has check here is named for beams, while its
        /// siblings are named for edges.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(99)]
        bool HasBeamElement();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(100)]
        bool HasEdgeElemType([In] EdgeElemTypeEnum iElemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(101)]
        EdgeMeshInfo FillEdgeMeshInfo();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(102)]
        EdgeMeshInfo FillEdgeMeshInfoByRef([In] uint iEdgeRefId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(103)]
        EdgeMeshInfo FillEdgeMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefIdColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(104)]
        ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(105)]
        ulong NumEdgeElem();
        
        /// <summary>
        /// Returns the ids through an out IAnsMINTColl, like the volume and face id-list methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(106)]
        void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(107)]
        void GetEdgeElemIdListByRef([In] uint iRefId, [In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(108)]
        void GetEdgeElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(109)]
        EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(110)]
        void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(111)]
        void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(112)]
        void GetEdgeElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(113)]
        _MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(114)]
        void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Same shape as InitializeFaceMeshQuery, with an edge type and an edge id collection. It
        /// returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(115)]
        void InitializeEdgeMeshQuery([In] EdgeElemTypeEnum eEdgeType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(116)]
        EdgeElementInfo FindNearestEdgeElem([In] PointData pt, [In] ElementInfoEnum infoType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(117)]
        IAnsMINTColl FindNearestEdgeElemList([In] PointData pt, [In] uint iNumEdges);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(118)]
        IAnsMINTColl FindNearestEdgeElemByTol([In] PointData pt, [In] double searchRadius);
        
        /// <summary>
        /// Takes a uint count like FindNearestEdgeElemList, yet it returns a single EdgeElementInfo
        /// shaped by infoType rather than a collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(119)]
        EdgeElementInfo FindNearestEdgeElemListSorted([In] PointData pt, [In] ElementInfoEnum infoType, [In] uint iNumEdges);
        
        /// <summary>
        /// Point elements are queried without type filters or reference scoping. Their ids come
        /// back as a returned IAnsMINTColl, and their per-id data comes through GetPointElemInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(130)]
        bool HasPointElement();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(131)]
        ulong NumPointElem();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(132)]
        IAnsMINTColl GetPointElemIdList();
        
        /// <summary>
        /// Unlike the other per-id info getters, this fills two out parameters, a ulong node id and
        /// a DSRefData topology reference, instead of returning an info value. It takes no
        /// info-type selector.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(133)]
        void GetPointElemInfo([In] ulong iElemId, out ulong pNodeId, out Melmedex.Common.Interop.idlDSLibrary.DSRefData pTopologyId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(134)]
        _MeshAttributeInfo GetPointElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        
        /// <summary>
        /// Auxiliary elements follow the point pattern, adding a FillAuxMeshInfo summary, an
        /// AuxiliaryElementInfo per id and a MinMax id range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(140)]
        bool HasAuxiliaryElement();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(141)]
        ulong NumAuxiliaryElem();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(142)]
        AuxMeshInfo FillAuxMeshInfo();
        
        /// <summary>
        /// Returns the id list directly as the method result, as GetPointElemIdList does, rather
        /// than through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(143)]
        IAnsMINTColl GetAuxiliaryElemIdList();
        
        /// <summary>
        /// Takes only the ulong element id, with no info-type selector, and returns one
        /// AuxiliaryElementInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(144)]
        AuxiliaryElementInfo GetAuxiliaryElemInfo([In] ulong iElemId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(145)]
        _MeshAttributeInfo GetAuxiliaryElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(146)]
        void MinMaxAuxiliaryElemId(out ulong iMinId, out ulong iMaxId);
        
        /// <summary>
        /// Principal region meshes can be reached as an IPrincipalRegionMeshColl, by a uint id
        /// passed to GetPrincipalRegionMesh, or through the uint id list returned by
        /// GetPrincipalRegionMeshIdList.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(150)]
        IPrincipalRegionMeshColl GetPrincipalRegionMeshColl();
        
        /// <summary>
        /// Returns a uint, unlike the element and node counts, which are ulong.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(151)]
        uint NumPrincipalRegionMesh();
        
        /// <summary>
        /// Takes a uint id and returns an IPrincipalRegionMesh wrapper for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(152)]
        IPrincipalRegionMesh GetPrincipalRegionMesh([In] uint id);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(153)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();
        
        /// <summary>
        /// The file name travels as a BSTR. LoadFromFile additionally takes a MeshFileTypeEnum, so
        /// the save and load calls do not take matching arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(160)]
        void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(161)]
        void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eFileType);
        
        /// <summary>
        /// Writes through an IAnsMultiplatformStream interface supplied by the caller, who keeps
        /// ownership of the stream object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(162)]
        void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        /// <summary>
        /// iFileVersion defaults to 0u. C# writes that default into each calling site at compile
        /// time, so managed callers that omit it send 0, and changing the default here only affects
        /// callers once they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(163)]
        void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);
        
        /// <summary>
        /// The file name is passed as a BSTR, as in SaveToFile, and LogFileTypeEnum picks the kind
        /// of log to write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(170)]
        void WriteLogFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);
        
        /// <summary>
        /// Takes no arguments and reports back through a single uint return value. Any failing
        /// HRESULT still surfaces as an exception, separately from that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(171)]
        uint RunMeshDiagnostic();
    }
}
