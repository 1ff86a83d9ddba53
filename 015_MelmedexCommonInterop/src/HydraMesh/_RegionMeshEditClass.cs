/*
 * Exposes a creatable COM class for editing a region mesh to managed callers. Constructing the
 * class makes the runtime create the native object registered under its GUID. Each method is an
 * extern stub whose body the runtime supplies by forwarding the call to that object. There are no
 * fields, so the mesh, its nodes, elements, attributes and region meshes live only in the native
 * object, and this class enforces no call order. Methods fall into dispatch-id blocks for the
 * whole mesh, nodes, each element kind, sub-regions and topology, region meshes, and 2D split and
 * flip edits; no method preserves the native signature, so a failing native call surfaces as an
 * exception rather than a return code.
 */
namespace Melmedex.Common.Interop.HydraMesh {
    /// <summary>
    /// ComImport with the GUID makes that GUID the class id the runtime activates on new, and
    /// FCanCreate records that the class may be instantiated. ClassInterfaceType.None stops the
    /// runtime from generating a class interface, so callers reach the object through
    /// IRegionMeshEdit. Each method here is the implementation of the matching interface member, so
    /// changing a signature here without the same change in the interface leaves that member
    /// unimplemented.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("124538bb-cccd-4bdd-b8aa-f4eb6e6e422d")]
    public class _RegionMeshEditClass : IRegionMeshEdit {
        /// <summary>
        /// The CLEAR_ALL default is compiled into each caller's call site, so a call with no
        /// argument clears with CLEAR_ALL, and changing the default here affects only callers that
        /// are rebuilt. The dispatch id is what late-bound callers use to reach this member; ids in
        /// this class are all distinct and must stay unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void ClearMesh([System.Runtime.InteropServices.In] ClearMeshEnum eClearOpt = ClearMeshEnum.CLEAR_ALL);

        /// <summary>
        /// The collection is marshaled as a COM interface pointer, so a null reference crosses as a
        /// null pointer, and its handling is left to the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void ClearMeshByRef([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsDSRefDataColl pRefIdList);

        /// <summary>
        /// Typed as object with IUnknown marshaling, so the compiler cannot check which kind of COM
        /// object the native side expects; the marshaler hands over the object's IUnknown, and a
        /// wrong kind shows up only at run time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void ImportACMOMesh([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piAssemblyMeshUnk);

        /// <summary>
        /// The out parameter receives an interface pointer that the runtime wraps as a managed
        /// object, which the caller must cast to the interface it needs; a null pointer comes back
        /// as null. The bool is marshaled as VARIANT_BOOL, the default for boolean parameters of
        /// COM interface methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ExportACMOMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object piAssemblyMeshUnk, [System.Runtime.InteropServices.In] bool useNeutralFile);

        /// <summary>
        /// The struct goes by reference but is marked In only, so it is treated as input, and
        /// callers should not rely on native changes being copied back into their variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void AddAttribute([System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        /// <summary>
        /// Attributes are added as a struct but removed by an enum id; the same add-by-struct,
        /// remove-by-id pair recurs for nodes and for every element kind below, each with an extra
        /// owner id first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void RemoveAttribute([System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Ids 7 and 8 pair assembling and decoupling; no managed field records which was called
        /// last, so a caller needing that state must track it itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void AssembleRegionMeshToConfig([System.Runtime.InteropServices.In] bool isUseTightInterval);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void DecoupleRegionMeshFromConfig();

        /// <summary>
        /// The answer comes back through the ref bool, not a return value: In and Out together copy
        /// the variable in before the call and back out after, so read it once the call returns,
        /// and note that its starting value is also sent across.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern void IsRegionMeshPersistent([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool isMeshPersistent);

        /// <summary>
        /// Both arguments are unsigned 64-bit, so an int literal such as 500 widens to 500
        /// implicitly, while a negative int variable needs an explicit cast, and in an unchecked
        /// context -1 becomes 18446744073709551615. The same count-and-first-id pair recurs in each
        /// element kind's Init method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void InitNodes([System.Runtime.InteropServices.In] ulong iNumNodes, [System.Runtime.InteropServices.In] ulong iStartNodeId);

