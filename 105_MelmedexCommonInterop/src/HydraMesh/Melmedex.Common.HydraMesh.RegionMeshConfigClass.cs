/*
 * Wraps an unmanaged COM mesh configuration object as a managed class. Every member is an extern
 * InternalCall, so the runtime forwards each call to the object named by the class Guid and no
 * managed body runs. Callers reach counts and summaries of nodes and of volume, face, edge and
 * auxiliary elements, id lists filtered by attribute or box, per-id info and attributes, region
 * meshes, and stream or file persistence. The id lists returned by GetNodeIdListByOBBox and the
 * GetXIdListByAttr methods have the same IAnsMINTColl type that the FillXInfoColl methods take, so
 * one result can feed the next call. The class keeps no managed state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// Constructing this class with new creates the unmanaged object from this Guid.
	/// ClassInterfaceType.None means no class interface is generated, so calls go through
	/// IRegionMeshConfig.
	/// </summary>
	[Guid("55ead8da-7631-47c9-96ff-6b8b723fbdf7")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _RegionMeshConfigClass : IRegionMeshConfig
	{
		/// <summary>
		/// Each DispId ties a member to its dispatch id on the unmanaged side. Changing one would
		/// break late-bound callers that dispatch by that number.
		/// </summary>
		[DispId(1)]
		public virtual extern uint Id
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The In marker makes the value travel one way only, into the unmanaged object.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// piPartMgr is marshaled as a bare IUnknown pointer, so any COM object can be passed
		/// without a typed interface. Whether it is accepted is decided on the unmanaged side.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPartManager([In] uint iAsmId, [In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr);

		/// <summary>
		/// Returns a bare IUnknown, so the caller must cast the result to a concrete interface
		/// before use.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetPartManager();

		/// <summary>
		/// Both accessors marshal the provider as IUnknown, matching the part manager pair.
		/// </summary>
		[DispId(5)]
		public virtual extern object DisplayMeshProvider
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Read-only. The returned interface pointer is wrapped by the runtime, and further calls
		/// go to the unmanaged object.
		/// </summary>
		[DispId(6)]
		public virtual extern IRegionMeshConfigProperty RegionMeshConfigProperty
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Read-only, like RegionMeshConfigProperty, and returned the same way.
		/// </summary>
		[DispId(7)]
		public virtual extern IRegionMeshConfigEdit RegionMeshConfigEdit
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMeshNamedSelectionColl MergeNamedSelectionColl();

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern HydraMeshInfo FillHydraMeshInfo();

		/// <summary>
		/// Same return type as FillHydraMeshInfo, but the call also takes a reference collection.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern HydraMeshInfo FillHydraMeshInfoByRefColl([In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMeshColl GetRegionMeshColl();

		/// <summary>
		/// Region mesh ids are uint, while node and element ids below are ulong. Passing a value
		/// across the two families needs an explicit cast.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint NumRegionMesh();

		/// <summary>
		/// The id argument has the same uint type as the values in GetRegionMeshIdList, so ids from
		/// that list can be passed here.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh GetRegionMesh([In] uint id);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList();

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumElements();

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ElementOrderEnum MeshElementOrder();

		/// <summary>
		/// Unlike the other counts, this one comes back through an out parameter, so the caller
		/// supplies a variable instead of reading a return value.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NumNodes(out ulong pNumNodes);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumNodesByType([In] NodeTypeEnum elemType);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeMeshInfo FillNodeMeshInfo();

		/// <summary>
		/// The box struct is passed by ref, so the caller must pass a variable rather than a
		/// temporary value. The bool is forwarded unchanged to the unmanaged side.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox);

		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId);

		/// <summary>
		/// Takes the same NodeInfoEnum as GetNodeInfo but applies it to a whole id list, for
		/// example one returned by GetNodeIdListByAttr.
		/// </summary>
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern INodeInfoColl FillNodeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In] NodeInfoEnum infoType);

		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetNodeIdListByAttr([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// The volume, face and edge blocks repeat one shape: a total count, a count by type enum,
		/// a summary fill, per-id info, info for an id list, a per-id attribute, and ids by
		/// attribute.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumVolElem();

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumVolElemByType([In] VolElemTypeEnum elemType);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VolumeMeshInfo FillVolMeshInfo();

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		/// <summary>
		/// pElemIdList has the same collection type as GetVolIdListByAttr returns, so its output
		/// can be fed straight in.
		/// </summary>
		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IVolElemInfoColl FillVolInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetVolIdListByAttr([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// Face elements follow the volume pattern, with FaceElemTypeEnum for the typed count.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumFaceElem();

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumFaceElemByType([In] FaceElemTypeEnum elemType);

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceMeshInfo FillFaceMeshInfo();

		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFaceElemInfoColl FillFaceInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetFaceIdListByAttr([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// Edge elements follow the same pattern, with EdgeElemTypeEnum.
		/// </summary>
		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumEdgeElem();

		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType);

		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EdgeMeshInfo FillEdgeMeshInfo();

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId);

		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IEdgeElemInfoColl FillEdgeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(66)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetEdgeIdListByAttr([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// The auxiliary block is smaller: it has no count by type and no list fill, and
		/// GetAuxElemInfo takes only an id, without an info enum.
		/// </summary>
		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumAuxiliaryElem();

		[DispId(71)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong NumPointElem();

		[DispId(72)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId);

		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _MeshAttributeInfo GetAuxElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId);

		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsMINTColl GetAuxIdListByAttr([In] MeshAttributeIdEnum attrId);

		/// <summary>
		/// Both bounds come back through out parameters in one call. Nodes and elements each have
		/// their own pair.
		/// </summary>
		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MinMaxNodeId(out ulong iMinId, out ulong iMaxId);

		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MinMaxElemId(out ulong iMinId, out ulong iMaxId);

		/// <summary>
		/// Unlike the per-id attribute getters, which return _MeshAttributeInfo, this one returns
		/// its result through an out parameter.
		/// </summary>
		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetAttribute([In] MeshAttributeIdEnum attrId, out _MeshAttributeInfo ppiAttributeInfo);

		/// <summary>
		/// The reference is passed by value and marked In, so the call cannot change the caller's
		/// copy.
		/// </summary>
		[DispId(90)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsTopologyDefeatured([In] idlDSLibrary.DSRefData refId);

		[DispId(91)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasSharedNodes();

		/// <summary>
		/// SaveToStream and LoadFromStream act on the same stream interface type.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveToStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

		/// <summary>
		/// iFileVersion is optional. Callers that omit it pass 0.
		/// </summary>
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadFromStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u);

		/// <summary>
		/// File names are marshaled as BSTR strings. eMeshFileType is forwarded as given.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType);

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void WriteLogFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType);

		/// <summary>
		/// regMeshIds selects which region meshes are written. Its uint values match those from
		/// GetRegionMeshIdList.
		/// </summary>
		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveRegionMeshCollToStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

		/// <summary>
		/// Unlike LoadRegionMeshCollFromFile, the stream variant takes no id list.
		/// </summary>
		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadRegionMeshCollFromStream([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveRegionMeshCollToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadRegionMeshCollFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName, [In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl regMeshIds);

		/// <summary>
		/// Read-only display interface, obtained the same way as the property and edit interfaces.
		/// </summary>
		[DispId(120)]
		public virtual extern IRegionMeshConfigDisplay RegionMeshConfigDisplay
		{
			[DispId(120)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Both ref parameters lack In, so they are marshaled in and out. C# requires them to be
		/// assigned before the call, and the results come back through them.
		/// </summary>
		[DispId(121)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSharedRegionsToNode(ulong iNodeId, ref uint pMasterRegId, [MarshalAs(UnmanagedType.Interface)] ref AnsCoreObjects.IAnsUINTColl pSlaveRegIdList);
	}
}
