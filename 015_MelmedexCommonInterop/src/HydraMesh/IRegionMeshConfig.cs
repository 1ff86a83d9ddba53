/*
 * Declares the managed view of a dual COM mesh-configuration object, so .NET code can call it
 * through the vtable or through IDispatch by DispId. The members fall into groups: region-mesh and
 * principal-region-mesh lookups; per-kind queries for nodes, volume, face, edge and auxiliary
 * elements; nearest-item searches; persistence to streams and files; and face- and
 * edge-region-mesh lookups. Because the interface is ComImport, the runtime supplies every body
 * and maps the declaration order to vtable slots after IDispatch's, so members must not be
 * reordered, inserted or removed. No member sets PreserveSig, so a failing HRESULT surfaces as an
 * exception and each non-void return travels through a hidden out pointer. The Initialize/Clear
 * pairs are plain calls here, so any query state they set up is held by the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Microsoft.Win32;
using System.Runtime.Versioning;

namespace Melmedex.Common.Interop.HydraMesh
{

#pragma warning disable 108, 114

//------------------------------------------------------------------------------
[Guid("78b96b90-452e-4d08-a532-d176be0bc5aa")]
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IRegionMeshConfig
{
    /// <summary>
    /// The property and both accessors carry DispId 1; IDispatch tells get and put apart by invoke
    /// kind, not by a second id. A late-bound caller invoking id 1 as a property get reaches the
    /// getter.
    /// </summary>
    [DispId(1)]
    uint Id
    {
        // InternalCall on each accessor leaves the runtime to route the call to the COM object; no
        // managed body exists or can be added.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        set;
    }
    /// <summary>
    /// The part manager is typed object and marshalled as IUnknown, so any COM object can be passed
    /// and no interface is checked here; iAsmId travels as a 32-bit unsigned value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
    void SetPartManager( uint iAsmId, [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);
    /// <summary>
    /// The result comes back as a raw IUnknown wrapped in a runtime-callable wrapper; casting it to
    /// a specific interface triggers a QueryInterface, which throws InvalidCastException if the
    /// object does not support it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object GetPartManager();
    // [id(5), propput, custom("{f9baec39-756c-438f-a84d-bd01bafdb4c3}", "1")]
    [DispId(5)]
    object DisplayMeshProvider
    {// a copy of the property getter
        // Getter and setter both marshal as IUnknown and share DispId 5, so a value read here can
        // be assigned back unchanged.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return : MarshalAs(UnmanagedType.IUnknown)]
        get;
        // a copy of the property setter
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [param : MarshalAs(UnmanagedType.IUnknown)]
        set;
    }
    
    // [id(6), propget, custom("{f9baec39-756c-438f-a84d-bd01bafdb4c3}", "1")]
    [DispId(6)]
    IRegionMeshConfigProperty RegionMeshConfigProperty
    {// a copy of the property getter
        // Only a getter is declared, so assigning this property does not compile; the result is
        // marshalled as the specific interface pointer rather than IUnknown.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return : MarshalAs(UnmanagedType.Interface)]
        get;
    }


    // [id(7), propget, custom("{f9baec39-756c-438f-a84d-bd01bafdb4c3}", "1")]
    [DispId(7)]
    IRegionMeshConfigEdit RegionMeshConfigEdit
    {// a copy of the property getter
        // Read-only like the property above; no setter exists at DispId 7.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return : MarshalAs(UnmanagedType.Interface)]
        get;
    }
    /// <summary>
    /// Returns a collection interface; whether it is newly built or shared with the object is
    /// decided by the COM side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IMeshNamedSelectionColl MergeNamedSelectionColl();
    /// <summary>
    /// HydraMeshInfo comes back by value: the native side fills a struct through the hidden out
    /// pointer and the runtime copies it into the managed struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
    HydraMeshInfo FillHydraMeshInfo();
    /// <summary>
    /// [In] marshals the reference collection one way only, so the interface pointer is not copied
    /// back after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
    HydraMeshInfo FillHydraMeshInfoByRefColl(
        [In,MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl 
        );
    /// <summary>
    /// Region-mesh ids and counts are 32-bit (uint) throughout this group, while node and element
    /// ids are 64-bit (ulong).
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRegionMeshColl GetRegionMeshColl();
    /// <summary>
    /// A count of 0 is an ordinary result; the method has no failure value of its own besides the
    /// exception from a failing HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
    uint NumRegionMesh();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRegionMesh GetRegionMesh( uint id);
    /// <summary>
    /// Each entry of the returned collection has the uint type that GetRegionMesh accepts directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList();
    /// <summary>
    /// Node ids are ulong, so the full 64-bit range can be passed; the result is null-able like any
    /// interface return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRegionMesh FindRegionMeshByNodeId( ulong iNodeId);
    [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IRegionMesh FindRegionMeshByElemId( ulong iElemId);
    /// <summary>
    /// Principal region meshes have their own count, id list and getter, parallel to the
    /// region-mesh trio above.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
    uint NumPrincipalRegionMesh();
    [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrincipalRegionMesh GetPrincipalRegionMesh( uint id);
    /// <summary>
    /// Returns uint ids matching the parameter of GetPrincipalRegionMesh.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();
    /// <summary>
    /// Element count is ulong, unlike the uint region counts.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
    ulong NumElements();
    /// <summary>
    /// The enum travels as its underlying integer; a value the managed enum does not define still
    /// converts and must be handled by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
    ElementOrderEnum MeshElementOrder();

    // Basic Node mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
    void NumNodes(out ulong pNumNodes);
    /// <summary>
    /// Returns the count directly, whereas NumNodes above hands it back through an explicit out
    /// parameter; both shapes map to an HRESULT plus a pointer to a 64-bit value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(31)]
    ulong NumNodesByType( NodeTypeEnum elemType);
    /// <summary>
    /// Fills a struct by value through the hidden out pointer, like FillHydraMeshInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(32)]
    NodeMeshInfo FillNodeMeshInfo();
    /// <summary>
    /// [In] ref passes the box struct's address without copying it back, avoiding a by-value copy;
    /// the bool is marshalled as a COM VARIANT_BOOL, the default for COM interop.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetNodeIdListByOBBox( [In] ref OBBoxData pBoxData,
		bool isNodesInsideBox);
    /// <summary>
    /// infoType selects which details of the node are requested; the result is a struct copied back
    /// by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
    NodeInfo GetNodeInfo( NodeInfoEnum infoType,
		ulong iNodeId);
    /// <summary>
    /// Takes a list of 64-bit node ids and returns a collection of node info built for that list
    /// and infoType.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
    [return: MarshalAs(UnmanagedType.Interface)]
    INodeInfoColl FillNodeInfoColl(
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList,
		NodeInfoEnum infoType);
    /// <summary>
    /// attrId selects which attribute of the node is read; the value comes back in a
    /// MeshAttributeInfo struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
    MeshAttributeInfo GetNodeAttribute( ulong iNodeId, 
		MeshAttributeIdEnum attrId);
    /// <summary>
    /// Returns the ids of nodes matching the attribute id as a 64-bit id collection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetNodeIdListByAttr( MeshAttributeIdEnum attrId);

    // Core: Node mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
    void InitializeNodeMeshQuery( NodeTypeEnum eNodeType,
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegionIdList = null );
    /// <summary>
    /// Unlike InitializeNodeMeshQuery, the region list here has no default value, so every caller
    /// must pass it explicitly; passing null sends a null interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(41)]
    void InitializeNodeMeshQueryByBody( NodeTypeEnum eNodeType,
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList );
    /// <summary>
    /// Declared without arguments; the interface itself enforces no order between this call and the
    /// initialize and find calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
    void ClearNodeMeshQuery();
    /// <summary>
    /// PointData is passed by value, so the callee cannot change the caller's point.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
    NodeInfo FindNearestNode( PointData pt,
		NodeInfoEnum infoType);
    /// <summary>
    /// Both out collections are definitely assigned only on normal return; if the HRESULT fails,
    /// the exception leaves the caller's variables unassigned for use.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
    void FindNearestNodeList( PointData pt,
		uint iNumNodes,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);
    // searchRadius:search tolerance r  Dimension: [L]
    // ppNodeIdList: The id list[Out],must NOT be null
    // Return S_OK if check ok and search success,otherwise return error code
    [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
    void FindNearestNodeByTol( PointData pt,
		double searchRadius,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);
    // minCoord :minimum coordinates of search box[in] [L]
    // maxCoord :maximum coordinates of search box[in] [L]
    // isIntersect :search nodes inside(0)/intersect with(1) box[in]
    // ppNodeIdList :Nodes found(out), must NOT be null
    // return S_OK if check ok and search success,otherwise return error code
    [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
    void FindNodesInsideBox( PointData minCoord,
		PointData maxCoord,
		int isIntersect,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppNodeRegIdList);
    /// <summary>
    /// refType comes from another interop library's enum and travels as its underlying integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(47)]
    NodeInfo FindNearestNodeByType( PointData pt,
		NodeInfoEnum infoType,
				Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);

    // Basic Volume Elements mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
    ulong NumVolElem();
    /// <summary>
    /// Volume-element queries mirror the node group: count, count by type, info struct, per-id
    /// info, batch info, attribute read and attribute search.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
    ulong NumVolElemByType( VolElemTypeEnum elemType);
    /// <summary>
    /// Returns a summary struct by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
    VolumeMeshInfo FillVolMeshInfo();
    /// <summary>
    /// Same shape as GetNodeInfo, but for a 64-bit volume-element id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
    VolElementInfo GetVolElemInfo( ElementInfoEnum infoType,
		ulong iElemId);
    /// <summary>
    /// Batch version of GetVolElemInfo over a 64-bit id list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IVolElemInfoColl FillVolInfoColl(
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList,
		ElementInfoEnum infoType);
    /// <summary>
    /// attrId chooses which attribute is read for the given volume element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(55)]
    MeshAttributeInfo GetVolElemAttribute( ulong iElemId, 
		MeshAttributeIdEnum attrId);
    /// <summary>
    /// Returns the ids of volume elements matching the attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(56)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetVolIdListByAttr( MeshAttributeIdEnum attrId);
    /// <summary>
    /// attrInfo is passed by value together with a relational operator enum; the ids that satisfy
    /// the relation are returned as a 64-bit id list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(57)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetVolElemIdListByAttrRelation( 
		MeshAttributeInfo attrInfo ,
		RelationalOprEnum oprId);

    // Basic Facet Element mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
    ulong NumFaceElem();
    /// <summary>
    /// Face-element queries repeat the volume group with face-specific enums and info structs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(61)]
    ulong NumFaceElemByType( FaceElemTypeEnum elemType);
    /// <summary>
    /// Summary struct returned by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(62)]
    FaceMeshInfo FillFaceMeshInfo();
    /// <summary>
    /// Per-face info selected by infoType for a 64-bit face-element id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(63)]
    FaceElementInfo GetFaceElemInfo( ElementInfoEnum infoType,
		ulong iElemId);
    /// <summary>
    /// Batch face info for a list of face-element ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(64)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFaceElemInfoColl FillFaceInfoColl(
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList,
		ElementInfoEnum infoType);
    /// <summary>
    /// Reads one attribute of a face element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(65)]
    MeshAttributeInfo GetFaceElemAttribute( ulong iElemId, 
		MeshAttributeIdEnum attrId);
    /// <summary>
    /// Face ids matching an attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(66)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetFaceIdListByAttr( MeshAttributeIdEnum attrId);
    /// <summary>
    /// Same relation search as the volume variant, applied to face elements.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(67)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetFaceElemIdListByAttrRelation( 
		MeshAttributeInfo attrInfo ,
		RelationalOprEnum oprId);
    /// <summary>
    /// Takes a 64-bit face-element id list and returns a uint collection, so the output entries are
    /// narrower than the input ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(68)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ConvertFaceElemToAttVolElemInfo( 
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceElemIdList);

    // Core: Facet Element mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
    void InitializeFaceMeshQuery( FaceElemTypeEnum eFaceType);
    /// <summary>
    /// Paired with InitializeFaceMeshQuery above, which takes only a face type and no region list,
    /// unlike the node variant.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(71)]
    void ClearFaceMeshQuery();
    /// <summary>
    /// Single nearest face element, returned as a struct by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(72)]
    FaceElementInfo FindNearestFaceElem( PointData pt,
		ElementInfoEnum infoType);
    /// <summary>
    /// iNumFaces is the count requested; both id collections are returned through out parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(73)]
    void FindNearestFaceElemList( PointData pt,
		uint iNumFaces,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);
    /// <summary>
    /// searchRadius is a double tolerance; both result collections come back through out parameters
    /// as in the node version.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(74)]
    void FindNearestFaceElemByTol( PointData pt,
		double searchRadius,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppFaceIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppFaceRegIdList);

    // Basic Edge Element mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(80)]
    ulong NumEdgeElem();
    /// <summary>
    /// Edge-element queries repeat the face group with edge enums and structs.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(81)]
    ulong NumEdgeElemByType( EdgeElemTypeEnum elemType);
    /// <summary>
    /// Summary struct returned by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(82)]
    EdgeMeshInfo FillEdgeMeshInfo();
    /// <summary>
    /// Per-edge info for a 64-bit edge-element id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(83)]
    EdgeElementInfo GetEdgeElemInfo( ElementInfoEnum infoType,
		ulong iElemId);
    /// <summary>
    /// Batch edge info for a list of edge-element ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(84)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IEdgeElemInfoColl FillEdgeInfoColl(
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList,
		ElementInfoEnum infoType);
    /// <summary>
    /// Reads one attribute of an edge element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(85)]
    MeshAttributeInfo GetEdgeElemAttribute( ulong iElemId, 
		MeshAttributeIdEnum attrId);
    /// <summary>
    /// Edge ids matching an attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(86)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetEdgeIdListByAttr( MeshAttributeIdEnum attrId);
    /// <summary>
    /// Relation search over edge elements, same shape as the face and volume versions.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(87)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetEdgeElemIdListByAttrRelation( 
		MeshAttributeInfo attrInfo ,
		RelationalOprEnum oprId);

    // Core: Edge Element mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
    void InitializeEdgeMeshQuery( EdgeElemTypeEnum eEdgeType, 
		[In,MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);
    /// <summary>
    /// Unlike the node and face initializers, the edge initializer above also takes a 64-bit edge
    /// id list, with no default value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(91)]
    void ClearEdgeMeshQuery();
    /// <summary>
    /// Nearest edge element returned by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(92)]
    EdgeElementInfo FindNearestEdgeElem( PointData pt,
		ElementInfoEnum infoType);
    /// <summary>
    /// iNumEdges is the count requested; both collections are returned through out parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
    void FindNearestEdgeElemList( PointData pt,
		uint iNumEdges,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);
    /// <summary>
    /// Tolerance-based edge search with the same out-parameter shape as the node and face versions.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(94)]
    void FindNearestEdgeElemByTol( PointData pt,
		double searchRadius,
		[Out,MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppEdgeIdList,
		[Out,MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ppEdgeRegIdList);

    // Basic Auxiliary mesh query
    [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
    ulong NumAuxiliaryElem();
    /// <summary>
    /// Auxiliary and point element counts are separate 64-bit values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
    ulong NumPointElem();
    /// <summary>
    /// Unlike the other per-element getters, there is no info-type selector here; only the id is
    /// passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
    AuxiliaryElementInfo GetAuxElemInfo( ulong iElemId);
    /// <summary>
    /// Reads one attribute of an auxiliary element.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
    MeshAttributeInfo GetAuxElemAttribute( ulong iElemId, 
		MeshAttributeIdEnum attrId);
    /// <summary>
    /// Auxiliary ids matching an attribute id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetAuxIdListByAttr( MeshAttributeIdEnum attrId);
    /// <summary>
    /// Relation search over auxiliary elements.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsMINTColl GetAuxElemIdListByAttrRelation( 
		MeshAttributeInfo attrInfo ,
		RelationalOprEnum oprId);

    // core: Max-Min ID
    [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
    void MinMaxNodeId(out ulong iMinId,out  ulong iMaxId);
    /// <summary>
    /// Both bounds are out parameters, so callers need not initialize them, and they are usable
    /// only after a successful return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
    void MinMaxElemId(out ulong iMinId,out  ulong iMaxId);
    /// <summary>
    /// The attribute comes back through an explicit out struct rather than a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
    void GetAttribute( MeshAttributeIdEnum attrId,
		out MeshAttributeInfo ppiAttributeInfo);
    /// <summary>
    /// DSRefData is passed by value with [In]; the bool result is marshalled as VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
    bool IsTopologyDefeatured( 
		[In] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId);
    /// <summary>
    /// VARIANT_BOOL result converted to a managed bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
    bool HasSharedNodes();
    /// <summary>
    /// The stream interface is passed in only; this interface declares no rewind or close, so
    /// positioning is left to the stream object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(115)]
    void SaveToStream(
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream  pStream);
    /// <summary>
    /// iFileVersion defaults to 0 through a C# optional parameter, so LoadFromStream(s) sends 0 to
    /// the COM side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(116)]
    void LoadFromStream(
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream,
		[In] uint iFileVersion = 0u);
    /// <summary>
    /// The file name is marshalled as a BSTR; the enum selects the file format.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(117)]
    void SaveToFile(
		[In,MarshalAs(UnmanagedType.BStr)] string iFileName,
		MeshFileTypeEnum eMeshFileType);
    /// <summary>
    /// Uses the same name-plus-format pair as SaveToFile.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(118)]
    void LoadFromFile(
		[In,MarshalAs(UnmanagedType.BStr)] string iFileName,
		MeshFileTypeEnum eMeshFileType);
    /// <summary>
    /// Log type enum selects the kind of log written to the BSTR file name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(119)]
    void WriteLogFile(
		[In,MarshalAs(UnmanagedType.BStr)] string iFileName,
		LogFileTypeEnum eLogType);
    /// <summary>
    /// regMeshIds limits the save to the listed region meshes, given as uint ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
    void SaveRegionMeshCollToStream(
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream,
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);
    /// <summary>
    /// Takes only a stream, with no id list, unlike the file-based loader below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(121)]
    void LoadRegionMeshCollFromStream(
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    /// <summary>
    /// File variant of SaveRegionMeshCollToStream, with the same uint id list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(122)]
    void SaveRegionMeshCollToFile(
		[In,MarshalAs(UnmanagedType.BStr)] string iFileName,
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);
    /// <summary>
    /// Unlike the stream loader, this one also takes a region-mesh id list.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(123)]
    void LoadRegionMeshCollFromFile(
		[In,MarshalAs(UnmanagedType.BStr)] string iFileName,
		[In,MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds);
    // [id(124), propget, custom("{f9baec39-756c-438f-a84d-bd01bafdb4c3}", "1")]
    [DispId(124)]
    IRegionMeshConfigDisplay RegionMeshConfigDisplay
    {// a copy of the property getter
        // Read-only display interface at DispId 124; no setter is declared.
        [MethodImpl(MethodImplOptions.InternalCall), DispId(124)]
        [return : MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Both ref parameters must be assigned before the call; pMasterRegId may be overwritten, and
    /// [In,Out] lets the callee replace the collection reference the caller holds.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(125)]
    void GetSharedRegionsToNode( ulong iNodeId,
		ref uint pMasterRegId,
		[In,Out,MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pSlaveRegIdList);

    // Face Region Mesh
    // Return the number of face Region Mesh, 0 means no FaceRegWorkspace Model exists(face meshing is not performed).
    [MethodImpl(MethodImplOptions.InternalCall), DispId(130)]
    uint NumFaceRegionMesh();
    // Return null if iFaceRegMeshId is not found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(131)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFaceRegionMesh GetFaceRegionMesh( ulong iFaceRegMeshId);
    /// <summary>
    /// Returns uint ids while GetFaceRegionMesh takes a ulong, so an entry such as 7 widens
    /// implicitly to 7UL when passed back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(132)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();
    // Find the Face Region Mesh which contains the given Face Element Id.
    // Return null if Face Region Mesh is not found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(133)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFaceRegionMesh FindFaceRegionMeshByElem(ulong iFacesElemId);

    // Find the Face Region Mesh which contains the given Volume Element Id.
    // null means no Face Region Mesh is found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(134)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFaceRegionMesh FindFaceRegionMeshByVolElem( ulong iVolElemId,  uint iFaceIndex);

    // Find the Face Region Mesh which has the face reference id.
    // null means no Face Region Mesh is found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(135)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFaceRegionMesh FindFaceRegionMeshByRef( uint iFaceRefId);

    // Edge Region Mesh
    // Return the number of Edge Region Mesh, 0 means no EdgeRegWorkspace Model exists(Edge meshing is not performed).
    [MethodImpl(MethodImplOptions.InternalCall), DispId(140)]
    uint NumEdgeRegionMesh();

    // Return null if iEdgeRegMeshId is not found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(141)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IEdgeRegionMesh GetEdgeRegionMesh( ulong iEdgeRegMeshId);
    /// <summary>
    /// As with the face version, these uint ids widen implicitly to the ulong parameter of
    /// GetEdgeRegionMesh.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall), DispId(142)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();
    // Find the Edge Region Mesh which contains the given Element Id.
    // Return null if Edge Region Mesh is not found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(143)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IEdgeRegionMesh FindEdgeRegionMeshByElem(ulong iElemId);

    // Find the Edge Region Mesh which has the edge reference id.
    // null means no Edge Region Mesh is found
    [MethodImpl(MethodImplOptions.InternalCall), DispId(144)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IEdgeRegionMesh FindEdgeRegionMeshByRef( uint iEdgeRefId);
}
#pragma warning restore 108, 114
}
