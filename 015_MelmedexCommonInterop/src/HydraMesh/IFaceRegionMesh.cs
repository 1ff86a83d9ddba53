/*
 * Declares the dual COM interface of one face region, identified by a uint id and tied to an
 * IRegionMesh through Initialize. It reports summary structs, node and face-element counts, id
 * lists and info collections, filters by attribute relation or oriented box, and gives basic
 * geometry. Element and node ids are 64-bit, and region references are uint, passed singly or as
 * an IAnsUINTColl.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("DE51F091-6D0E-45F6-96FF-6FD0B6D78880")]
public interface IFaceRegionMesh
{
   #region Methods

	/// <summary>
	/// The order of these declarations, not their DispIds, sets each member's vtable slot, so
	/// moving a member misroutes early-bound calls.
	/// </summary>
	[DispId(1)]
	void Initialize(
		/* [In] */ uint id,
		/* [In] */ [MarshalAs(UnmanagedType.Interface)] 
		IRegionMesh pRegionMesh);

   [DispId(3)]
   uint Id { get; set; }

   [DispId(4)]
   RegionTypeEnum RegionType { get; set; }

   [DispId(5)]
	IRegionMesh RegionMesh
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	
	} // end of RegionMesh

	/// <summary>
	/// For the setter the marshaler allocates a BSTR and frees it after the call, and for the
	/// getter it turns the returned BSTR into a string and frees the native copy.
	/// </summary>
	[DispId(6)]
	string RegionName
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		get;

		[param: In, MarshalAs(UnmanagedType.BStr)]
		set;
	
	} // end of RegionName

	[DispId(7)]
	MeshAttributeInfo GetAttribute(
			/* [In] */ MeshAttributeIdEnum attrId);


	#region Meshing_Info

	[DispId(8)]
	HydraMeshInfo FillHydraMeshInfo();

	#region NODE_ELEMENTS_INFO

	[DispId(10)]
	NodeMeshInfo FillNodeMeshInfo();

	[DispId(11)]
	ulong NumNodesByType(
		/* [In] */ NodeTypeEnum elemType);

	[DispId(12)]
	ulong NumNodes();

	/// <summary>
	/// nodeType selects which nodes to list, and GetNodeIdListByRef narrows the same query to one
	/// uint reference id.
	/// </summary>
	[DispId(13)]
	void GetNodeIdList(
		/* [In]  */ NodeTypeEnum nodeType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IAnsMINTColl ppNodeIdList);

	[DispId(14)]
	void GetNodeIdListByRef(
		/* [In]  */ uint iRefId, 
		/* [In]  */ NodeTypeEnum nodeType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IAnsMINTColl ppNodeIdList);

	[DispId(15)]
	NodeInfo GetNodeInfo(
		/* [In] */ NodeInfoEnum infoType,
		/* [In] */ ulong iNodeId);

	[DispId(16)]
	void GetNodeInfoColl(
		/* [In]  */ NodeTypeEnum nodeType,
      /* [In]  */ NodeInfoEnum infoType,
      /* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out INodeInfoColl ppNodalInfoList);

   [DispId(17)]
	void GetNodeInfoCollByRef(
		/* [In]  */ uint iRefId,
		/* [In]  */ NodeInfoEnum infoType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out INodeInfoColl ppNodalInfoList);

	/// <summary>
	/// Takes several reference ids at once as a uint collection, which matches the uint type of the
	/// single-id overload above.
	/// </summary>
	[DispId(18)]
	void GetNodeInfoCollByRefColl(
		/* [In]  */ [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl,
		/* [In]  */ NodeInfoEnum infoType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out INodeInfoColl ppNodalInfoList);

	/// <summary>
	/// Both bounds return through plain out pointers, because with a void return there is no retval
	/// rewriting.
	/// </summary>
	[DispId(19)]
	void MinMaxNodeId(
		/* [Out] */ out ulong iMinId,
		/* [Out] */ out ulong iMaxId);

	/// <summary>
	/// ref hands the native side the address of the caller's box struct rather than a copy, and the
	/// two flags choose nodes inside the box and nodes on its boundary.
	/// </summary>
	[DispId(20)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetNodeIdListByOBBox(
			/* [In] */ ref OBBoxData pBoxData,
			/* [In] */ bool isNodesInsideBox,
			/* [In] */ bool incNodesOnTheBox);

	#endregion NODE_ELEMENT_INFO

	#region FACE_ELEMENT_INFO

	[DispId(30)]
	FaceMeshInfo FillFaceMeshInfo();

	[DispId(31)]
	ulong NumFaceElemByType(
		/* [In] */ FaceElemTypeEnum elemType);

	[DispId(32)]
	ulong NumFaceElem();

	[DispId(33)]
	void GetFaceElemIdList(
		/* [In]  */ FaceElemTypeEnum elemType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IAnsMINTColl ppElemIdList);

	/// <summary>
	/// Returns one element's info selected by infoType, and GetFaceElemInfoColl returns the same
	/// FaceElementInfo records for every element of a type as an IFaceElemInfoColl.
	/// </summary>
	[DispId(34)]
	FaceElementInfo GetFaceElemInfo(
		/* [In] */ ElementInfoEnum infoType, 
		/* [In] */ ulong iElemId);

	[DispId(35)]
	void GetFaceElemInfoColl(
		/* [In]  */ FaceElemTypeEnum elemType,
		/* [In]  */ ElementInfoEnum infoType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IFaceElemInfoColl ppElemInfoColl);

	[DispId(36)]
	void GetFaceElemInfoCollByRef(
		/* [In]  */ uint iRefId,
		/* [In]  */ ElementInfoEnum infoType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IFaceElemInfoColl ppElemInfoColl);

	[DispId(37)]
	void GetFaceElemInfoCollByRefColl(
		/* [In]  */ [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl,
		/* [In]  */ ElementInfoEnum infoType,
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IFaceElemInfoColl ppElemInfoColl);

	/// <summary>
	/// Unlike the box queries, attrInfo is passed by value, so the native side gets a copy of the
	/// struct.
	/// </summary>
	[DispId(38)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetFaceElemIdListByAttrRelation(
		/* [In] */ MeshAttributeInfo attrInfo,
		/* [In] */ RelationalOprEnum oprId);

	[DispId(39)]
	void MinMaxFaceElemId(
		/* [Out] */ out ulong iMinId,
		/* [Out] */ out ulong iMaxId);

	[DispId(40)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IAnsMINTColl GetFaceElemIdListByOBBox(
			/* [In] */ ref OBBoxData pBoxData,
			/* [In] */ bool isByCentroid,
			/* [In] */ bool incNodesOnTheBox);

	#endregion FACE_ELEMENT_INFO

	#region GEOMETRY_INFO

	[DispId(50)]
	PointData GetCentroid(
		/* [In] */ NodeTypeEnum nodeType);

	[DispId(51)]
	double GetFaceArea();

	[DispId(52)]
	AxisAlignedBoxData GetAxisAlignedBox();
		
	[DispId(53)]
	OBBoxData GetOrientedBoundingBox();

	#endregion GEOMETRY_INFO

	#endregion Meshing_Info

	#endregion Methods

} // end interface IFaceRegionMesh
