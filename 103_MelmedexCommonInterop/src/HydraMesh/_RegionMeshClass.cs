/*
 * Lets managed code create and drive a COM region-mesh object. The class is an imported COM
 * coclass: every member is extern with InternalCall, so the runtime forwards each call to the COM
 * object and no managed logic runs. Members come in parallel sets keyed by node, volume, face,
 * edge, point and auxiliary element types, plus principal-region, persistence and diagnostic
 * calls. Most sets offer a whole-mesh query, a variant filtered by one uint reference id and a
 * variant filtered by an IAnsUINTColl of reference ids. No member uses PreserveSig, so a failing
 * HRESULT from the COM side is thrown as an exception rather than returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idldsgelib;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is generated, so COM sees this object only
	/// through IRegionMesh. The Guid is the CLSID that `new _RegionMeshClass()` activates through
	/// COM, which FCanCreate permits; if that class is not registered, activation throws a
	/// COMException instead of returning an object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("e9ce827f-c021-4e3e-ba3f-d15adf9c5ac2")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _RegionMeshClass : IRegionMesh
	{
		/// <summary>
		/// The DispId on the property and on each accessor must agree with the dispatch ids the COM
		/// server publishes, because late-bound IDispatch callers pick members by number; changing
		/// a value here sends those calls to a different member.
		/// </summary>
		[DispId(1)]
		public virtual extern uint Id
		{
			// InternalCall with extern means the body lives in the COM object; the runtime routes
			// this getter to the matching IRegionMesh slot.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		/// <summary>
		/// Marshaled as BSTR in both directions: the setter passes a BSTR built from the managed
		/// string for the call, and the getter turns the returned BSTR into a managed string and
		/// frees it, so callers never handle BSTR memory.
		/// </summary>
		[DispId(2)]
		public virtual extern string RegionName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(3)]
		public virtual extern RegionTypeEnum RegionType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// No MarshalAs is given, so the default interop marshaling for idlDSGeMatrix3d applies in
		/// both directions.
		/// </summary>
		[DispId(4)]
		public virtual extern idlDSGeMatrix3d Transform
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		/// <summary>
		/// Typed as object and marshaled as IUnknown, so the getter yields an untyped runtime
		/// callable wrapper that must be cast to a specific interface before use. The setter
		/// accepts any COM-visible object and hands over its IUnknown pointer.
		/// </summary>
		[DispId(5)]
		public virtual extern object PartManager
		{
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
		/// As a COM interop member, bool marshals by default as a VARIANT_BOOL, which is -1 for
		/// true and 0 for false, rather than a 4-byte Win32 BOOL.
		/// </summary>
		[DispId(6)]
		public virtual extern bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		[DispId(7)]
		public virtual extern MeshSourceTypeEnum MeshSource
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}

		/// <summary>
		/// The argument is marshaled as an IRegionMesh interface pointer. Passing another
		/// _RegionMeshClass hands over its underlying COM object, while a managed implementation of
		/// IRegionMesh is exposed through a COM callable wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void CopyMesh([In] [MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);

		/// <summary>
		/// Read-only: no setter is declared, so the display interface can be fetched but not
		/// replaced. Each returned interface arrives wrapped in a runtime callable wrapper that
		/// holds a COM reference until it is collected or released with Marshal.ReleaseComObject.
		/// </summary>
		[DispId(10)]
		public virtual extern IRegionMeshDisplay RegionMeshDisplay
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(11)]
		public virtual extern IRegionMeshProperty RegionMeshProperty
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(12)]
		public virtual extern IRegionMeshEdit RegionMeshEdit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(13)]
		public virtual extern IMeshNamedSelectionColl MeshNamedSelectionColl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Takes only an attribute id, with no node or element id; the per-entity GetNodeAttribute
		/// and GetXxxElemAttribute variants add a ulong id ahead of the same MeshAttributeIdEnum.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetAttribute([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// Reference ids are 32-bit uint here and throughout, while node and element ids elsewhere
		/// are 64-bit ulong, so the two kinds of id cannot be mixed without an explicit conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern bool DoesReferenceHaveMesh([In] uint iRefId);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsTopologyDefeatured([In] DSRefData refId);

		/// <summary>
		/// Both bounds come back through out parameters in one call, so the caller gets the pair
		/// together instead of making two round trips to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MinMaxElemId(out ulong iMinId, out ulong iMaxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern bool IsEmptyMesh();

		/// <summary>
		/// The result type is returned by value, with no MarshalAs, so default interop marshaling
		/// of HydraMeshInfo decides how it crosses the boundary.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern HydraMeshInfo FillHydraMeshInfo();

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ElementOrderEnum MeshElementOrder();

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeMeshInfo FillNodeMeshInfo();

		/// <summary>
		/// Filters by a single uint reference id; FillNodeMeshInfoByRefColl below takes an
		/// IAnsUINTColl, so several references are passed in one call instead of looping over this
		/// one.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeMeshInfo FillNodeMeshInfoByRef([In] uint iRefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern NodeMeshInfo FillNodeMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

		/// <summary>
		/// Returns the count as a 64-bit ulong, matching the ulong node ids used by GetNodeInfo and
		/// GetNodeAttribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern ulong NumNodes();

		/// <summary>
		/// Unlike NumNodesByType and NumNodes, this count comes back through an out parameter and
		/// the method returns void, so it cannot be used directly in an expression.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		public virtual extern void NumNodesByRef([In] uint iRefId, [In] NodeTypeEnum elemType, out ulong pNumNodes);

		/// <summary>
		/// The id list comes back through an out interface parameter, not a return value; the
		/// caller owns the resulting wrapper. The FindNearest list methods below return the same
		/// IAnsMINTColl type directly.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeIdList([In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		public virtual extern void GetNodeIdListByRef([In] uint iRefId, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void GetNodeIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] NodeTypeEnum nodeType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		/// <summary>
		/// The info kind comes first and the node id second, the reverse of GetNodeAttribute, which
		/// takes the id first; the two parameter types differ, so a swapped call fails to compile.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		public virtual extern void GetNodeInfoColl([In] NodeTypeEnum nodeType, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeInfoCollByRef([In] uint iRefId, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		[DispId(39)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodeInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] NodeInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out INodeInfoColl ppNodalInfoList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		public virtual extern _MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// The id list has the same IAnsMINTColl type that GetNodeIdList produces, so a list
		/// obtained there can be passed in here without conversion.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeNodeMeshQuery([In] NodeTypeEnum eNodeType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeInfo FindNearestNode([In] PointData pt, [In] NodeInfoEnum infoType);

		/// <summary>
		/// The requested count is a uint while the ids in the returned collection are 64-bit.
		/// </summary>
		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl FindNearestNodeList([In] PointData pt, [In] uint iNumNodes);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl FindNearestNodeByTol([In] PointData pt, [In] double searchRadius);

		/// <summary>
		/// isIntersect is a plain 4-byte int rather than a bool, so the value is passed through
		/// unchanged with no VARIANT_BOOL conversion, unlike the bool members of this class.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl FindNodesInsideBox([In] PointData minCoord, [In] PointData maxCoord, [In] int isIntersect);

		/// <summary>
		/// Adds a DSRefType argument to FindNearestNode's point and info kind, so the search is
		/// narrowed by a reference type.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeInfo FindNearestNodeByType([In] PointData pt, [In] NodeInfoEnum infoType, [In] DSRefType refType);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasVolumeElement();

		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasVolElemType([In] VolElemTypeEnum iElemType);

		/// <summary>
		/// Same pattern as the node set: a whole-mesh fill, then ByRef and ByRefColl variants that
		/// take a uint reference id or an IAnsUINTColl of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		public virtual extern VolumeMeshInfo FillVolMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern VolumeMeshInfo FillVolMeshInfoByRef([In] uint iRegionRefId);

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VolumeMeshInfo FillVolMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRegRefIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern ulong NumVolElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern void GetVolElemIdList([In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVolElemIdListByRef([In] uint iRefId, [In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void GetVolElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] VolElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		/// <summary>
		/// Volume info collections come back through an out parameter, as do the edge ones; the
		/// face versions below return their collection directly.
		/// </summary>
		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVolElemInfoColl([In] VolElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVolElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		public virtual extern void GetVolElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IVolElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(63)]
		public virtual extern _MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// Volume element ids are ulong like node ids, so both bounds fit the ids returned in the
		/// volume id lists.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern void MinMaxVolElemId(out ulong iMinId, out ulong iMaxId);

		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasSheetElement();

		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasFaceElemType([In] FaceElemTypeEnum iElemType);

		[DispId(71)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceMeshInfo FillFaceMeshInfo();

		[DispId(72)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceMeshInfo FillFaceMeshInfoByRef([In] uint iFaceRefId);

		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceMeshInfo FillFaceMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iFaceRefIdColl);

		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumFaceElem();

		[DispId(76)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFaceElemIdList([In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFaceElemIdListByRef([In] uint iRefId, [In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFaceElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] FaceElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(79)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		/// <summary>
		/// Returns the collection as the method result, marked as an interface pointer, where
		/// GetVolElemInfoColl and GetEdgeElemInfoColl use an out parameter; code shared across
		/// element kinds has to handle both call shapes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFaceElemInfoColl GetFaceElemInfoColl([In] FaceElemTypeEnum elemType, [In] ElementInfoEnum infoType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFaceElemInfoColl GetFaceElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType);

		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFaceElemInfoColl GetFaceElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		public virtual extern _MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(84)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MinMaxFaceElemId(out ulong iMinId, out ulong iMaxId);

		/// <summary>
		/// Takes a FaceElemTypeEnum and an IAnsMINTColl, the same types GetFaceElemIdList works
		/// with, so its output list can be passed straight in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern void InitializeFaceMeshQuery([In] FaceElemTypeEnum eFaceType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIdList);

		[DispId(86)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceElementInfo FindNearestFaceElem([In] PointData pt, [In] ElementInfoEnum infoType);

		[DispId(87)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl FindNearestFaceElemList([In] PointData pt, [In] uint iNumFaces);

		[DispId(88)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IAnsMINTColl FindNearestFaceElemByTol([In] PointData pt, [In] double searchRadius);

		/// <summary>
		/// Takes both a double tolerance and a uint entry count alongside the point and info kind,
		/// and returns a single FaceElementInfo rather than a list.
		/// </summary>
		[DispId(89)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceElementInfo FindNearestFaceElemStrict([In] PointData pt, [In] ElementInfoEnum infoType, [In] double tolerance, [In] uint iNumEntry);

		/// <summary>
		/// Takes a search radius like FindNearestFaceElemByTol but returns one FaceElementInfo
		/// instead of an IAnsMINTColl of ids.
		/// </summary>
		[DispId(90)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceElementInfo FindNearestFaceElemByTolSorted([In] PointData pt, [In] ElementInfoEnum infoType, [In] double searchRadius);

		[DispId(99)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasBeamElement();

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasEdgeElemType([In] EdgeElemTypeEnum iElemType);

		/// <summary>
		/// The edge set mirrors the volume set member for member, including out-parameter id lists
		/// and info collections.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		public virtual extern EdgeMeshInfo FillEdgeMeshInfoByRef([In] uint iEdgeRefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		public virtual extern EdgeMeshInfo FillEdgeMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iEdgeRefIdColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(104)]
		public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumEdgeElem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		public virtual extern void GetEdgeElemIdList([In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEdgeElemIdListByRef([In] uint iRefId, [In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		public virtual extern void GetEdgeElemIdListByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] EdgeElemTypeEnum elemType, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppElemIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(109)]
		public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		public virtual extern void GetEdgeElemInfoColl([In] EdgeElemTypeEnum elemType, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(111)]
		public virtual extern void GetEdgeElemInfoCollByRef([In] uint iRefId, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(112)]
		public virtual extern void GetEdgeElemInfoCollByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl iRefIdColl, [In] ElementInfoEnum infoType, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(113)]
		public virtual extern _MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MinMaxEdgeElemId(out ulong iMinId, out ulong iMaxId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(115)]
		public virtual extern void InitializeEdgeMeshQuery([In] EdgeElemTypeEnum eEdgeType, [In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pEdgeIdList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(116)]
		public virtual extern EdgeElementInfo FindNearestEdgeElem([In] PointData pt, [In] ElementInfoEnum infoType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(117)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl FindNearestEdgeElemList([In] PointData pt, [In] uint iNumEdges);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IAnsMINTColl FindNearestEdgeElemByTol([In] PointData pt, [In] double searchRadius);

		/// <summary>
		/// Takes a uint count like FindNearestEdgeElemList yet returns a single EdgeElementInfo
		/// rather than a collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(119)]
		public virtual extern EdgeElementInfo FindNearestEdgeElemListSorted([In] PointData pt, [In] ElementInfoEnum infoType, [In] uint iNumEdges);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(130)]
		public virtual extern bool HasPointElement();

		[DispId(131)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumPointElem();

		/// <summary>
		/// Takes no element type, unlike the volume, face and edge id-list getters, and returns the
		/// collection directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(132)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetPointElemIdList();

		/// <summary>
		/// Returns nothing directly; a node id and a DSRefData both come back through out
		/// parameters, so both must be declared by the caller.
		/// </summary>
		[DispId(133)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPointElemInfo([In] ulong iElemId, out ulong pNodeId, out DSRefData pTopologyId);

		[DispId(134)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetPointElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(140)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasAuxiliaryElement();

		[DispId(141)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumAuxiliaryElem();

		[DispId(142)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern AuxMeshInfo FillAuxMeshInfo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(143)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetAuxiliaryElemIdList();

		/// <summary>
		/// Takes only the element id, with no info-kind selector, unlike the volume, face and edge
		/// info getters.
		/// </summary>
		[DispId(144)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern AuxiliaryElementInfo GetAuxiliaryElemInfo([In] ulong iElemId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(145)]
		public virtual extern _MeshAttributeInfo GetAuxiliaryElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(146)]
		public virtual extern void MinMaxAuxiliaryElemId(out ulong iMinId, out ulong iMaxId);

		[DispId(150)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPrincipalRegionMeshColl GetPrincipalRegionMeshColl();

		/// <summary>
		/// The count is a uint, the same type GetPrincipalRegionMesh takes as its id.
		/// </summary>
		[DispId(151)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint NumPrincipalRegionMesh();

		/// <summary>
		/// The uint id matches the element type of the IAnsUINTColl returned by
		/// GetPrincipalRegionMeshIdList, so ids read from that list can be passed here directly.
		/// </summary>
		[DispId(152)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPrincipalRegionMesh GetPrincipalRegionMesh([In] uint id);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(153)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IAnsUINTColl GetPrincipalRegionMeshIdList();

		/// <summary>
		/// The file name is marshaled as a BSTR for the duration of the call; the file itself is
		/// opened and written by the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(160)]
		public virtual extern void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName);

		/// <summary>
		/// Unlike SaveToFile, loading also takes a MeshFileTypeEnum, so the caller states the file
		/// format explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(161)]
		public virtual extern void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eFileType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(162)]
		public virtual extern void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);

		/// <summary>
		/// The default of 0 for iFileVersion is a C# optional parameter, so it is filled in at each
		/// call site from the static type being called; callers through IRegionMesh get that
		/// interface's default, and late-bound callers must pass the value themselves.
		/// </summary>
		[DispId(163)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);

		/// <summary>
		/// Takes a BSTR file name plus a LogFileTypeEnum selecting the kind of log written.
		/// </summary>
		[DispId(170)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WriteLogFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

		/// <summary>
		/// The result is a bare uint code, and a failing HRESULT still surfaces as an exception
		/// rather than as this return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(171)]
		public virtual extern uint RunMeshDiagnostic();
	}
}