        /// <summary>
        /// One node crosses the COM boundary per call; AddNodeColl sends a whole batch in a single
        /// call instead of one call per node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern void AddNode([System.Runtime.InteropServices.In] ref NodeInfo pNodalInfo);

        /// <summary>
        /// The batch must be a filled INodeInfoColl COM object, not a managed list, since the
        /// parameter is marshaled as that interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void AddNodeColl([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] INodeInfoColl pNodalInfoList);

        /// <summary>
        /// Unlike AddNode, a NodeInfoEnum value precedes the struct, so the same NodeInfo layout
        /// serves both adding and updating.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void UpdateNode([System.Runtime.InteropServices.In] NodeInfoEnum infoType, [System.Runtime.InteropServices.In] ref NodeInfo pNodalInfo);

        /// <summary>
        /// Deletion comes in three shapes for nodes and for the volume, face and edge elements: one
        /// id, an IAnsMINTColl of ids sent in one call, or a type enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void DeleteNode([System.Runtime.InteropServices.In] ulong iNodeId);

        /// <summary>
        /// The id list uses the same IAnsMINTColl interface as the element list deletions and the
        /// generate, split and flip calls, so a collection object of that type fits any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern void DeleteNodeList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iNodeIdList);

        /// <summary>
        /// Nodes are chosen by NodeTypeEnum instead of by id, so no ids are passed and the match is
        /// made on the native side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern void DeleteNodeByType([System.Runtime.InteropServices.In] NodeTypeEnum nodeType);

        /// <summary>
        /// Per-node form of AddAttribute: the node id comes first, then the attribute struct, input
        /// only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern void AddNodeAttribute([System.Runtime.InteropServices.In] ulong iNodeId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        /// <summary>
        /// Needs both the node id and the attribute id; the id-less form is RemoveAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern void RemoveNodeAttribute([System.Runtime.InteropServices.In] ulong iNodeId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// The old node id comes first and the new one second; swapping them still compiles because
        /// both are ulong, so naming the arguments at the call site guards against that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern void ReassociateNode([System.Runtime.InteropServices.In] ulong iOldNodeId, [System.Runtime.InteropServices.In] ulong iNewNodeId);

        /// <summary>
        /// Volume elements take dispatch ids 30 through 38 and mirror the node block: init with a
        /// count and first id, add one or a collection, update, delete by id, list or type, and add
        /// or remove attributes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern void InitVolElements([System.Runtime.InteropServices.In] ulong iNumElems, [System.Runtime.InteropServices.In] ulong iStartElemId);

        /// <summary>
        /// isLinkPrincipalRegion defaults to true, so omitting it passes true, and the other
        /// behaviour needs an explicit false; like every default here, it is fixed into callers
        /// when they compile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern void AddVolElemInfo([System.Runtime.InteropServices.In] ref VolElementInfo pElementInfo, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        /// <summary>
        /// The flag is given once for the whole collection, so elements needing different flag
        /// values must be added in separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void AddVolElemInfoColl([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IVolElemInfoColl pElemInfoColl, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        /// <summary>
        /// Unlike UpdateNode, no selector enum is passed; the struct is the only input.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern void UpdateVolElemInfo([System.Runtime.InteropServices.In] ref VolElementInfo pElemInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern void DeleteVolElem([System.Runtime.InteropServices.In] ulong iElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void DeleteVolElemList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iElemIdList);

