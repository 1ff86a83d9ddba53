/*
 * Declares COM interop contracts for three dual interfaces that let .NET code reach native region
 * mesh configuration objects: a keyed collection of configurations, a display interface that
 * selects nodes, edges, faces, volumes and region meshes, and an edit interface that clears,
 * imports, exports, links, shares nodes and restructures meshes. None of them holds managed state,
 * and each call goes through the runtime callable wrapper to the native object. The display and
 * edit interfaces each expose a RegionMeshConfig property that gets or sets an IRegionMeshConfig.
 * PreserveSig is not set, so a failing HRESULT from the native side is raised as a managed
 * exception, and results come back through out parameters or the marshaled return value.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
	using global::System;
	using global::System.CodeDom.Compiler;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.InteropServices;
	using global::Melmedex.Common.Interop.AnsCoreObjects;

	/// <summary>
	/// With ComImport and a dual interface type, early-bound calls use vtable slots in the order
	/// the members are declared here, so reordering or inserting members sends calls to the wrong
	/// native method; the DispId values serve late-bound IDispatch callers.
	/// </summary>
	[ComImport]
	[Guid("173e10be-5678-4307-9a4f-c6b4cce16c97")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMeshConfigColl : IBaseMeshColl
	{
		/// <summary>
		/// Count and the other status queries return void and deliver their value through an out
		/// parameter, so the native method's own return value is only the HRESULT.
		/// </summary>
		[DispId(1)]
		void Count([Out] out uint iNumItems);
		[DispId(2)]
		void Remove([In] uint id);
		[DispId(3)]
		void Clear();
		/// <summary>
		/// No cursor argument is passed to the iteration calls, so the position lives in the native
		/// collection, and every caller holding the same object shares it.
		/// </summary>
		[DispId(4)]
		void IterReset();
		[DispId(5)]
		void IterNext();
		/// <summary>
		/// isValid here and isExist below are plain 32-bit ints rather than marshaled booleans, so
		/// no bool conversion applies to them.
		/// </summary>
		[DispId(6)]
		void IsIterValid([Out] out int isValid);
		[DispId(7)]
		void IdList([Out][MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);
		[DispId(8)]
		void DoesIdExist([In] uint id, [Out] out int isExist);
		/// <summary>
		/// The item getters return the interface as the managed return value, which the runtime
		/// maps from the native method's trailing out-retval argument.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMeshConfig ItemById([In] uint id);
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMeshConfig CurrentItem();
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMeshConfig ItemAtIndex([In] uint index);
		[DispId(13)]
		void Insert([In][MarshalAs(UnmanagedType.Interface)] IRegionMeshConfig ptrRegMesh);
	}

	[ComImport]
	[Guid("a176d7f4-7ba1-11e8-adc0-fa7ae01bbebc")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMeshConfigDisplay
	{
		/// <summary>
		/// Getter and setter share DispId 1, matching the property-get and property-put forms of
		/// one dispatch member.
		/// </summary>
		[DispId(1)]
		IRegionMeshConfig RegionMeshConfig {
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Each selector takes MeshSelectionInput by value and returns its result structs through
		/// out parameters, and all seven selectors also return a PointData pAxisBoxCoord; the first
		/// four also take an id list in an IAnsMINTColl.
		/// </summary>
		[DispId(10)]
		void SelectNode([In] MeshSelectionInput selInput, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList, out NodeInfo pNodeInfo, out PointData pAxisBoxCoord);
		[DispId(11)]
		void SelectEdge([In] MeshSelectionInput selInput, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iEdgeIdList, out EdgeElementInfo pEdgeInfo, out PointData pAxisBoxCoord);
		[DispId(12)]
		void SelectFace([In] MeshSelectionInput selInput, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iFaceIdList, out FaceElementInfo pFaceInfo, out PointData pAxisBoxCoord);
		[DispId(13)]
		void SelectVolume([In] MeshSelectionInput selInput, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iVolIdList, out VolElementInfo pVolInfo, out PointData pAxisBoxCoord);
		/// <summary>
		/// The region-mesh selectors take no id list and instead return element info collections
		/// plus a region id; the principal variant returns both an edge and a face collection.
		/// </summary>
		[DispId(14)]
		void SelectPrincipalRegionMesh([In] MeshSelectionInput selInput, [Out][MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppEdgeElemInfoColl, [Out][MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppFaceElemInfoColl, out uint prinRegId, out PointData pAxisBoxCoord);
		[DispId(15)]
		void SelectFaceRegionMesh([In] MeshSelectionInput selInput, [Out][MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl, out uint faceRegId, out PointData pAxisBoxCoord);
		[DispId(16)]
		void SelectEdgeRegionMesh([In] MeshSelectionInput selInput, [Out][MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl, out uint edgeRegId, out PointData pAxisBoxCoord);
		/// <summary>
		/// isFullyDefeatured is a C# bool, which COM interop marshals as VARIANT_BOOL by default.
		/// </summary>
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsReferenceColl GetDefeaturedEntities([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegIdList, [In] bool isFullyDefeatured, [In] int iReferenceDimension);
	}

	[ComImport]
	[Guid("ba792081-f4c2-4cb2-b14a-ab5b2830b6e2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMeshConfigEdit
	{
		[DispId(1)]
		IRegionMeshConfig RegionMeshConfig {
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Default argument values are inserted by the C# compiler at the call site, so the native
		/// method always receives an explicit value.
		/// </summary>
		[DispId(2)]
		void ClearMesh([In] bool isCleanUpRegionColl = false);
		[DispId(3)]
		void ClearMeshByType([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);
		[DispId(4)]
		void CopyConfigMesh([In][MarshalAs(UnmanagedType.Interface)] IRegionMeshConfig pRegionMeshConfig);
		/// <summary>
		/// The ACMO methods pass the assembly mesh as an IUnknown typed as object, so callers cast
		/// it to the interface they need.
		/// </summary>
		[DispId(5)]
		void ImportACMOMesh([In][MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);
		[DispId(6)]
		void ExportACMOMesh([Out][MarshalAs(UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [In] bool useNeutralFile);
		[DispId(7)]
		void CopyToACMOMesh([In][MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);
		[DispId(8)]
		void ImportPartMgrMesh([In] uint iAsmId, [In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] bool isImportVertices = true, [In] bool isImportEdges = true, [In] bool isImportFaces = true, [In] bool isTransformMesh = true);
		[DispId(9)]
		void ImportPartMgrMeshByBody([In] uint iAsmId, [In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In][MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl piBodyToImport, [In] bool isImportVertices = true, [In] bool isImportEdges = true, [In] bool isImportFaces = true, [In] bool isTransformMesh = true);
		[DispId(10)]
		void InitRegionMeshByType([In] RegionTypeEnum eRegionType);
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMesh InitRegionMeshById([In] uint id);
		[DispId(12)]
		void LinkRegionMesh([In][MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
		[DispId(13)]
		void UnlinkRegionMesh([In] uint id);
		[DispId(14)]
		void DeleteRegionMesh([In] uint id);
		/// <summary>
		/// The attribute struct is passed by reference with In direction only.
		/// </summary>
		[DispId(20)]
		void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);
		[DispId(21)]
		void RemoveAttribute([In] MeshAttributeIdEnum attrId);
		/// <summary>
		/// Node and face ids in these edit methods are 64-bit ulong values, while region and
		/// configuration ids elsewhere are 32-bit uint.
		/// </summary>
		[DispId(30)]
		void ShareNode([In] ulong iMasterNodeId, [In] ulong iSlaveNodeId);
		[DispId(31)]
		void ShareNodeList([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pMasterNodeIdList, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pSlaveNodeIdList);
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl UnshareNode([In] ulong iNodeId);
		[DispId(33)]
		void UnshareNodeList([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
		[DispId(40)]
		void AssembleRegionConfigMesh([In] bool isUseTightInterval);
		[DispId(41)]
		void DecoupleRegionConfigMesh();
		/// <summary>
		/// The persistence flag is in-out, so the caller's value is sent in and the native result
		/// replaces it; as a COM interface bool it marshals as VARIANT_BOOL.
		/// </summary>
		[DispId(42)]
		void IsRegionConfigPersistent([In, Out] ref bool isMeshPersistent);
		[DispId(43)]
		void AssociateNonConformalFace([In] ulong iFaceId, [In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pAssociatedFaceList);
		[DispId(44)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsMINTColl GetNonConformalFaceIdList();
		[DispId(45)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetNonConformalFaces([In] ulong iFaceId, [In] ElementInfoEnum infoType);
		[DispId(50)]
		void StartIgnoreSuppression();
		[DispId(51)]
		void EndIgnoreSuppression();
		/// <summary>
		/// The bool result is the managed return value, mapped from the native out-retval argument.
		/// </summary>
		[DispId(52)]
		bool IsIgnoreSuppression();
		[DispId(53)]
		void ExecuteNodeMerge([In] double mergeTolerance, [In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegIdList);
		[DispId(54)]
		void InitializeFaceRegionMesh([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
		[DispId(55)]
		void InitializeEdgeRegionMesh([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
		[DispId(56)]
		void DeleteFaceRegionMesh([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
		[DispId(57)]
		void DeleteEdgeRegionMesh([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
	}
}
