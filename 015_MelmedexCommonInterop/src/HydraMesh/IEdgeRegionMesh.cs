/*
 * Exposes one edge region of a mesh over COM: identity and naming, node queries, edge-element
 * queries, face-element info and geometric extents. Initialize takes an id and an IRegionMesh, and
 * RegionMesh hands an IRegionMesh back through a getter only. Queries return counts and single
 * records by value, or collections through out interface parameters. The collections can be
 * filtered by type, by a reference id, by a set of reference ids, by an attribute relation or by
 * an oriented box. Dispatch ids are sparse, so each member's number must match the COM type rather
 * than run in sequence.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
namespace Melmedex.Common.Interop.HydraMesh;

[Guid("76eeffa2-1074-49b8-8bab-2bd0ffae336e")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IEdgeRegionMesh
{
	/// <summary>
	/// The region mesh crosses as an interface pointer; with no return value, a failed HRESULT from
	/// the object is raised as an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	void Initialize([In] uint id, [In][MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);

	[DispId(3)]
	uint Id
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[param: In]
		set;
	}

	[DispId(4)]
	RegionTypeEnum RegionType
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[param: In]
		set;
	}

	[DispId(5)]
	IRegionMesh RegionMesh
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	/// <summary>
	/// Marshaled as a BSTR in both directions, so a null string crosses as a null BSTR.
	/// </summary>
	[DispId(6)]
	string RegionName
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	HydraMeshInfo FillHydraMeshInfo();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(10)]
	NodeMeshInfo FillNodeMeshInfo();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(11)]
	ulong NumNodesByType([In] NodeTypeEnum elemType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(12)]
	ulong NumNodes();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

	/// <summary>
	/// The ByRef variants filter by one 32-bit reference id; the ByRefColl variants take a whole
	/// IAnsUINTColl of such ids in one call.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(14)]
	void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(18)]
	void GetNodeInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

	/// <summary>
	/// Both bounds come back in a single call through out parameters.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(19)]
	void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

	/// <summary>
	/// The box goes by reference as input only, and the two flags marshal as VARIANT_BOOL, the
	/// default for bool on COM interfaces.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(20)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox, [In] bool incNodesOnTheBox);

	/// <summary>
	/// The edge-element members follow the node members above: count by type or in total, id list
	/// by type, a single record, collections by type, reference id or reference-id set, and min and
	/// max ids.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(30)]
	EdgeMeshInfo FillEdgeMeshInfo();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(31)]
	ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(32)]
	ulong NumEdgeElem();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(33)]
	void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(34)]
	EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(35)]
	void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(36)]
	void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(37)]
	void GetEdgeElemInfoCollByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

	/// <summary>
	/// Returns the id list directly rather than through an out parameter, taking a
	/// MeshAttributeInfo and a RelationalOprEnum.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(38)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetEdgeElemIdListByAttrRelation([In] MeshAttributeInfo attrInfo, [In] RelationalOprEnum oprId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(39)]
	void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(40)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetEdgeElemIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isByCentroid, [In] bool incNodesOnTheBox);

	/// <summary>
	/// Face-element info uses IFaceElemInfoColl and FaceElemTypeEnum, while the other element
	/// queries use the edge types.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	void GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(51)]
	double GetEdgeLength();

	/// <summary>
	/// The extent members return structs by value; the OBBoxData from GetOrientedBoundingBox is the
	/// type the box queries above take by reference.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(52)]
	AxisAlignedBoxData GetAxisAlignedBox();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	OBBoxData GetOrientedBoundingBox();
}