        /// <summary>
        /// Each element kind has its own type enum, so a face or edge type value cannot be passed
        /// here without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern void DeleteVolElemByType([System.Runtime.InteropServices.In] VolElemTypeEnum elemType);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern void AddVolElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern void RemoveVolElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Face elements take ids 50 through 58 and follow the volume block member for member, with
        /// FaceElementInfo and IFaceElemInfoColl in place of the volume types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern void InitFaceElements([System.Runtime.InteropServices.In] ulong iNumElems, [System.Runtime.InteropServices.In] ulong iStartElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern void AddFaceElemInfo([System.Runtime.InteropServices.In] ref FaceElementInfo pElementInfo, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern void AddFaceElemInfoColl([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IFaceElemInfoColl pElemInfoColl, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern void UpdateFaceElemInfo([System.Runtime.InteropServices.In] ref FaceElementInfo pElemInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern void DeleteFaceElem([System.Runtime.InteropServices.In] ulong iElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern void DeleteFaceElemList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iElemIdList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern void DeleteFaceElemByType([System.Runtime.InteropServices.In] FaceElemTypeEnum elemType);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern void AddFaceElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern void RemoveFaceElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Edge elements take ids 70 through 78 in the same pattern, with EdgeElementInfo and
        /// IEdgeElemInfoColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern void InitEdgeElements([System.Runtime.InteropServices.In] ulong iNumElems, [System.Runtime.InteropServices.In] ulong iStartElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern void AddEdgeElemInfo([System.Runtime.InteropServices.In] ref EdgeElementInfo pElementInfo, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern void AddEdgeElemInfoColl([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IEdgeElemInfoColl pElemInfoColl, [System.Runtime.InteropServices.In] bool isLinkPrincipalRegion = true);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern void UpdateEdgeElemInfo([System.Runtime.InteropServices.In] ref EdgeElementInfo pElemInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern void DeleteEdgeElem([System.Runtime.InteropServices.In] ulong iElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern void DeleteEdgeElemList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iElemIdList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern void DeleteEdgeElemByType([System.Runtime.InteropServices.In] EdgeElemTypeEnum elemType);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern void AddEdgeElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern void RemoveEdgeElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Auxiliary elements, ids 90 through 94, have no collection add, no update and no list or
        /// type deletion, so bulk changes take one call per element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern void InitAuxiliaryElements([System.Runtime.InteropServices.In] ulong iNumElems, [System.Runtime.InteropServices.In] ulong iStartElemId);

        /// <summary>
        /// Unlike the volume, face and edge adds, there is no isLinkPrincipalRegion flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern void AddAuxiliaryElemInfo([System.Runtime.InteropServices.In] ref AuxiliaryElementInfo pElemInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern void DeleteAuxiliaryElem([System.Runtime.InteropServices.In] ulong iElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(93)]
        public virtual extern void AddAuxiliaryElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(94)]
        public virtual extern void RemoveAuxiliaryElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Point elements, ids 100 through 104, are added without a struct or a collection form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        public virtual extern void InitPointElements([System.Runtime.InteropServices.In] ulong iNumElems, [System.Runtime.InteropServices.In] ulong iStartElemId);

