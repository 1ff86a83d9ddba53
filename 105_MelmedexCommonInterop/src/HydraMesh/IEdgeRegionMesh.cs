/*
 * Declares the COM dual interface that managed code uses to query one edge region mesh held by
 * native code. The DispIds fall into bands: 1–7 for identity, naming, logging and summaries; 20–29
 * for nodes; 40–48 for volume elements; 60–68 for face elements; 80–88 for edge elements; and
 * 100–101 for setup and the principal mesh. Each entity band follows one pattern: a Fill summary,
 * counts by type and in total, id lists, single-record lookups, record collections, and min and
 * max ids. Calls go through the runtime-callable wrapper, with vtable slots in declaration order.
 */
namespace Melmedex.Common.Interop.HydraMesh;

[global::System.Runtime.InteropServices.ComImportAttribute]
[global::System.Runtime.InteropServices.GuidAttribute("76eeffa2-1074-49b8-8bab-2bd0ffae336e")]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IEdgeRegionMesh : IRegionMeshComposition
{
    /// <summary>
    /// Each accessor takes its own vtable slot, the getter before the setter, and both share
    /// dispatch id 1 with the property, so adding or moving an accessor shifts every later slot.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    uint Id
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        get;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [param: global::System.Runtime.InteropServices.InAttribute]
        set;
    }

    /// <summary>
    /// This property is read-only. The enum crosses the boundary as its underlying integer, so the
    /// managed member values must match the native numbering exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    global::Melmedex.Common.Interop.HydraMesh.RegionTypeEnum RegionType
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        get;
    }

    /// <summary>
    /// The value comes back as an interface pointer of the IRegionMesh type, which differs from
    /// both this interface and IPrincipalRegionMesh. A null pointer from the native side surfaces
    /// as a null reference.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    global::Melmedex.Common.Interop.HydraMesh.IRegionMesh RegionMesh
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Both accessors marshal as BSTR. The setter's managed string is converted to a BSTR for the
    /// call, and the getter's BSTR is turned into a managed string.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    string RegionName
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [param: global::System.Runtime.InteropServices.InAttribute]
        [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// The file name is marshalled as a BSTR and the log type as its enum integer. Because
    /// PreserveSig is not set, a failing HRESULT from the native write is raised as an exception
    /// rather than returned.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    void WriteLogFile([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string iFileName, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.LogFileTypeEnum eLogType);

    /// <summary>
    /// The requested attribute is selected by the integer value of attrId, and a _MeshAttributeInfo
    /// struct comes back through the native retval slot.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    global::Melmedex.Common.Interop.HydraMesh._MeshAttributeInfo GetAttribute([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);

    /// <summary>
    /// This takes no input and returns a HydraMeshInfo struct. DispId 7 is the last of the general
    /// band, and the next member jumps to 20.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    global::Melmedex.Common.Interop.HydraMesh.HydraMeshInfo FillHydraMeshInfo();

    /// <summary>
    /// FillNodeMeshInfo opens the node band at DispId 20. Node ids in this band are ulong, while
    /// the reference ids taken by the ByRef members are uint. For example, a node id of
    /// 5,000,000,000 fits here, but a reference id that large could not be passed.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(20)]
    global::Melmedex.Common.Interop.HydraMesh.NodeMeshInfo FillNodeMeshInfo();

    /// <summary>
    /// Counts come back as ulong, so sizing a managed array from them needs a checked conversion. A
    /// result of 3,000,000,000 is larger than int.MaxValue (2,147,483,647), and an unchecked cast
    /// to int would wrap to a negative length.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(21)]
    ulong NumNodesByType([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum elemType);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(22)]
    ulong NumNodes();

    /// <summary>
    /// The id list comes back as an IAnsMINTColl wrapped in its own runtime-callable wrapper. That
    /// wrapper holds the native reference until the garbage collector or Marshal.ReleaseComObject
    /// releases it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(23)]
    void GetNodeIdList([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppNodeIdList);

    /// <summary>
    /// Only the node band has an id list filtered by reference id. It takes the uint reference id
    /// first and the node type second; the volume, face and edge bands filter by reference only
    /// when fetching record collections.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(24)]
    void GetNodeIdListByRef([global::System.Runtime.InteropServices.InAttribute] uint iRefId, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppNodeIdList);

    /// <summary>
    /// This returns one NodeInfo struct for a ulong node id, with infoType placed before the id. A
    /// failing HRESULT, for example one raised for an id the native side rejects, surfaces as an
    /// exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(25)]
    global::Melmedex.Common.Interop.HydraMesh.NodeInfo GetNodeInfo([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute] ulong iNodeId);

    /// <summary>
    /// Node records can be collected in three ways: by node type here, by a single uint reference
    /// id, or by a collection of reference ids. Each variant writes an INodeInfoColl through an out
    /// interface parameter.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(26)]
    void GetNodeInfoColl([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(27)]
    void GetNodeInfoCollByRef([global::System.Runtime.InteropServices.InAttribute] uint iRefId, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

    /// <summary>
    /// The reference ids go in as an IAnsUINTColl from the AnsCoreObjects namespace, while id lists
    /// returned by this interface are IAnsMINTColl. The two collection types are not
    /// interchangeable as arguments.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(28)]
    void GetNodeInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);

    /// <summary>
    /// Both bounds are returned together in one call as out ulong values. If the HRESULT fails, the
    /// wrapper throws before the caller can use either of them.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(29)]
    void MinMaxNodeId([global::System.Runtime.InteropServices.OutAttribute] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute] out ulong iMaxId);

    /// <summary>
    /// FillVolMeshInfo opens the volume band at DispId 40. This band and the face and edge bands
    /// below match the node band member for member, except that they have no id list filtered by
    /// reference id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(40)]
    global::Melmedex.Common.Interop.HydraMesh.VolumeMeshInfo FillVolMeshInfo();

    /// <summary>
    /// As with nodes, these counts are ulong and need a checked conversion before they are used as
    /// int-based array lengths or indexes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(41)]
    ulong NumVolElemByType([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(42)]
    ulong NumVolElem();

    /// <summary>
    /// The element ids come back as an IAnsMINTColl, the same collection type that the node and
    /// edge id lists use.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(43)]
    void GetVolElemIdList([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppElemIdList);

    /// <summary>
    /// The element lookups in the volume, face and edge bands all take the shared ElementInfoEnum.
    /// Their type filters use an enum specific to each band, such as VolElemTypeEnum here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(44)]
    global::Melmedex.Common.Interop.HydraMesh.VolElementInfo GetVolElemInfo([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute] ulong iElemId);

    /// <summary>
    /// The result is an IVolElemInfoColl, so volume records are read through that interface rather
    /// than the edge or face collection interfaces.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(45)]
    void GetVolElemInfoColl([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.VolElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

    /// <summary>
    /// This filters by a single uint reference id instead of by element type, but returns the same
    /// IVolElemInfoColl type.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(46)]
    void GetVolElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute] uint iRefId, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

    /// <summary>
    /// This variant accepts many reference ids at once as an IAnsUINTColl and returns them all in
    /// one IVolElemInfoColl.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(47)]
    void GetVolElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IVolElemInfoColl ppElemInfoColl);

    /// <summary>
    /// The volume element id bounds come back as a pair of out ulong values in a single call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(48)]
    void MinMaxVolElemId([global::System.Runtime.InteropServices.OutAttribute] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute] out ulong iMaxId);

    /// <summary>
    /// FillFaceMeshInfo opens the face band at DispId 60. It has the same member shape as the
    /// volume band, but filters by FaceElemTypeEnum and returns FaceElementInfo records and
    /// IFaceElemInfoColl collections.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60)]
    global::Melmedex.Common.Interop.HydraMesh.FaceMeshInfo FillFaceMeshInfo();

    /// <summary>
    /// The face counts are ulong and have the same int-conversion limit as the node and volume
    /// counts.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(61)]
    ulong NumFaceElemByType([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(62)]
    ulong NumFaceElem();

    /// <summary>
    /// The face element ids arrive as an IAnsMINTColl, filtered by FaceElemTypeEnum.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(63)]
    void GetFaceElemIdList([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppElemIdList);

    /// <summary>
    /// This returns one FaceElementInfo struct for a ulong element id, with the ElementInfoEnum
    /// argument placed first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(64)]
    global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo GetFaceElemInfo([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute] ulong iElemId);

    /// <summary>
    /// Face record collections come back as IFaceElemInfoColl, whether they are filtered by face
    /// type, by one reference id, or by a collection of reference ids.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(65)]
    void GetFaceElemInfoColl([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(66)]
    void GetFaceElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute] uint iRefId, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

    /// <summary>
    /// The reference ids are an IAnsUINTColl of uint values, as in the node and volume bands.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(67)]
    void GetFaceElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);

    /// <summary>
    /// The face element id bounds come back as two out ulong values in one call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(68)]
    void MinMaxFaceElemId([global::System.Runtime.InteropServices.OutAttribute] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute] out ulong iMaxId);

    /// <summary>
    /// The edge band starts at DispId 80. Its records are EdgeElementInfo and its collections are
    /// IEdgeElemInfoColl, which gives per-index and per-id access to those same records.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(80)]
    global::Melmedex.Common.Interop.HydraMesh.EdgeMeshInfo FillEdgeMeshInfo();

    /// <summary>
    /// The edge counts are ulong, so converting them to int for array sizing needs the same checked
    /// conversion.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(81)]
    ulong NumEdgeElemByType([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType);

    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(82)]
    ulong NumEdgeElem();

    /// <summary>
    /// The edge element ids arrive as an IAnsMINTColl, filtered by EdgeElemTypeEnum.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(83)]
    void GetEdgeElemIdList([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppElemIdList);

    /// <summary>
    /// This returns one EdgeElementInfo struct for a ulong element id; it is the same struct that
    /// IEdgeElemInfoColl.InfoById yields.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(84)]
    global::Melmedex.Common.Interop.HydraMesh.EdgeElementInfo GetEdgeElemInfo([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute] ulong iElemId);

    /// <summary>
    /// The IEdgeElemInfoColl is written through an out interface parameter, and its iterator state
    /// lives in that returned native object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(85)]
    void GetEdgeElemInfoColl([global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

    /// <summary>
    /// This filters edge records by one uint reference id and returns a separate IEdgeElemInfoColl.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(86)]
    void GetEdgeElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute] uint iRefId, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

    /// <summary>
    /// This takes the reference ids as an IAnsUINTColl and gathers the matching edge records into a
    /// single IEdgeElemInfoColl.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(87)]
    void GetEdgeElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface), global::System.Runtime.InteropServices.OutAttribute] out global::Melmedex.Common.Interop.HydraMesh.IEdgeElemInfoColl ppElemInfoColl);

    /// <summary>
    /// The edge element id bounds come back together as out ulong values, so no second call is
    /// needed for the maximum.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(88)]
    void MinMaxEdgeElemId([global::System.Runtime.InteropServices.OutAttribute] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute] out ulong iMaxId);

    /// <summary>
    /// Initialize receives a uint id, the same width as the Id property, and an
    /// IPrincipalRegionMesh passed as an interface pointer of that type. It opens the last DispId
    /// band at 100.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    void Initialize([global::System.Runtime.InteropServices.InAttribute] uint id, [global::System.Runtime.InteropServices.InAttribute, global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh pRegionMesh);

    /// <summary>
    /// This read-only getter returns the same IPrincipalRegionMesh type that Initialize accepts. A
    /// null pointer from the native side comes back as a null reference.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(101)]
    global::Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh PrincipalRegionMesh
    {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }
}
