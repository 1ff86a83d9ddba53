/*
 * Wraps a COM face-region mesh object that implements IFaceRegionMesh and IFaceRegionMeshEdit,
 * forwarding every member to the COM object and holding no managed state. The DispIds fall into
 * groups: 1 to 8 cover identity, the IRegionMesh passed to Initialize, and attributes; 10 to 20
 * cover nodes; 30 to 40 cover face elements; 50 to 53 cover geometry such as centroid, area and
 * bounding boxes. The members after those carry no DispId and take element ids, id collections,
 * flags or attribute data. Node and element ids are ulong throughout, while reference ids are uint
 * and go in as an IAnsUINTColl when there are several.
 */
namespace Melmedex.Common.Interop.HydraMesh;

using System.Runtime.InteropServices;


/// <summary>
/// The GUID is the class id the runtime activates through ComImport. TypeLibType value 2 is the
/// FCanCreate flag. ClassInterfaceType.None exposes no class interface of its own beyond the two
/// interfaces listed.
/// </summary>
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.GuidAttribute("41f18052-0c23-40b8-80fb-b8a4c4ecb054")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
[global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _FaceRegionMeshClass : global::Melmedex.Common.Interop.HydraMesh.IFaceRegionMesh, global::Melmedex.Common.Interop.HydraMesh.IFaceRegionMeshEdit
{
    /// <summary>
    /// Initialize takes a uint id, the same type as the Id property, and an IRegionMesh, the type
    /// the read-only RegionMesh property returns. The region mesh goes in as an interface pointer.
    /// No member in this class uses DispId 2, so the numbering resumes at 3 with Id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    public virtual extern void Initialize([global::System.Runtime.InteropServices.InAttribute()] uint id, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IRegionMesh pRegionMesh);
    /// <summary>
    /// The setter lets Id be rewritten after Initialize. The value passes to the COM object with no
    /// check on the managed side.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    public virtual extern uint Id
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
    /// <summary>
    /// C# lets any integer be cast to a RegionTypeEnum, so a value outside the enum's named members
    /// still reaches the COM object through this setter.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.RegionTypeEnum RegionType
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    set;
    }
    /// <summary>
    /// Getter only, so the region mesh can't be set through this property. Initialize is the member
    /// in this class that takes one.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.IRegionMesh RegionMesh
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    }
    /// <summary>
    /// RegionName crosses as a BSTR in both directions. The runtime allocates and frees the BSTR,
    /// and a null string becomes a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    public virtual extern string RegionName
    {
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    get;
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [param: global::System.Runtime.InteropServices.InAttribute()]
    [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    set;
    }
    /// <summary>
    /// Looks up one attribute by its MeshAttributeIdEnum id and returns a MeshAttributeInfo by
    /// value. AddAttribute and RemoveAttribute at the end of the class take the same two types.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.MeshAttributeInfo GetAttribute([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);
    /// <summary>
    /// FillHydraMeshInfo, FillNodeMeshInfo and FillFaceMeshInfo each return a whole struct by
    /// value, so the caller holds its own copy of the struct as it stood at the call. To see later
    /// state, fetch it again. No member here uses DispId 9.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(8)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.HydraMeshInfo FillHydraMeshInfo();
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(10)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.NodeMeshInfo FillNodeMeshInfo();
    /// <summary>
    /// Despite the parameter name elemType, this takes a NodeTypeEnum. The count is a ulong, like
    /// NumNodes, which takes no type filter.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(11)]
    public virtual extern ulong NumNodesByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum elemType);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(12)]
    public virtual extern ulong NumNodes();
    /// <summary>
    /// Node ids for the given NodeTypeEnum come back through an out IAnsMINTColl.
    /// GetNodeIdListByRef adds a uint iRefId in front and keeps the same out type.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(13)]
    public virtual extern void GetNodeIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppNodeIdList);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(14)]
    public virtual extern void GetNodeIdListByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppNodeIdList);
    /// <summary>
    /// Returns one NodeInfo by value for a ulong node id, with the NodeInfoEnum passed ahead of the
    /// id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(15)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.NodeInfo GetNodeInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iNodeId);
    /// <summary>
    /// GetNodeInfoColl, GetNodeInfoCollByRef and GetNodeInfoCollByRefColl all return an
    /// INodeInfoColl through an out parameter and share the NodeInfoEnum argument. They differ only
    /// in the filter: a NodeTypeEnum, one uint reference id, or an IAnsUINTColl of reference ids.
    /// For example, reference ids 4 and 9 go in as a two-entry collection in a single call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(16)]
    public virtual extern void GetNodeInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(17)]
    public virtual extern void GetNodeInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(18)]
    public virtual extern void GetNodeInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.INodeInfoColl ppNodalInfoList);
    /// <summary>
    /// Both bounds come back through out parameters, so the caller needs two ulong variables. The
    /// values written for a mesh without nodes are whatever the COM object puts there.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(19)]
    public virtual extern void MinMaxNodeId([global::System.Runtime.InteropServices.OutAttribute()] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute()] out ulong iMaxId);
    /// <summary>
    /// The box is passed by reference with In marking it as input, so the argument must be an
    /// assignable variable. Both flags are bools with no MarshalAs, which COM interop passes as
    /// VARIANT_BOOL by default. GetOrientedBoundingBox returns an OBBoxData, the exact type this
    /// method takes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(20)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl GetNodeIdListByOBBox([global::System.Runtime.InteropServices.InAttribute()] ref global::Melmedex.Common.Interop.HydraMesh.OBBoxData pBoxData, [global::System.Runtime.InteropServices.InAttribute()] bool isNodesInsideBox, [global::System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
    /// <summary>
    /// Face element members start at DispId 30, and no member uses 21 to 29. These numbers must
    /// stay fixed because IDispatch callers invoke members by number.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(30)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceMeshInfo FillFaceMeshInfo();
    /// <summary>
    /// Counts face elements of one FaceElemTypeEnum, while NumFaceElem gives the unfiltered ulong
    /// count.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(31)]
    public virtual extern ulong NumFaceElemByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(32)]
    public virtual extern ulong NumFaceElem();
    /// <summary>
    /// Element ids of one type arrive through an out IAnsMINTColl, the same collection type that
    /// LinkFaceElemByColl and UnlinkFaceElemByColl take.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(33)]
    public virtual extern void GetFaceElemIdList([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl ppElemIdList);
    /// <summary>
    /// Returns one FaceElementInfo by value for a ulong element id. This is the same struct type
    /// that _FaceElemInfoCollClass.Insert takes by reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(34)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.FaceElementInfo GetFaceElemInfo([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);
    /// <summary>
    /// GetFaceElemInfoColl, GetFaceElemInfoCollByRef and GetFaceElemInfoCollByRefColl all return an
    /// IFaceElemInfoColl through an out parameter and share the ElementInfoEnum argument. They
    /// filter by element type, by one uint reference id, or by an IAnsUINTColl of reference ids.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(35)]
    public virtual extern void GetFaceElemInfoColl([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(36)]
    public virtual extern void GetFaceElemInfoCollByRef([global::System.Runtime.InteropServices.InAttribute()] uint iRefId, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(37)]
    public virtual extern void GetFaceElemInfoCollByRefColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ElementInfoEnum infoType, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.HydraMesh.IFaceElemInfoColl ppElemInfoColl);
    /// <summary>
    /// attrInfo is passed by value here, whereas AddAttribute takes the same struct by reference.
    /// The RelationalOprEnum goes in alongside it, and the matching element ids come back as an
    /// IAnsMINTColl return value rather than through an out parameter.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(38)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl GetFaceElemIdListByAttrRelation([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeInfo attrInfo, [global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.RelationalOprEnum oprId);
    /// <summary>
    /// Follows the same pattern as MinMaxNodeId: two ulong out parameters for iMinId and iMaxId of
    /// the face elements.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(39)]
    public virtual extern void MinMaxFaceElemId([global::System.Runtime.InteropServices.OutAttribute()] out ulong iMinId, [global::System.Runtime.InteropServices.OutAttribute()] out ulong iMaxId);
    /// <summary>
    /// Takes the same box type as GetNodeIdListByOBBox, but the first flag is isByCentroid instead
    /// of isNodesInsideBox, while the last keeps the name incNodesOnTheBox. Both bools default to
    /// VARIANT_BOOL.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(40)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl GetFaceElemIdListByOBBox([global::System.Runtime.InteropServices.InAttribute()] ref global::Melmedex.Common.Interop.HydraMesh.OBBoxData pBoxData, [global::System.Runtime.InteropServices.InAttribute()] bool isByCentroid, [global::System.Runtime.InteropServices.InAttribute()] bool incNodesOnTheBox);
    /// <summary>
    /// Geometry members start at DispId 50, after a gap from 41 to 49. GetCentroid takes a
    /// NodeTypeEnum and returns a PointData by value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(50)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.PointData GetCentroid([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.NodeTypeEnum nodeType);
    /// <summary>
    /// Takes no argument and returns a single double for the whole face region as the COM object
    /// computes it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(51)]
    public virtual extern double GetFaceArea();
    /// <summary>
    /// GetAxisAlignedBox and GetOrientedBoundingBox take no arguments and return box structs by
    /// value. The OBBoxData from the latter fits straight into the ref parameter of both ByOBBox
    /// queries, for example box = GetOrientedBoundingBox(); then GetFaceElemIdListByOBBox(ref box,
    /// true, false).
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(52)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.AxisAlignedBoxData GetAxisAlignedBox();
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    [global::System.Runtime.InteropServices.DispIdAttribute(53)]
    public virtual extern global::Melmedex.Common.Interop.HydraMesh.OBBoxData GetOrientedBoundingBox();
    /// <summary>
    /// From here on, members carry no DispIdAttribute. LinkFaceElem and UnlinkFaceElem take one
    /// ulong element id. The ByColl forms take an IAnsMINTColl of ids instead, the collection type
    /// GetFaceElemIdList fills.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void LinkFaceElem([global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void LinkFaceElemByColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pElemIdColl);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void UnlinkFaceElem([global::System.Runtime.InteropServices.InAttribute()] ulong iElemId);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void UnlinkFaceElemByColl([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iElemIdList);
    /// <summary>
    /// Selects elements by FaceElemTypeEnum instead of by id, so no id collection has to be built
    /// first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void UnlinkFaceElemByType([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum elemType);
    /// <summary>
    /// Both flags are bools passed as VARIANT_BOOL by default. What each one forces is left to the
    /// COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void FinalizeMeshData([global::System.Runtime.InteropServices.InAttribute()] bool isForceNodeUpdate, [global::System.Runtime.InteropServices.InAttribute()] bool isForceElemUpdate);
    /// <summary>
    /// C# writes the default CLEAR_ALL into each call site, so ClearMesh() with no argument passes
    /// CLEAR_ALL. Changing the default here reaches callers only when they are rebuilt.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void ClearMesh([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.ClearMeshEnum eClearOpt = global::Melmedex.Common.Interop.HydraMesh.ClearMeshEnum.CLEAR_ALL);
    /// <summary>
    /// The attribute info goes in by reference with In marking it as input, so it must be an
    /// assignable variable. RemoveAttribute below takes only the MeshAttributeIdEnum, not the whole
    /// struct.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void AddAttribute([global::System.Runtime.InteropServices.InAttribute()] ref global::Melmedex.Common.Interop.HydraMesh.MeshAttributeInfo piAttributeInfo);
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType=global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
    public virtual extern void RemoveAttribute([global::System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.HydraMesh.MeshAttributeIdEnum attrId);
}
