/*
 * Wraps a native COM mesh-region object so .NET code can query and edit it. Every member is an
 * extern stub with no managed body: the runtime's COM interop routes each call to the native
 * object and marshals arguments as the attributes direct. The query members fall into DispId
 * ranges: region properties first, then nodes, volume, face, edge and auxiliary elements, then
 * centroid, volume and sub-region collections. Most element groups repeat one pattern: summary
 * info, counts, id lists, per-id and per-collection info, the id range, attribute filtering and
 * box selection. The members after the query groups carry no DispId; they link or unlink ids,
 * finalize or clear the mesh, and add or remove attributes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// The Guid is the class id COM uses when managed code writes new on this type, so it must
	/// match the registered native class, or creation fails with a COMException. TypeLibType(2) is
	/// the creatable flag, and ClassInterfaceType.None means no class interface is generated, so
	/// members are reached through the two interfaces listed on the class.
	/// </summary>
	[Guid("caed5dab-74be-438e-b640-15a983aee3d2")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _PrincipalRegionMeshClass : IPrincipalRegionMesh, IPrincipalRegionMeshEdit
	{
		/// <summary>
		/// The getter and setter share DispId 1, so a late-bound property get and property put both
		/// resolve to this one member; the other read-write properties follow the same pairing.
		/// </summary>
		[DispId(1)]
		public virtual extern uint Id
		{
			// InternalCall with extern leaves no managed body; the runtime supplies the call into
			// the COM object, so any logic or validation lives on the native side.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			// [param: In] limits the setter's value to flowing from caller to callee, so nothing
			// is copied back after the call.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern RegionTypeEnum RegionType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// RegionMesh is read-only here. The native interface pointer comes back wrapped by the
		/// runtime as an IRegionMesh, the same interface type that Initialize accepts.
		/// </summary>
		[DispId(3)]
		public virtual extern IRegionMesh RegionMesh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// BStr marshalling converts a managed string to a COM BSTR on set and back into a new
		/// managed string on get, so the two sides never share one buffer.
		/// </summary>
		[DispId(4)]
		public virtual extern string RegionName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Under COM interop a bool is marshalled as a VARIANT_BOOL by default, as with every bool
		/// parameter in this class that has no MarshalAs of its own.
		/// </summary>
		[DispId(5)]
		public virtual extern bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// Initialize receives both a uint id, the same width as the Id property, and an
		/// IRegionMesh that is passed in as an interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Initialize([In] uint id, [In][MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

		/// <summary>
		/// The attribute is looked up by its MeshAttributeIdEnum key, the same key type that
		/// RemoveAttribute takes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// DispIds 1 to 11 cover region-wide data: identity, name, suppression, logging, attributes
		/// and the two bounding-box forms.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern HydraMeshInfo FillHydraMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern AxisAlignedBoxData GetAxisAlignedBox();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern OBBoxData GetOrientedBoundingBox();

		/// <summary>
		/// DispIds 20 to 30 form the node group; node ids and counts are ulong here, while region
		/// and reference ids stay uint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern NodeMeshInfo FillNodeMeshInfo();

		/// <summary>
		/// NumNodesByType counts nodes of one NodeTypeEnum value, and NumNodes takes no filter;
		/// both return ulong.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public virtual extern ulong NumNodes();

		/// <summary>
		/// The id list comes back through an out parameter rather than as the return value. The
		/// runtime wraps the returned interface pointer, and Marshal.ReleaseComObject can release
		/// it early instead of waiting for finalization.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		/// <summary>
		/// The ByRef form takes an extra uint reference id ahead of the node type and returns the
		/// same IAnsMINTColl shape as GetNodeIdList.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		/// <summary>
		/// A single node is addressed by its ulong id, with a NodeInfoEnum choosing the kind of
		/// data, and the result is a NodeInfo value rather than a collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		/// <summary>
		/// Unlike GetNodeInfoColl, the ByRef form takes no NodeTypeEnum, only the uint reference id
		/// and the info kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		public virtual extern void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		/// <summary>
		/// The ByRefColl form accepts many reference ids at once as an IAnsUINTColl of uint values,
		/// whereas id lists elsewhere use IAnsMINTColl.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void GetNodeInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		/// <summary>
		/// Both bounds arrive through out parameters in one call; they are ulong, like the node ids
		/// used by GetNodeInfo.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

		/// <summary>
		/// The box goes by reference with [In], so it is marshalled only into the call. This method
		/// hands its collection back as the return value, unlike GetNodeIdList, which uses an out
		/// parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox, [In] bool incNodesOnTheBox);

		/// <summary>
		/// DispIds 40 to 51 form the volume-element group, mirroring the node group member for
		/// member and adding attribute filtering.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern VolumeMeshInfo FillVolMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(41)]
		public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		public virtual extern ulong NumVolElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		public virtual extern void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		public virtual extern void GetVolElemIdListByRef([In] uint iRefId, [In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		/// <summary>
		/// Element info is chosen with ElementInfoEnum, which the face and edge groups also use,
		/// instead of the node group's NodeInfoEnum.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(46)]
		public virtual extern void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		public virtual extern void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(48)]
		public virtual extern void GetVolElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		/// <summary>
		/// The attribute info goes by value here but by [In] ref in AddAttribute. The
		/// RelationalOprEnum argument selects the comparison against that attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetVolElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		public virtual extern void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);

		/// <summary>
		/// The second flag is named isByCentroid here, while the node version calls it
		/// isNodesInsideBox; the third flag keeps the name incNodesOnTheBox even though this query
		/// returns element ids.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetVolElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isByCentroid, [In] bool incNodesOnTheBox);

		/// <summary>
		/// DispIds 60 to 71 form the face-element group, with the same shape as the volume group
		/// but with FaceElemTypeEnum and the IFaceElemInfoColl results.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(60)]
		public virtual extern FaceMeshInfo FillFaceMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(61)]
		public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		public virtual extern ulong NumFaceElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(63)]
		public virtual extern void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern void GetFaceElemIdListByRef([In] uint iRefId, [In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(65)]
		public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern void GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(68)]
		public virtual extern void GetFaceElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(69)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetFaceElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		public virtual extern void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetFaceElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isByCentroid, [In] bool incNodesOnTheBox);

		/// <summary>
		/// DispIds 80 to 91 form the edge-element group, again with the volume group's shape, using
		/// EdgeElemTypeEnum and IEdgeElemInfoColl.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		public virtual extern ulong NumEdgeElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		public virtual extern void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		public virtual extern void GetEdgeElemIdListByRef([In] uint iRefId, [In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(86)]
		public virtual extern void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(87)]
		public virtual extern void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		public virtual extern void GetEdgeElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetEdgeElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isByCentroid, [In] bool incNodesOnTheBox);

		/// <summary>
		/// DispIds 130 to 138 form the auxiliary group. It has no ByRef lookups and no info
		/// collections, and its DispIds do not follow the order of the other groups.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(130)]
		public virtual extern ulong NumAuxElemByType([In] AuxElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(131)]
		public virtual extern ulong NumAuxElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(132)]
		public virtual extern void GetAuxElemIdList([In] AuxElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		/// <summary>
		/// GetAuxElemInfo takes only the element id, with no info-kind selector, unlike the other
		/// element groups.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(133)]
		public virtual extern AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);

		/// <summary>
		/// Point elements return two values through out parameters: a ulong node id and a DSRefData
		/// value from the idlDSLibrary namespace.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(134)]
		public virtual extern void GetPointElemInfo([In] ulong iElemId, out ulong pNodeId, out DSRefData pTopologyId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(135)]
		public virtual extern void MinMaxAuxElemId(out ulong iMinId, out ulong iMaxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(136)]
		public virtual extern AuxMeshInfo FillAuxMeshInfo();

		/// <summary>
		/// The point-element box query takes a single inclusion flag, where the other box queries
		/// take two.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(137)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetPointElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool incNodesOnTheBox);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(138)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetAuxElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

		/// <summary>
		/// The centroid is computed over nodes of one NodeTypeEnum value and comes back as a
		/// PointData.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(150)]
		public virtual extern PointData GetCentroid([In] NodeTypeEnum nodeType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(151)]
		public virtual extern double GetVolume();

		/// <summary>
		/// The face-region and edge-region collections are returned as wrapped interface pointers;
		/// their DispIds, 160 and 164, are not consecutive.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(160)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFaceRegionMeshColl GetFaceRegionMeshColl();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(164)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IEdgeRegionMeshColl GetEdgeRegionMeshColl();

		/// <summary>
		/// From here on the members carry no DispId attribute, unlike every query member above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkNode([In] ulong iNodeId);

		/// <summary>
		/// The ByColl variants take a whole IAnsMINTColl of ulong-style ids, so many nodes can be
		/// linked in one call into the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkNodeByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodalIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkNode([In] ulong iNodeId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkNodeByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList);

		/// <summary>
		/// The ByType variant unlinks by NodeTypeEnum instead of by id; there is no matching
		/// LinkNodeByType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkNodeByType([In] NodeTypeEnum nodeType);

		/// <summary>
		/// The volume, face, edge and auxiliary edit members each repeat the node pattern: link
		/// one, link many, unlink one, unlink many, unlink by type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkVolElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkVolElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkVolElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkVolElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkVolElemByType([In] VolElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkFaceElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkFaceElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkFaceElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkFaceElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkFaceElemByType([In] FaceElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkEdgeElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkEdgeElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkEdgeElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkEdgeElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkEdgeElemByType([In] EdgeElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkAuxElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LinkAuxElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkAuxElem([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkAuxElemByColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UnlinkAuxElemByType([In] AuxElemTypeEnum elemType);

		/// <summary>
		/// FinalizeMeshData takes two separate flags, one for node updates and one for element
		/// updates, so the caller can force either one on its own.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FinalizeMeshData([In] bool isForceNodeUpdate, [In] bool isForceElemUpdate);

		/// <summary>
		/// Callers that omit the argument get ClearMeshEnum.CLEAR_ALL. C# writes that default into
		/// each call site at compile time, so changing it here only affects callers after they are
		/// recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearMesh([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

		/// <summary>
		/// The attribute goes by [In] ref, so it is passed by reference but marshalled only into
		/// the call, with no copy back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);

		/// <summary>
		/// Removal is keyed by MeshAttributeIdEnum alone, the same key GetAttribute uses for
		/// lookups.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveAttribute([In] MeshAttributeIdEnum attrId);
	}
}
