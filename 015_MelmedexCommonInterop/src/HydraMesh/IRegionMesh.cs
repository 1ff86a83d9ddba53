/*
 * Declares a managed COM interface for a region mesh object, with no managed implementation: the
 * runtime wraps the COM object and forwards each call to it, using the vtable slot or the DispId.
 * The members fall into groups: settable identity properties, read-only accessors for
 * sub-interfaces, node queries, volume, face, edge, point and auxiliary element queries,
 * collections of sub-region meshes, and file and stream persistence. Id lists come back as
 * IAnsMINTColl objects, and several methods accept such a list again, so one query's output can
 * feed the next. Each Initialize/Clear pair takes a type and an id list and returns nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// ComImport with this Guid ties the interface to one COM IID. Casting a wrapped object to
	/// IRegionMesh runs QueryInterface with this value, and it throws InvalidCastException if the
	/// object does not answer to it, so the Guid must match the server's registration exactly.
	/// </summary>
	[ComImport()]
	[Guid("4a73194f-2af6-4ece-823e-35d4a0be3a19")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMesh
	{
		/// <summary>
		/// The get and set accessors share DispId 1, as a COM property get/put pair does. Every
		/// property here repeats the member's DispId on each accessor, and the numbers must agree
		/// for late binding to pick the right property.
		/// </summary>
		[DispId(1)]
		uint Id
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// In on the setter's value parameter marks it input-only, so nothing the COM side does
			// to it is marshaled back.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(2)]
		string RegionName
		{
			// The getter's BSTR is copied into a managed string and the setter's string is
			// marshaled into a BSTR for the call, so the COM side never holds a reference to the
			// managed string.
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(3)]
		RegionTypeEnum RegionType
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(4)]
		Common.Interop.idldsgelib.idlDSGeMatrix3d Transform
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// PartManager travels as a raw IUnknown pointer. The getter yields a runtime-callable
		/// wrapper typed as object, which callers must cast to a specific COM interface, and that
		/// cast performs its own QueryInterface.
		/// </summary>
		[DispId(5)]
		object PartManager
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			// Assigning a managed object here hands the COM side an IUnknown from a COM-callable
			// wrapper, and passing null sends a null pointer.
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}
		[DispId(6)]
		bool Suppressed
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		[DispId(7)]
		MeshSourceTypeEnum MeshSource
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In()]
			set;
		}
		/// <summary>
		/// CopyMesh takes another IRegionMesh as an interface pointer. A managed implementation of
		/// this interface would be reached through a COM-callable wrapper, and a wrapped COM object
		/// passes its underlying pointer.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyMesh([In(), MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
		/// <summary>
		/// DispId 9 is skipped. Gaps are allowed because late binding looks up each number
		/// directly. The next four properties have only a getter, so callers can read these
		/// sub-interfaces but cannot replace them.
		/// </summary>
		[DispId(10)]
		IRegionMeshDisplay RegionMeshDisplay
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(11)]
		IRegionMeshProperty RegionMeshProperty
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(12)]
		IRegionMeshEdit RegionMeshEdit
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(13)]
		IMeshNamedSelectionColl MeshNamedSelectionColl
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		/// <summary>
		/// No PreserveSig appears anywhere in this interface, so each failing HRESULT from the COM
		/// side surfaces as a managed exception, and a declared return value is the method's retval
		/// parameter.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetAttribute([In()] MeshAttributeIdEnum attrId);
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool DoesReferenceHaveMesh([In()] uint iRefId);
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsTopologyDefeatured([In()] Common.Interop.idlDSLibrary.DSRefData refId);
		/// <summary>
		/// Both bounds come back through out parameters because the COM method has no retval. If
		/// the call throws, the caller never gets to use either value.
		/// </summary>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxElemId(out ulong iMinId, out ulong iMaxId);
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsEmptyMesh();
		/// <summary>
		/// FillHydraMeshInfo takes no arguments and returns its whole result as one value of type
		/// HydraMeshInfo.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		HydraMeshInfo FillHydraMeshInfo();
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ElementOrderEnum MeshElementOrder();
		/// <summary>
		/// DispIds jump from 22 to 27 here. The node block repeats a pattern that the volume, face
		/// and edge blocks also use: one method for the whole mesh, one taking a single uint
		/// reference id, and one taking an IAnsUINTColl of reference ids.
		/// </summary>
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeMeshInfo FillNodeMeshInfo();
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeMeshInfo FillNodeMeshInfoByRef([In()] uint iRefId);
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeMeshInfo FillNodeMeshInfoByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl);
		/// <summary>
		/// Node counts use ulong, so a count above uint.MaxValue still fits without overflow.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumNodesByType([In()] NodeTypeEnum elemType);
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumNodes();
		/// <summary>
		/// Unlike NumNodesByType and NumNodes, the per-reference count arrives in an out parameter
		/// instead of a return value, so callers need a local ulong to receive it.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NumNodesByRef([In()] uint iRefId, [In()] NodeTypeEnum elemType, out ulong pNumNodes);
		/// <summary>
		/// The id list is delivered through an out interface parameter, while GetNodeIdListByAttr
		/// below returns the same IAnsMINTColl type directly. Both yield a runtime-callable wrapper
		/// owned by the caller.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeIdList([In()] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeIdListByRef([In()] uint iRefId, [In()] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeIdListByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);
		/// <summary>
		/// GetNodeInfo takes one node id as ulong along with an info selector, and returns a single
		/// NodeInfo.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeInfo GetNodeInfo([In()] NodeInfoEnum infoType, [In()] ulong iNodeId);
		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeInfoColl([In()] NodeTypeEnum nodeType, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeInfoCollByRef([In()] uint iRefId, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNodeInfoCollByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetNodeAttribute([In()] ulong iNodeId, [In()] MeshAttributeIdEnum attrId);
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetNodeIdListByAttr([In()] MeshAttributeIdEnum attrId);
		/// <summary>
		/// The OBBoxData value is passed by reference, so the COM side receives a pointer to the
		/// caller's struct. The two bool flags travel with no MarshalAs, so the runtime's default
		/// Boolean marshaling for COM applies.
		/// </summary>
		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetNodeIdListByOBBox([In()] ref OBBoxData pBoxData, [In()] bool isNodesInsideBox, [In()] bool incNodesOnTheBox);
		/// <summary>
		/// The filter variant takes an existing IAnsMINTColl plus the same box and flags. A list
		/// from GetNodeIdList or GetNodeIdListByAttr can therefore be narrowed further without
		/// another whole-mesh query.
		/// </summary>
		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FilterNodeIdListByOBBox([In()] ref OBBoxData pBoxData, [In(), MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In()] bool isNodesInsideBox, [In()] bool incNodesOnTheBox);
		/// <summary>
		/// FillNodeInfoColl takes an id list in and returns an INodeInfoColl, so it pairs with any
		/// of the methods above that produce IAnsMINTColl.
		/// </summary>
		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INodeInfoColl FillNodeInfoColl([In(), MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In()] NodeInfoEnum infoType);
		/// <summary>
		/// This box query takes two PointData values by value, not by reference, and one bool flag,
		/// where the OBBoxData queries above take two.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetNodeIdListByAxisBox([In()] PointData minCoord, [In()] PointData maxCoord, [In()] bool isNodesInsideBox);
		/// <summary>
		/// Setup, search and teardown are separate calls. The Find methods that follow take only a
		/// point and their own arguments, so nothing in these signatures passes the list given here
		/// on to them.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeNodeMeshQuery([In()] NodeTypeEnum eNodeType, [In(), MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearNodeMeshQuery();
		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeInfo FindNearestNode([In()] PointData pt, [In()] NodeInfoEnum infoType);
		/// <summary>
		/// The requested count is a uint, and the result is an id list, not an info record.
		/// </summary>
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestNodeList([In()] PointData pt, [In()] uint iNumNodes);
		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestNodeByTol([In()] PointData pt, [In()] double searchRadius);
		/// <summary>
		/// isIntersect is declared as int, not bool, so any 32-bit value passes through unchanged,
		/// unlike the bool flags on the other box queries.
		/// </summary>
		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNodesInsideBox([In()] PointData minCoord, [In()] PointData maxCoord, [In()] int isIntersect);
		/// <summary>
		/// Besides the point and the info selector, this variant takes a DSRefType, which the other
		/// FindNearestNode overloads lack.
		/// </summary>
		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeInfo FindNearestNodeByType([In()] PointData pt, [In()] NodeInfoEnum infoType, [In()] Common.Interop.idlDSLibrary.DSRefType refType);
		/// <summary>
		/// The volume-element block starts here and mirrors the node block, using VolElemTypeEnum
		/// for the type filter and ElementInfoEnum for the info selector.
		/// </summary>
		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasVolumeElement();
		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasVolElemType([In()] VolElemTypeEnum iElemType);
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VolumeMeshInfo FillVolMeshInfo();
		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VolumeMeshInfo FillVolMeshInfoByRef([In()] uint iRegionRefId);
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VolumeMeshInfo FillVolMeshInfoByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRegRefIdColl);
		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumVolElemByType([In()] VolElemTypeEnum elemType);
		[DispId(66)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumVolElem();
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemIdList([In()] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemIdListByRef([In()] uint iRefId, [In()] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemIdListByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		/// <summary>
		/// Single-element lookups take the info selector first and the id second, the reverse of
		/// GetNodeAttribute's order, so positional callers must keep the argument order straight.
		/// </summary>
		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		VolElementInfo GetVolElemInfo([In()] ElementInfoEnum infoType, [In()] ulong iElemId);
		[DispId(71)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemInfoColl([In()] VolElemTypeEnum elemType, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
		[DispId(72)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemInfoCollByRef([In()] uint iRefId, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolElemInfoCollByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetVolElemAttribute([In()] ulong iElemId, [In()] MeshAttributeIdEnum attrId);
		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetVolIdListByAttr([In()] MeshAttributeIdEnum attrId);
		/// <summary>
		/// A MeshAttributeInfo value acts as the comparison operand and RelationalOprEnum picks the
		/// operator. The same two-argument form recurs for the face, edge and auxiliary blocks.
		/// </summary>
		[DispId(76)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetVolElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);
		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);
		/// <summary>
		/// Element box queries take an isByCentroid flag where the node form takes
		/// isNodesInsideBox. The OBBoxData is again passed by reference.
		/// </summary>
		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetVolElemIdListByOBBox([In()] ref OBBoxData pBoxData, [In()] bool isByCentroid, [In()] bool incNodesOnTheBox);
		/// <summary>
		/// The face-element block starts here, with FaceElemTypeEnum as the type filter.
		/// </summary>
		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasSheetElement();
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasFaceElemType([In()] FaceElemTypeEnum iElemType);
		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceMeshInfo FillFaceMeshInfo();
		[DispId(83)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceMeshInfo FillFaceMeshInfoByRef([In()] uint iFaceRefId);
		[DispId(84)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceMeshInfo FillFaceMeshInfoByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iFaceRefIdColl);
		[DispId(85)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumFaceElemByType([In()] FaceElemTypeEnum elemType);
		[DispId(86)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumFaceElem();
		[DispId(87)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceElemIdList([In()] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(88)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceElemIdListByRef([In()] uint iRefId, [In()] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(89)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceElemIdListByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(90)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo GetFaceElemInfo([In()] ElementInfoEnum infoType, [In()] ulong iElemId);
		/// <summary>
		/// Unlike the volume and edge versions, the three face info-collection methods return
		/// IFaceElemInfoColl directly instead of through an out parameter.
		/// </summary>
		[DispId(91)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetFaceElemInfoColl([In()] FaceElemTypeEnum elemType, [In()] ElementInfoEnum infoType);
		[DispId(92)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetFaceElemInfoCollByRef([In()] uint iRefId, [In()] ElementInfoEnum infoType);
		[DispId(93)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetFaceElemInfoCollByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] ElementInfoEnum infoType);
		[DispId(94)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetFaceElemAttribute([In()] ulong iElemId, [In()] MeshAttributeIdEnum attrId);
		[DispId(95)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetFaceIdListByAttr([In()] MeshAttributeIdEnum attrId);
		[DispId(96)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetFaceElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);
		[DispId(97)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);
		/// <summary>
		/// One face element id goes in. A ulong element id and a uint index come back through two
		/// out parameters.
		/// </summary>
		[DispId(98)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExtFaceElemToAttVolElemInfo([In()] ulong iFaceElemId, out ulong pVolElemId, out uint pVolFaceIndex);
		[DispId(99)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetFaceElemIdListByOBBox([In()] ref OBBoxData pBoxData, [In()] bool isByCentroid, [In()] bool incNodesOnTheBox);
		/// <summary>
		/// The face query setup takes a FaceElemTypeEnum and an IAnsMINTColl, like the node
		/// version.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeFaceMeshQuery([In()] FaceElemTypeEnum eFaceType, [In(), MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearFaceMeshQuery();
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo FindNearestFaceElem([In()] PointData pt, [In()] ElementInfoEnum infoType);
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestFaceElemList([In()] PointData pt, [In()] uint iNumFaces);
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestFaceElemByTol([In()] PointData pt, [In()] double searchRadius);
		/// <summary>
		/// The strict search takes a tolerance and a uint entry count besides the point and info
		/// selector, and returns a single FaceElementInfo.
		/// </summary>
		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo FindNearestFaceElemStrict([In()] PointData pt, [In()] ElementInfoEnum infoType, [In()] double tolerance, [In()] uint iNumEntry);
		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo FindNearestFaceElemByTolSorted([In()] PointData pt, [In()] ElementInfoEnum infoType, [In()] double searchRadius);
		/// <summary>
		/// The edge-element block starts here, with EdgeElemTypeEnum as the type filter. Its
		/// info-collection methods use out parameters, as the volume ones do.
		/// </summary>
		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasBeamElement();
		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasEdgeElemType([In()] EdgeElemTypeEnum iElemType);
		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeMeshInfo FillEdgeMeshInfo();
		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeMeshInfo FillEdgeMeshInfoByRef([In()] uint iEdgeRefId);
		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeMeshInfo FillEdgeMeshInfoByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefIdColl);
		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumEdgeElemByType([In()] EdgeElemTypeEnum elemType);
		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumEdgeElem();
		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemIdList([In()] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemIdListByRef([In()] uint iRefId, [In()] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(119)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemIdListByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);
		[DispId(120)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeElementInfo GetEdgeElemInfo([In()] ElementInfoEnum infoType, [In()] ulong iElemId);
		[DispId(121)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemInfoColl([In()] EdgeElemTypeEnum elemType, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
		[DispId(122)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemInfoCollByRef([In()] uint iRefId, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
		[DispId(123)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeElemInfoCollByRefColl([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsUINTColl iRefIdColl, [In()] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);
		[DispId(124)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetEdgeElemAttribute([In()] ulong iElemId, [In()] MeshAttributeIdEnum attrId);
		[DispId(125)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetEdgeIdListByAttr([In()] MeshAttributeIdEnum attrId);
		[DispId(126)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetEdgeElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);
		[DispId(127)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);
		[DispId(128)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetEdgeElemIdListByOBBox([In()] ref OBBoxData pBoxData, [In()] bool isByCentroid, [In()] bool incNodesOnTheBox);
		[DispId(130)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeEdgeMeshQuery([In()] EdgeElemTypeEnum eEdgeType, [In(), MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);
		[DispId(131)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearEdgeMeshQuery();
		[DispId(132)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeElementInfo FindNearestEdgeElem([In()] PointData pt, [In()] ElementInfoEnum infoType);
		[DispId(133)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestEdgeElemList([In()] PointData pt, [In()] uint iNumEdges);
		[DispId(134)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl FindNearestEdgeElemByTol([In()] PointData pt, [In()] double searchRadius);
		/// <summary>
		/// Despite taking a uint count, this method returns a single EdgeElementInfo, not a
		/// collection.
		/// </summary>
		[DispId(135)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EdgeElementInfo FindNearestEdgeElemListSorted([In()] PointData pt, [In()] ElementInfoEnum infoType, [In()] uint iNumEdges);
		/// <summary>
		/// Point elements have no type enum, so the count and list methods take no filter
		/// arguments.
		/// </summary>
		[DispId(140)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasPointElement();
		[DispId(141)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumPointElem();
		[DispId(142)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetPointElemIdList();
		/// <summary>
		/// GetPointElemInfo returns nothing directly: a node id and a DSRefData come back through
		/// out parameters.
		/// </summary>
		[DispId(143)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPointElemInfo([In()] ulong iElemId, out ulong pNodeId, out Common.Interop.idlDSLibrary.DSRefData pTopologyId);
		[DispId(144)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetPointElemAttribute([In()] ulong iElemId, [In()] MeshAttributeIdEnum attrId);
		/// <summary>
		/// The point box query has one flag, incNodesOnTheBox, with no isByCentroid option.
		/// </summary>
		[DispId(145)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetPointElemIdListByOBBox([In()] ref OBBoxData pBoxData, [In()] bool incNodesOnTheBox);
		/// <summary>
		/// The auxiliary block takes no type filter either. GetAuxiliaryElemInfo takes only an
		/// element id, with no info selector.
		/// </summary>
		[DispId(150)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool HasAuxiliaryElement();
		[DispId(151)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ulong NumAuxiliaryElem();
		[DispId(152)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		AuxMeshInfo FillAuxMeshInfo();
		[DispId(153)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetAuxiliaryElemIdList();
		[DispId(154)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		AuxiliaryElementInfo GetAuxiliaryElemInfo([In()] ulong iElemId);
		[DispId(155)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MeshAttributeInfo GetAuxiliaryElemAttribute([In()] ulong iElemId, [In()] MeshAttributeIdEnum attrId);
		[DispId(156)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetAuxiliaryIdListByAttr([In()] MeshAttributeIdEnum attrId);
		[DispId(157)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetAuxElemIdListByAttrRelation([In()] MeshAttributeInfo attrInfo, [In()] RelationalOprEnum oprId);
		[DispId(158)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MinMaxAuxiliaryElemId(out ulong iMinId, out ulong iMaxId);
		/// <summary>
		/// Each sub-region kind (principal, face, edge) offers a collection, a uint count, a getter
		/// by uint id and a uint id list. Ids from the list have the uint type that the getter
		/// expects.
		/// </summary>
		[DispId(160)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrincipalRegionMeshColl GetPrincipalRegionMeshColl();
		[DispId(161)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumPrincipalRegionMesh();
		[DispId(162)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrincipalRegionMesh GetPrincipalRegionMesh([In()] uint id);
		[DispId(163)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Common.Interop.AnsCoreObjects.IAnsUINTColl GetPrincipalRegionMeshIdList();
		/// <summary>
		/// The collection is passed by ref, so the caller must supply a variable, which may hold
		/// null. Its current value is marshaled in and whatever the COM side leaves there is
		/// marshaled back, so a caller-provided collection can be replaced.
		/// </summary>
		[DispId(164)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FindPrincipalRegionMeshByNodeId([In()] ulong iNodeId, [MarshalAs(UnmanagedType.Interface)] ref IPrincipalRegionMeshColl ppRegionMeshColl);
		[DispId(165)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FindPrincipalRegionMeshByElemId([In()] ulong iElemId, [MarshalAs(UnmanagedType.Interface)] ref IPrincipalRegionMeshColl ppRegionMeshCollh);
		/// <summary>
		/// The face-region group has no FindBy methods; only the principal group takes node or
		/// element ids.
		/// </summary>
		[DispId(170)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceRegionMeshColl GetFaceRegionMeshColl();
		[DispId(171)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumFaceRegionMesh();
		[DispId(172)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceRegionMesh GetFaceRegionMesh([In()] uint id);
		[DispId(173)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Common.Interop.AnsCoreObjects.IAnsUINTColl GetFaceRegionMeshIdList();
		[DispId(180)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEdgeRegionMeshColl GetEdgeRegionMeshColl();
		[DispId(181)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumEdgeRegionMesh();
		[DispId(182)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEdgeRegionMesh GetEdgeRegionMesh([In()] uint id);
		[DispId(183)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Common.Interop.AnsCoreObjects.IAnsUINTColl GetEdgeRegionMeshIdList();
		/// <summary>
		/// The file name travels as a BSTR. File access happens on the COM side, so the path is
		/// resolved there.
		/// </summary>
		[DispId(190)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In(), MarshalAs(UnmanagedType.BStr)] string iFileName);
		/// <summary>
		/// Loading takes a MeshFileTypeEnum as well as the path, while SaveToFile takes no type
		/// argument.
		/// </summary>
		[DispId(191)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadFromFile([In(), MarshalAs(UnmanagedType.BStr)] string iFileName, [In()] MeshFileTypeEnum eFileType);
		[DispId(192)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToStream([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
		/// <summary>
		/// The default of 0 for iFileVersion is compiled into each C# call site that omits the
		/// argument. Late-bound IDispatch callers do not get it from this declaration.
		/// </summary>
		[DispId(193)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadFromStream([In(), MarshalAs(UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In()] uint iFileVersion = 0);
		/// <summary>
		/// WriteLogFile takes a BSTR path and a LogFileTypeEnum selecting the log kind.
		/// </summary>
		[DispId(200)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteLogFile([In(), MarshalAs(UnmanagedType.BStr)] string iFileName, [In()] LogFileTypeEnum eLogType);
		/// <summary>
		/// The diagnostic result is a plain uint. No meaning for its values is defined in this
		/// interface.
		/// </summary>
		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint RunMeshDiagnostic();
	}
}