        /// <summary>
        /// The element id and node id are adjacent ulong values, so swapping them compiles; naming
        /// the arguments keeps them apart. The DSRefData is a by-value parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(101)]
        public virtual extern void AddPointElemInfo([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ulong iNodeId, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.idlDSLibrary.DSRefData iTopologyId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        public virtual extern void DeletePointElem([System.Runtime.InteropServices.In] ulong iElemId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern void AddPointElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] ref MeshAttributeInfo piAttributeInfo);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern void RemovePointElemAttribute([System.Runtime.InteropServices.In] ulong iElemId, [System.Runtime.InteropServices.In] MeshAttributeIdEnum attrId);

        /// <summary>
        /// Ids 110 to 113 take both arguments as In-only IUnknown objects with no out, ref or
        /// return value, so any result can reach the caller only through the objects passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(110)]
        public virtual extern void GetMeshSubRegionByBox([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionBoxes, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        /// <summary>
        /// Same argument shape as the Get form, so calling Get where Set was meant compiles, and
        /// only the behaviour differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern void SetMeshSubRegionByBox([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionBoxes, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        /// <summary>
        /// An input object replaces the box object in the first position; the IO list keeps the
        /// second position as in the box forms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern void GetMeshSubRegionByRef([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionInput, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(113)]
        public virtual extern void SetMeshSubRegionByRef([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionInput, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object psMeshSubRegionIOList);

        /// <summary>
        /// This and ConvertTopologyToTopoIds take no arguments and act on the native object's
        /// stored mesh; no managed field records which form the topology is in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern void ConvertTopologyToReferences();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(116)]
        public virtual extern void ConvertTopologyToTopoIds();

        /// <summary>
        /// The mapping is handed over as an ITopologyMapping interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern void UpdateTopologyData([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITopologyMapping pTopologyMap);

        /// <summary>
        /// The returned value is the native method's retval: the runtime wraps the returned
        /// interface pointer as IPrincipalRegionMeshColl, and a null pointer arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(120)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMeshColl InitializePrincipalRegionMesh();

        /// <summary>
        /// The region mesh comes back through a ref parameter, which is marshaled in both
        /// directions, so the variable's current value is sent in and replaced by what the native
        /// side writes; C# requires it to be assigned first, and null is the usual starting value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(121)]
        public virtual extern void InitializePrincipalRegionMeshById([System.Runtime.InteropServices.In] uint id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.HydraMesh.IPrincipalRegionMesh ppRegionMesh);

        /// <summary>
        /// Same by-ref pattern for face region meshes; region ids are 32-bit uint, unlike the
        /// 64-bit node and element ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(122)]
        public virtual extern void InitializeFaceRegionMeshById([System.Runtime.InteropServices.In] uint id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.HydraMesh.IFaceRegionMesh ppRegionMesh);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(123)]
        public virtual extern void InitializeEdgeRegionMeshById([System.Runtime.InteropServices.In] uint id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Melmedex.Common.Interop.HydraMesh.IEdgeRegionMesh ppRegionMesh);

        /// <summary>
        /// Region ids travel in IAnsUINTColl rather than the IAnsMINTColl used for node and element
        /// ids, matching the uint region ids above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(124)]
        public virtual extern void DeleteFaceRegionMesh([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pFaceRegIdList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern void DeleteEdgeRegionMesh([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pEdgeRegIdList);

        /// <summary>
        /// The id list is optional and defaults to null, which crosses as a null interface pointer;
        /// the native side decides what no list means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(130)]
        public virtual extern void GenerateEdgeElement([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iFaceElemIdList = null);

        /// <summary>
        /// Same optional list, here holding volume element ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(131)]
        public virtual extern void GenerateExtFaceElement([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl iVolElemIdList = null);

        /// <summary>
        /// The split and flip edits, ids 132 to 139, each come as a single-id form taking a ulong
        /// or a list form taking IAnsMINTColl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(132)]
        public virtual extern void SplitEdgeMesh2D([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pEdgeIdList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(133)]
        public virtual extern void SplitEdgeElem2D([System.Runtime.InteropServices.In] ulong iEdgeId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(134)]
        public virtual extern void SplitFaceMesh2D([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pFaceIdList);

        /// <summary>
        /// The split location is a PointData struct passed by reference, input only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(135)]
        public virtual extern void SplitFaceElemByPoint2D([System.Runtime.InteropServices.In] ulong iFaceId, [System.Runtime.InteropServices.In] ref Melmedex.Common.Interop.HydraMesh.PointData pLocation);

        /// <summary>
        /// Only the two single-element flips return a bool, taken from the native retval; failure
        /// still throws separately. The list flips return nothing, so per-element outcomes are not
        /// reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(136)]
        public virtual extern bool FlipFaceElement2D([System.Runtime.InteropServices.In] ulong iFaceId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(137)]
        public virtual extern bool FlipEdgeElement2D([System.Runtime.InteropServices.In] ulong iEdgeId);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(138)]
        public virtual extern void FlipFaceMesh2D([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pFaceIdList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(139)]
        public virtual extern void FlipEdgeMesh2D([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.HydraMesh.IAnsMINTColl pEdgeIdList);

        /// <summary>
        /// Vertex and edge references are uint, with the edges in an IAnsUINTColl;
        /// DeleteBeamEndRelease takes only the vertex reference, so a release is addressed by its
        /// vertex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(140)]
        public virtual extern void CreateBeamEndRelease([System.Runtime.InteropServices.In] uint iVertexRef, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iEdgeRefList);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(141)]
        public virtual extern void DeleteBeamEndRelease([System.Runtime.InteropServices.In] uint iVertexRef);

        /// <summary>
        /// Like ImportACMOMesh, the source is an untyped IUnknown object that the compiler cannot
        /// check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(150)]
        public virtual extern void ImportPartMgrMesh([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPmPartUnk);

        /// <summary>
        /// The matrix goes In only, and the call has no return or out parameter, so any effect
        /// stays in the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(151)]
        public virtual extern void TransformNodes([System.Runtime.InteropServices.In] Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d sTransform);
    }
}
