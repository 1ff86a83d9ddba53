/*
 * Declares managed views of two native COM interfaces. Neither holds any logic: every call passes
 * through the runtime's COM interop into the native object. IRegionMeshConfig answers mesh
 * queries, such as counts, per-entity info, attribute lookups and id ranges. It also saves and
 * loads the mesh through streams and files. IRegionMeshConfigColl keys IRegionMeshConfig objects
 * by id and walks them with a stateful cursor. Both are ComImport dual interfaces, so member order
 * fixes the vtable slots, and each signature must match the native method exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsTypeLibCppHdr ;
using Melmedex.Common.Interop.AnsCoreObjects ;
using Melmedex.Common.Interop.AnsDataModelObjects;
using Melmedex.Common.Interop.AnsTopologyObjects;
using Melmedex.Common.Interop.MechanicalTypeLibCppHdr;
using Melmedex.Common.Interop.MechanicalDMObjects;
using Melmedex.Common.Interop.MechanicalDMLib;
using Melmedex.Common.Interop.AnsSimulationObjects;
using Melmedex.Common.Interop.AnsBasicLibTypeLibCppHdr;
using Melmedex.Common.Interop.Melmedex;
using Melmedex.Common.Interop.idlDSLibrary;


namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// The Guid is the IID that the runtime passes to QueryInterface when a COM object is cast to
    /// this type; if the native object does not answer it, the cast throws InvalidCastException.
    /// Dual means callers may bind either through the vtable or through IDispatch using the DispIds
    /// below.
    /// </summary>
    [Guid("78b96b90-452e-4d08-a532-d176be0bc5aa")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    
    public interface IRegionMeshConfig 
    {
        /// <summary>
        /// The getter and setter fill two consecutive vtable slots that share one DispId, as a
        /// propget/propput pair, so moving either one shifts every later slot.
        /// </summary>
        [DispId(1)]
        uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] get; [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] set; }
        
        /// <summary>
        /// The part manager crosses as a bare IUnknown pointer, so the marshaler does no interface
        /// check on it. GetPartManager also returns an untyped object that callers must cast to the
        /// interface they need.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] void SetPartManager([In] uint iAsmId, [In] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr); 

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  [return: MarshalAs(UnmanagedType.IUnknown)]object GetPartManager(); 

        /// <summary>
        /// Typed as object and marshaled as IUnknown, so any COM object can be assigned and reading
        /// it back needs a cast.
        /// </summary>
        [DispId(5)]
        object DisplayMeshProvider { [DispId(5), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In] [param: MarshalAs(UnmanagedType.IUnknown)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] set; }
        
        [DispId(6)]
        IRegionMeshConfigProperty RegionMeshConfigProperty { [DispId(6), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(7)]
        IRegionMeshConfigEdit RegionMeshConfigEdit { [DispId(7), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }        

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IMeshNamedSelectionColl MergeNamedSelectionColl(); 

        /// <summary>
        /// With PreserveSig off, the struct comes back through a hidden result pointer, and a
        /// failing HRESULT surfaces as an exception rather than as a partly filled struct.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  HydraMeshInfo FillHydraMeshInfo(); 

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  HydraMeshInfo FillHydraMeshInfoByRefColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iRefIdColl); 

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]IRegionMeshColl GetRegionMeshColl(); 

        /// <summary>
        /// The count is the retval; a failure throws instead, so no sentinel count is needed.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  uint NumRegionMesh(); 

        [DispId(16), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IRegionMesh GetRegionMesh([In] uint id); 

        /// <summary>
        /// Region mesh ids are 32-bit here, matching the uint id taken by GetRegionMesh, so entries
        /// from this list fit that call without conversion.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetRegionMeshIdList(); 

        [DispId(19), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumElements(); 

        [DispId(20), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ElementOrderEnum MeshElementOrder(); 

        /// <summary>
        /// Unlike NumElements, this count arrives through an explicit out parameter. At the native
        /// level both shapes are a method taking a pointer to a 64-bit result, so the two differ
        /// only in how the C# caller writes the call.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void NumNodes( out ulong pNumNodes); 

        [DispId(31), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumNodesByType([In] NodeTypeEnum elemType); 

        [DispId(32), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  NodeMeshInfo FillNodeMeshInfo(); 

        /// <summary>
        /// The box is passed by reference, so the native side reads the caller's struct through a
        /// pointer. The bool is marshaled by default as a two-byte VARIANT_BOOL, so true crosses as
        /// -1 and false as 0.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetNodeIdListByOBBox([In] ref OBBoxData pBoxData, [In] bool isNodesInsideBox); 

        /// <summary>
        /// infoType selects the kind of info for a single node id; FillNodeInfoColl is the batch
        /// form that takes a collection of ids.
        /// </summary>
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  NodeInfo GetNodeInfo([In] NodeInfoEnum infoType, [In] ulong iNodeId); 

        [DispId(35), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]INodeInfoColl FillNodeInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIdList, [In] NodeInfoEnum infoType); 

        [DispId(36), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  _MeshAttributeInfo GetNodeAttribute([In] ulong iNodeId, [In] MeshAttributeIdEnum attrId); 

        [DispId(37), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetNodeIdListByAttr([In] MeshAttributeIdEnum attrId); 

        /// <summary>
        /// The volume, face and edge queries below follow one pattern in DispId blocks of ten
        /// (40–46, 50–56, 60–66). Each block gives a total count, a count per element type, a
        /// summary struct, info for one element, batch info for an id collection, one attribute of
        /// an element, and the ids that carry an attribute.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumVolElem(); 

        [DispId(41), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumVolElemByType([In] VolElemTypeEnum elemType); 

        [DispId(42), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  VolumeMeshInfo FillVolMeshInfo(); 

        [DispId(43), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  VolElementInfo GetVolElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId); 

        [DispId(44), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IVolElemInfoColl FillVolInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType); 

        [DispId(45), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  _MeshAttributeInfo GetVolElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId); 

        [DispId(46), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetVolIdListByAttr([In] MeshAttributeIdEnum attrId); 

        [DispId(50), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumFaceElem(); 

        [DispId(51), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumFaceElemByType([In] FaceElemTypeEnum elemType); 

        [DispId(52), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  FaceMeshInfo FillFaceMeshInfo(); 

        [DispId(53), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  FaceElementInfo GetFaceElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId); 

        [DispId(54), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IFaceElemInfoColl FillFaceInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType); 

        [DispId(55), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  _MeshAttributeInfo GetFaceElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId); 

        [DispId(56), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetFaceIdListByAttr([In] MeshAttributeIdEnum attrId); 

        [DispId(60), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumEdgeElem(); 

        [DispId(61), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumEdgeElemByType([In] EdgeElemTypeEnum elemType); 

        [DispId(62), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  EdgeMeshInfo FillEdgeMeshInfo(); 

        [DispId(63), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  EdgeElementInfo GetEdgeElemInfo([In] ElementInfoEnum infoType, [In] ulong iElemId); 

        [DispId(64), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IEdgeElemInfoColl FillEdgeInfoColl([In] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList, [In] ElementInfoEnum infoType); 

        [DispId(65), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  _MeshAttributeInfo GetEdgeElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId); 

        [DispId(66), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetEdgeIdListByAttr([In] MeshAttributeIdEnum attrId); 

        /// <summary>
        /// Auxiliary elements get no per-type count and no batch info call, and point elements are
        /// only counted.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumAuxiliaryElem(); 

        [DispId(71), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  ulong NumPointElem(); 

        [DispId(72), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  AuxiliaryElementInfo GetAuxElemInfo([In] ulong iElemId); 

        [DispId(73), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  _MeshAttributeInfo GetAuxElemAttribute([In] ulong iElemId, [In] MeshAttributeIdEnum attrId); 

        [DispId(74), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IAnsMINTColl GetAuxIdListByAttr([In] MeshAttributeIdEnum attrId); 

        /// <summary>
        /// Both bounds come back in one call through out parameters, so callers need no initial
        /// values. Node and element ids are 64-bit, unlike the 32-bit region mesh ids.
        /// </summary>
        [DispId(80), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void MinMaxNodeId(out ulong iMinId, out ulong iMaxId); 

        [DispId(81), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void MinMaxElemId( out ulong iMinId, out ulong iMaxId); 

        /// <summary>
        /// Same lookup as the per-entity attribute getters but without an entity id, and the result
        /// arrives through an out parameter instead of the retval.
        /// </summary>
        [DispId(82), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void GetAttribute([In] MeshAttributeIdEnum attrId, out _MeshAttributeInfo ppiAttributeInfo); 

        /// <summary>
        /// DSRefData is passed by value, so the struct is copied into the call. The result is a
        /// VARIANT_BOOL converted back to a managed bool.
        /// </summary>
        [DispId(90), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  bool IsTopologyDefeatured([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData refId); 

        [DispId(91), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  bool HasSharedNodes(); 

        [DispId(102), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void SaveToStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream); 

        /// <summary>
        /// The default of 0 is compiled into each caller, so a call written without iFileVersion
        /// sends 0. Changing the default affects only callers that are recompiled.
        /// </summary>
        [DispId(103), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void LoadFromStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint iFileVersion = 0u); 

        /// <summary>
        /// The file name crosses as a BSTR that the marshaler allocates for the call and frees
        /// afterwards; a null string crosses as a null BSTR.
        /// </summary>
        [DispId(104), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType); 

        [DispId(105), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] MeshFileTypeEnum eMeshFileType); 

        [DispId(106), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void WriteLogFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] LogFileTypeEnum eLogType); 

        /// <summary>
        /// The region mesh collection calls take an id collection when saving to a stream, saving
        /// to a file and loading from a file. Loading from a stream is the only one that takes no
        /// ids.
        /// </summary>
        [DispId(107), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void SaveRegionMeshCollToStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds); 

        [DispId(108), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void LoadRegionMeshCollFromStream([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream); 

        [DispId(109), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void SaveRegionMeshCollToFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds); 

        [DispId(110), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void LoadRegionMeshCollFromFile([In] [MarshalAs(UnmanagedType.BStr)] string iFileName, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl regMeshIds); 

        /// <summary>
        /// A read-only property, so it fills a single vtable slot, unlike Id and
        /// DisplayMeshProvider.
        /// </summary>
        [DispId(120)]
        IRegionMeshConfigDisplay RegionMeshConfigDisplay { [DispId(120), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Both outputs are ref, not out, so C# requires the caller to assign them before the call.
        /// The collection pointer is passed in, and whatever the native side leaves in that slot is
        /// wrapped on return, which can replace the caller's reference.
        /// </summary>
        [DispId(121), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] void GetSharedRegionsToNode(ulong iNodeId, ref uint pMasterRegId, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pSlaveRegIdList); 
    }

    /// <summary>
    /// For ComImport interfaces, the runtime builds the vtable only from the members declared in
    /// the interface itself. Any operation callers use through this type must therefore appear here
    /// in native slot order, whatever IBaseMeshColl declares.
    /// </summary>
    [Guid("173e10be-5678-4307-9a4f-c6b4cce16c97")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    
    public interface IRegionMeshConfigColl : IBaseMeshColl
    {
        /// <summary>
        /// The count arrives through an out parameter rather than a retval; either way a failure
        /// throws.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void Count(out uint iNumItems); 

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void Remove([In] uint id); 

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void Clear(); 

        /// <summary>
        /// IterReset, IterNext, IsIterValid and CurrentItem take no cursor argument, so they share
        /// one cursor held by the collection object. A walk calls reset, then check and read, then
        /// advance, and two walks over the same collection at once move the same cursor.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void IterReset(); 

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void IterNext(); 

        /// <summary>
        /// Validity comes back as an int rather than a bool, so no VARIANT_BOOL conversion applies.
        /// Test it against zero rather than a particular true value.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void IsIterValid(out int isValid); 

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void IdList([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList); 

        /// <summary>
        /// Like IsIterValid, existence is reported as an int, so compare it with zero.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void DoesIdExist([In] uint id, out int isExist); 

        /// <summary>
        /// ItemById takes the key, whereas ItemAtIndex takes a position and ignores ids, so a value
        /// from IdList must not be passed to ItemAtIndex.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IRegionMeshConfig ItemById([In] uint id); 

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IRegionMeshConfig CurrentItem(); 

        [DispId(12), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]IRegionMeshConfig ItemAtIndex([In] uint index); 

        /// <summary>
        /// The argument is marshaled as an IRegionMeshConfig interface pointer, so the caller must
        /// pass an object obtainable as that interface; null crosses as a null pointer.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall|MethodImplOptions.InternalCall)]  void Insert([In] [MarshalAs(UnmanagedType.Interface)] IRegionMeshConfig ptrRegMesh); 
	}

	
}
