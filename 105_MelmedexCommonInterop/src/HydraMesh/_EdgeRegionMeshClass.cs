/*
 * Exposes a COM class through which managed code reads and edits one edge region of a mesh. Every
 * method and property is extern with InternalCall, so none has a managed body: the runtime
 * forwards each call to the COM object registered under the class GUID. Strings cross as BSTR,
 * interface arguments as COM interface pointers, and integers at the fixed widths their attributes
 * give. The query members sit in dispatch-id blocks: general (5–7), nodes (20–29), volume elements
 * (40–48), face elements (60–68) and edge elements (80–88); each block offers totals, counts per
 * type, id lists, info lookups and min/max ids. Composition members (100–101) tie the region to a
 * principal region mesh, and the edit members link and unlink nodes and edge elements, clear the
 * mesh and manage attributes; the state they share lives in the COM object, since this class
 * declares no fields.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.HydraMesh
{

    /// <summary>
    /// ComImport makes a plain new of this class create the COM object identified by the GUID below
    /// and route every extern member to it. ClassInterfaceType.None means no class interface is
    /// exposed, so COM clients reach the object only through IEdgeRegionMesh,
    /// IRegionMeshComposition and IEdgeRegionMeshEdit. Casting an instance to one of those
    /// interfaces is the usual way to call it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)(2))]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("B210E111-5150-47D6-AEBC-B07911E3F371")]
    public class _EdgeRegionMeshClass :
        global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh,
        global::Melmedex.Common.Interop.HydraMesh.IRegionMeshComposition,
        global::Melmedex.Common.Interop.HydraMesh.IEdgeRegionMeshEdit
    {

        #region Function/Subroutine Wrappers

        // Methods

        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteLogFile([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string iFileName, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.LogFileTypeEnum eLogType);

        /// <summary>
        /// Looks up one attribute by its MeshAttributeIdEnum and returns the _MeshAttributeInfo the
        /// COM object holds for it. AddAttribute takes the same struct type and RemoveAttribute the
        /// same id enum, so all three work on one set of attribute ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh._MeshAttributeInfo GetAttribute([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);

        /// <summary>
        /// Takes no arguments; the returned HydraMeshInfo is built entirely on the COM side. The
        /// node, volume, face and edge blocks each start with the same kind of Fill member, at
        /// dispatch ids 20, 40, 60 and 80.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.HydraMeshInfo FillHydraMeshInfo();

        /// <summary>
        /// Opens the node block (dispatch ids 20–29), which is the only block with an
        /// id-list-by-reference member (GetNodeIdListByRef).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.NodeMeshInfo FillNodeMeshInfo();


        /// <summary>
        /// Returns a 64-bit count for a single NodeTypeEnum value. The 64-bit width matches the
        /// ulong node ids used by GetNodeInfo and MinMaxNodeId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumNodesByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum elemType);

        /// <summary>
        /// Unfiltered counterpart of NumNodesByType, so no node type has to be chosen.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumNodes();

        /// <summary>
        /// The list comes back through an out interface pointer, not a return value: the caller
        /// declares an IAnsMINTColl variable and the COM object supplies the collection. The same
        /// pattern holds for every Get*IdList and Get*InfoColl member in this class.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

        /// <summary>
        /// Narrows the list by two keys at once: a 32-bit reference id and a node type. A caller
        /// who wants every type for one reference id has no matching member here and must use
        /// GetNodeInfoCollByRef.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeIdListByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);


        /// <summary>
        /// Single-node lookup. infoType chooses which kind of NodeInfo is returned, and iNodeId is
        /// 64-bit, unlike the 32-bit reference ids taken by the ByRef members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.NodeInfo GetNodeInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iNodeId);

        /// <summary>
        /// Batch form of GetNodeInfo. It returns one INodeInfoColl for every node of nodeType,
        /// built for the chosen infoType, instead of one call per id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Selects nodes by a single 32-bit reference id and, unlike GetNodeIdListByRef, applies no
        /// node type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Takes many reference ids at once as an IAnsUINTColl, a 32-bit collection, while node ids
        /// travel in IAnsMINTColl. Passing the right collection type matters because the two are
        /// distinct interfaces.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNodeInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

        /// <summary>
        /// Returns both bounds of the node id range through out ulongs in one call, so the caller
        /// gets min and max without scanning GetNodeIdList.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Volume block, dispatch ids 40–48. It mirrors the node block member for member except
        /// that there is no id-list-by-reference call, and its info calls take the shared
        /// ElementInfoEnum rather than NodeInfoEnum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.VolumeMeshInfo FillVolMeshInfo();

        /// <summary>
        /// 64-bit count for one VolElemTypeEnum value; NumVolElem gives the unfiltered total.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumVolElemByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType);

        /// <summary>
        /// Total volume element count with no type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumVolElem();

        /// <summary>
        /// Id list for one volume element type, returned through an out IAnsMINTColl supplied by
        /// the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Single volume element lookup by 64-bit id. infoType is the ElementInfoEnum shared with
        /// the face and edge lookups.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.VolElementInfo GetVolElemInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);

        /// <summary>
        /// Batch form of GetVolElemInfo covering every volume element of elemType, returned as an
        /// IVolElemInfoColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Selects volume elements by a single 32-bit reference id, with no element type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Same as GetVolElemInfoCollByRef but for many reference ids, passed as an IAnsUINTColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVolElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Returns the lowest and highest volume element ids as two out ulongs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Face block, dispatch ids 60–68, with the same nine-member shape as the volume block.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceMeshInfo FillFaceMeshInfo();

        /// <summary>
        /// 64-bit count for one FaceElemTypeEnum value; NumFaceElem gives the total.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumFaceElemByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType);

        /// <summary>
        /// Total face element count with no type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumFaceElem();

        /// <summary>
        /// Id list for one face element type, returned through an out IAnsMINTColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Single face element lookup by 64-bit id, using the shared ElementInfoEnum to choose what
        /// is returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo GetFaceElemInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);

        /// <summary>
        /// Batch form of GetFaceElemInfo covering every face element of elemType, returned as an
        /// IFaceElemInfoColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Selects face elements by a single 32-bit reference id, with no element type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Multi-reference form of GetFaceElemInfoCollByRef, taking the reference ids as an
        /// IAnsUINTColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Returns the lowest and highest face element ids as two out ulongs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);

        /// <summary>
        /// Edge block, dispatch ids 80–88, with the same nine-member shape as the volume and face
        /// blocks. Edge elements are the only element kind the edit members below can link and
        /// unlink.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.EdgeMeshInfo FillEdgeMeshInfo();

        /// <summary>
        /// 64-bit count for one EdgeElemTypeEnum value; NumEdgeElem gives the total.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumEdgeElemByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType);

        /// <summary>
        /// Total edge element count with no type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern ulong NumEdgeElem();

        /// <summary>
        /// Id list for one edge element type, returned through an out IAnsMINTColl. It is the same
        /// collection type that LinkEdgeElemByColl and UnlinkEdgeElemByColl accept, so a result can
        /// be passed straight back in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

        /// <summary>
        /// Single edge element lookup by 64-bit id, using the shared ElementInfoEnum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.EdgeElementInfo GetEdgeElemInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);

        /// <summary>
        /// Batch form of GetEdgeElemInfo covering every edge element of elemType, returned as an
        /// IEdgeElemInfoColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Selects edge elements by a single 32-bit reference id, with no element type filter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(86)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Multi-reference form of GetEdgeElemInfoCollByRef, taking the reference ids as an
        /// IAnsUINTColl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

        /// <summary>
        /// Returns the lowest and highest edge element ids as two out ulongs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(88)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);


        // Properties


        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern uint Id
        {
            // The getter and setter repeat the property's dispatch id 1, so a late-bound get and
            // put of Id resolve to the same member. The value crosses as an unsigned 32-bit
            // integer.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter marshals the new value in as U4, matching the getter's width.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read-only: only a getter is declared, so the region type cannot be changed through this
        /// member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.RegionTypeEnum RegionType
        {
            // The enum value is marshaled out as a signed 32-bit integer (I4).
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only. It hands back the region as an IRegionMesh interface pointer rather than as
        /// this class type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.IRegionMesh RegionMesh
        {
            // Marshaled as a COM interface pointer; the caller receives a runtime wrapper around
            // it.
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Readable and writable name. Both directions use BSTR marshaling, so the text crosses as
        /// a length-prefixed COM string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string RegionName
        {
            // Getter returns the name converted from BSTR to a managed string.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setter converts the managed string to a BSTR on the way in.
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }


        #endregion

        #region IRegionMeshComposition Members

        /// <summary>
        /// Takes a 32-bit id and an IPrincipalRegionMesh interface pointer in one call. It carries
        /// dispatch id 100, apart from the query blocks.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U4)] uint id, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh pRegionMesh);

        /// <summary>
        /// Read-only counterpart to the IPrincipalRegionMesh argument of Initialize, exposed under
        /// dispatch id 101.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern global::Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh PrincipalRegionMesh
        {
            // Returned as a COM interface pointer, like RegionMesh.
            [global::System.Runtime.InteropServices.DispIdAttribute(101)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }



        #endregion


        #region IEdgeRegionMeshEdit Methods

        /// <summary>
        /// Edit members carry no DispIdAttribute, unlike the query members above. The node id is
        /// marshaled explicitly as an unsigned 64-bit value (U8), matching the ulong ids the query
        /// calls return.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LinkNode([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U8)] ulong iNodeId);

        /// <summary>
        /// Collection form of LinkNode. It takes an IAnsMINTColl, the same type GetNodeIdList hands
        /// out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LinkNodeByColl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pNodalIdList);

        /// <summary>
        /// Single-id inverse of LinkNode, with the id marshaled as U8.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNode([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U8)] ulong iNodeId);

        /// <summary>
        /// Collection form of UnlinkNode, taking an IAnsMINTColl of node ids.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNodeByColl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

        /// <summary>
        /// Unlinks by NodeTypeEnum instead of by id. There is no link-by-type counterpart, so
        /// linking always needs ids.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkNodeByType([global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType);

        /// <summary>
        /// Links one edge element by 64-bit id, the edge counterpart of LinkNode.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElem([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U8)] ulong iElemId);

        /// <summary>
        /// Collection form of LinkEdgeElem, taking an IAnsMINTColl such as one returned by
        /// GetEdgeElemIdList.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LinkEdgeElemByColl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

        /// <summary>
        /// Single-id inverse of LinkEdgeElem.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElem([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U8)] ulong iElemId);

        /// <summary>
        /// Collection form of UnlinkEdgeElem, taking an IAnsMINTColl of element ids.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByColl([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

        /// <summary>
        /// Unlinks by EdgeElemTypeEnum; like the node edits, there is no matching link-by-type
        /// call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnlinkEdgeElemByType([global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType);

        /// <summary>
        /// eClearOpt is optional in C#: a call that omits it has CLEAR_ALL filled in at the call
        /// site, so changing the default here only affects callers once they are rebuilt.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearMesh([global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.HydraMesh.ClearMeshEnum eClearOpt = global::Melmedex.Common.Interop.HydraMesh.ClearMeshEnum.CLEAR_ALL);

        /// <summary>
        /// Passes the _MeshAttributeInfo by reference, marked In, and takes no separate id. The
        /// attribute's identity must therefore be carried inside the struct, which GetAttribute
        /// later returns by MeshAttributeIdEnum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAttribute([global::System.Runtime.InteropServices.In()] ref global::Melmedex.Common.Interop.HydraMesh._MeshAttributeInfo piAttributeInfo);

        /// <summary>
        /// Removes by MeshAttributeIdEnum, the same key GetAttribute uses for lookup.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAttribute([global::System.Runtime.InteropServices.In()] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);
        #endregion
    }
}

#pragma warning restore 1591
