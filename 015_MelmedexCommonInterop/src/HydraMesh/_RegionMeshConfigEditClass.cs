/*
 * Wraps a COM coclass that edits the mesh of an IRegionMeshConfig. It covers clearing and copying
 * the mesh, moving mesh to and from other COM objects, and creating, linking and deleting region
 * meshes. It also covers node sharing, attributes, non-conformal faces, node merging and face and
 * edge region mesh setup. All work happens inside the COM object, and the wrapper only marshals
 * arguments. Region ids travel as uint or IAnsUINTColl, while node and face ids travel as ulong or
 * IAnsMINTColl, so the two kinds are not interchangeable.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    [ComImport, Guid("58e168c7-7912-44c7-aba3-bc1b117b267a"), ClassInterface((short) 0), TypeLibType((short) 0x2)]
    public class _RegionMeshConfigEditClass : IRegionMeshConfigEdit
    {
        /// <summary>
        /// Get and set share DispId 1 as a COM property pair, told apart by invoke kind.
        /// </summary>
        [DispId(1)]
        public virtual extern IRegionMeshConfig RegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Default values such as false here and CLEAR_ALL below are compiled into each C# caller,
        /// not supplied by COM, so changing them affects only callers that are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void ClearMesh([In] bool isCleanUpRegionColl = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void ClearMeshByType([In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void CopyConfigMesh([In, MarshalAs(UnmanagedType.Interface)] IRegionMeshConfig pRegionMeshConfig);
        /// <summary>
        /// The mesh object is passed as a bare IUnknown typed object, so the C# compiler checks
        /// nothing about its type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void ImportACMOMesh([In, MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void ExportACMOMesh([MarshalAs(UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [In] bool useNeutralFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void CopyToACMOMesh([In, MarshalAs(UnmanagedType.IUnknown)] object piAssemblyMeshUnk);
        /// <summary>
        /// The four flags all default to true, so a call giving only iAsmId and piPartMgr passes
        /// true for vertices, edges, faces and transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void ImportPartMgrMesh([In, MarshalAs(UnmanagedType.U4)] uint iAsmId, [In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] bool isImportVertices = true, [In] bool isImportEdges = true, [In] bool isImportFaces = true, [In] bool isTransformMesh = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void ImportPartMgrMeshByBody([In, MarshalAs(UnmanagedType.U4)] uint iAsmId, [In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In, MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl piBodyToImport, [In] bool isImportVertices = true, [In] bool isImportEdges = true, [In] bool isImportFaces = true, [In] bool isTransformMesh = true);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void InitRegionMeshByType([In] RegionTypeEnum eRegionType);
        /// <summary>
        /// InitRegionMeshById returns an IRegionMesh, while InitRegionMeshByType returns nothing;
        /// LinkRegionMesh takes the IRegionMesh object, but UnlinkRegionMesh and DeleteRegionMesh
        /// take only a uint id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IRegionMesh InitRegionMeshById([In, MarshalAs(UnmanagedType.U4)] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void LinkRegionMesh([In, MarshalAs(UnmanagedType.Interface)] IRegionMesh pRegionMesh);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void UnlinkRegionMesh([In, MarshalAs(UnmanagedType.U4)] uint id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void DeleteRegionMesh([In, MarshalAs(UnmanagedType.U4)] uint id);
        /// <summary>
        /// The attribute struct goes by reference and is marked In as input to the call;
        /// RemoveAttribute names an attribute by its MeshAttributeIdEnum value instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void AddAttribute([In] ref MeshAttributeInfo piAttributeInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void RemoveAttribute([In] MeshAttributeIdEnum attrId);
        /// <summary>
        /// DispIds here are written in decimal or hex and run in blocks: ShareNode is 30, and 0x1f,
        /// 0x20 and 0x21 are 31 to 33, so late-bound callers depend on each number staying as it
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
        public virtual extern void ShareNode([In] ulong iMasterNodeId, [In] ulong iSlaveNodeId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)]
        public virtual extern void ShareNodeList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pMasterNodeIdList, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pSlaveNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl UnshareNode([In] ulong iNodeId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        public virtual extern void UnshareNodeList([In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        public virtual extern void AssembleRegionConfigMesh([In] bool isUseTightInterval);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        public virtual extern void DecoupleRegionConfigMesh();
        /// <summary>
        /// The flag is passed In and Out by reference, so it must be initialised before the call
        /// and the callee's value is copied back into it; bool marshals as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        public virtual extern void IsRegionConfigPersistent([In, Out] ref bool isMeshPersistent);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        public virtual extern void AssociateNonConformalFace([In] ulong iFaceId, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pAssociatedFaceList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsMINTColl GetNonConformalFaceIdList();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IFaceElemInfoColl GetNonConformalFaces([In] ulong iFaceId, [In] ElementInfoEnum infoType);
        /// <summary>
        /// StartIgnoreSuppression and EndIgnoreSuppression take no arguments, so any state they
        /// change lives in the COM object, and IsIgnoreSuppression returns it as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        public virtual extern void StartIgnoreSuppression();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern void EndIgnoreSuppression();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        public virtual extern bool IsIgnoreSuppression();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        public virtual extern void ExecuteNodeMerge([In] double mergeTolerance, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegIdList);
        /// <summary>
        /// Each of these four methods takes one IAnsUINTColl of region ids, unlike DeleteRegionMesh
        /// above, which takes a single uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        public virtual extern void InitializeFaceRegionMesh([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        public virtual extern void InitializeEdgeRegionMesh([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        public virtual extern void DeleteFaceRegionMesh([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        public virtual extern void DeleteEdgeRegionMesh([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegionIdList);
    }
}
