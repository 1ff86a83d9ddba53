/*
 * Declares, as a managed COM interop contract, a native engine's interface covering
 * projection-model setup, geometry and blocking file loading and writing, block topology and
 * association queries, meshing and mesh export, undo control and inflation settings. There is no
 * managed logic: each call goes through the runtime callable wrapper straight to the native
 * object. Data moves across the boundary in four ways: BSTR strings, IDispatch or IUnknown object
 * pointers, IAnsUINTColl collection objects that the callee fills, and fixed-layout structs passed
 * by value or by reference. Raw IntPtr buffers are paired with explicit counts, and status codes
 * come back through ref int arguments.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as an existing COM contract
    /// and obtain it from a native object by QueryInterface for that IID. Because the interface is
    /// dual, early-bound calls go through the vtable in declaration order, after the seven IUnknown
    /// and IDispatch slots. The DispId values serve only late-bound IDispatch calls. Moving,
    /// inserting or deleting a member therefore shifts every later slot and makes calls reach the
    /// wrong native method, even though every DispId still looks right.
    /// </summary>
    [ComImport]
    [Guid("1A6E273D-6FB2-4F12-BDC0-4D43C327E688")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIcemHexaBlocking
    {
        /// <summary>
        /// Worked slot: as the first declared member this method sits in zero-based vtable slot 7,
        /// after IUnknown's three slots and IDispatch's four, and InitializeProjModelAssembly2 sits
        /// in slot 8. No member sets PreserveSig, so a failing HRESULT surfaces as a COMException,
        /// while status arguments elsewhere carry the native status codes. pm is marshaled as an
        /// IDispatch pointer, so it must be a COM object or a COM-visible managed object.
        /// </summary>
        [DispId(1)]
        void InitializeProjModel([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int partId);

        /// <summary>
        /// partIds is passed as a raw address with no marshaling. The caller must allocate or pin
        /// memory for nParts entries and keep it valid until the call returns. A managed array
        /// cannot be handed over here directly.
        /// </summary>
        [DispId(2)]
        void InitializeProjModelAssembly2([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nParts, [In] IntPtr partIds, int noOrient);

        /// <summary>
        /// Unlike the IntPtr form, the part ids travel in IAnsUINTColl objects passed as interface
        /// pointers, so no unmanaged buffer or separate count is needed.
        /// </summary>
        [DispId(3)]
        void InitializeProjModelAssemblyForBlkServer2([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIdList, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl origPartIdxList, int noOrient);

        [DispId(4)]
        void SetActiveBodiesForProjModel([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl activeBodyRefIdIdList, int updateFlag);

        /// <summary>
        /// The path is marshaled as a temporary BSTR that the marshaler frees after the call. stat
        /// is by reference, so the caller's value goes in and the callee's value comes back in the
        /// same variable.
        /// </summary>
        [DispId(5)]
        void LoadTetin([MarshalAs(UnmanagedType.BStr)] string tetinFile, ref int stat);

        [DispId(6)]
        void WriteTetin([MarshalAs(UnmanagedType.BStr)] string outTetinFile);

        [DispId(7)]
        void GetProjIdForTopo(uint partId, uint topoId, ref int pj_id);

        /// <summary>
        /// pj_ids is a collection object supplied by the caller, which the callee fills. In
        /// contrast, GetProjIdForTopo above returns a single id through a ref int.
        /// </summary>
        [DispId(8)]
        void GetProjIdsForTopo(uint partId, uint topoId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pj_ids);

        /// <summary>
        /// ent_name is a struct passed by reference. How its name field crosses the boundary is set
        /// by the marshaling layout of _sIcemEntityName, not by this signature.
        /// </summary>
        [DispId(9)]
        void GetProjForTopo(uint partId, uint topoId, ref _sIcemEntityName ent_name, ref int stat);

        [DispId(10)]
        void GetProjIdForRefId(int dim, uint refId, ref int pj_id);

        [DispId(11)]
        void GetProjForRefId(int dim, uint refId, ref _sIcemEntityName ent_name, ref int stat);

        [DispId(12)]
        void GetProjName(int dim, int pj_id, ref _sIcemEntityName ent_name, ref int stat);

        [DispId(13)]
        void GetProjIdent(int dim, [MarshalAs(UnmanagedType.BStr)] string pj_name, ref int pj_id);

        [DispId(14)]
        void GetProjCurveEndAt([MarshalAs(UnmanagedType.BStr)] string pj_crv_name, ref _sIcemHexaVertex loc, ref _sIcemEntityName end_pnt_name, ref int stat);

        [DispId(15)]
        void GetNumProjFamilies(ref int nfams);

        [DispId(16)]
        void GetNumProjPoints(ref int npts);

        [DispId(17)]
        void GetNumProjCurves(ref int ncurves);

        [DispId(18)]
        void GetNumProjSurfaces(ref int nsurfs);

        [DispId(19)]
        void GetNumProjBodies(ref int nbodies);

        /// <summary>
        /// Both arrays are declared as C-style arrays with SizeConst = 3, so pass arrays of at
        /// least three doubles. The method returns nothing and has no status argument, so any
        /// result can only come back through the array contents.
        /// </summary>
        [DispId(20)]
        void ProjectPoint([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] loc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] proj);

        /// <summary>
        /// hexa_id is passed by value, so the native side works on a copy and nothing it changes
        /// reaches the caller. GetVertexAssoc below takes the same struct by reference.
        /// </summary>
        [DispId(21)]
        void ProjectToEntity([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] loc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] proj, _sIcemHexaIdent hexa_id);

        [DispId(22)]
        void NewProjModel(int partId);

        /// <summary>
        /// facet_mesh is passed by reference, so the caller's struct is both read and possibly
        /// written, and pj_snum comes back the same way.
        /// </summary>
        [DispId(23)]
        void CreateMeshSurface([MarshalAs(UnmanagedType.BStr)] string part_name, ref _sIcemHexaFacetMesh facet_mesh, ref int pj_snum);

        [DispId(24)]
        void SetSCObjectId(int dim, int pj_id, int scid_version, int scid_value);

        [DispId(25)]
        void GetSCObjectId(int dim, int pj_id, ref int scid_version, ref int scid_value);

        [DispId(26)]
        void GetIcemErrorWarningDisplayed(ref int displayed);

        /// <summary>
        /// The setter takes no argument, so it can set only one fixed state, which
        /// GetIcemErrorWarningDisplayed above reads back through displayed.
        /// </summary>
        [DispId(27)]
        void SetIcemErrorWarningDisplayed();

        [DispId(28)]
        void GetIcemFailedProjId(int problemIdx, int count, ref int projId);

        /// <summary>
        /// This reset takes the struct by reference and so can write into the caller's copy.
        /// CreateMultiZoneBlocking and CreateSurfaceBlocking below take it by value and cannot
        /// return changes.
        /// </summary>
        [DispId(29)]
        void ResetIcemHexaBlockingParams(ref _sIcemHexaBlockingParams blockingParams);

        [DispId(30)]
        void CreateMultiZoneBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);

        [DispId(31)]
        void CreateSurfaceBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);

        [DispId(32)]
        void Stop();

        /// <summary>
        /// message is [In, Out] BStr: the current string goes in as a BSTR, and on return the
        /// marshaler builds a new managed string from whatever BSTR the callee left. The caller's
        /// variable may therefore refer to a different string object afterwards.
        /// </summary>
        [DispId(33)]
        void GetProgress(ref int percent, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string message);

        [DispId(34)]
        void SetProgress(int percent);

        [DispId(35)]
        void GetNumberOfIcemErrorWarnings(ref int number);

        /// <summary>
        /// error is by reference, and ClearIcemErrorWarning below takes the same struct type by
        /// reference, so one variable can be passed to both.
        /// </summary>
        [DispId(36)]
        void GetIcemErrorWarning(int count, ref _sIcemMsg error);

        [DispId(37)]
        void ProcessHexaCommand([MarshalAs(UnmanagedType.BStr)] string cmd, ref int status);

        [DispId(38)]
        void CreateBoxBlocking([MarshalAs(UnmanagedType.BStr)] string bbox);

        [DispId(39)]
        void WriteBlocking([MarshalAs(UnmanagedType.BStr)] string outBlkFile);

        [DispId(40)]
        void LoadBlocking([MarshalAs(UnmanagedType.BStr)] string inBlkFile, ref int stat);

        [DispId(41)]
        void LoadRefUnsMesh([MarshalAs(UnmanagedType.BStr)] string inRefUnsMeshFile, int isASFRefMesh, ref int stat);

        [DispId(42)]
        void ReleaseMemory();

        [DispId(43)]
        void SplitEdge(ref _sIcemHexaEdge hexa_edge, double par, ref int status);

        [DispId(44)]
        void SetEdgePoint(ref _sIcemHexaEdge hexa_edge, int seg_num, ref _sIcemHexaVertex loc, ref int stat);

        [DispId(45)]
        void RemoveASFParsFromEdges(int remove_all, ref _sIcemHexaEdge hexa_edge, ref int stat);

        [DispId(46)]
        void WriteBlockingMesh([MarshalAs(UnmanagedType.BStr)] string blklkMeshFile, ref int stat);

        [DispId(47)]
        void LoadBlockingMesh([MarshalAs(UnmanagedType.BStr)] string blkMeshFile, ref int stat);

        /// <summary>
        /// err_msg follows the same [In, Out] BStr round trip as GetProgress's message, so the
        /// caller's string variable may be replaced.
        /// </summary>
        [DispId(48)]
        void ProcessHexaCommandWithMessage([MarshalAs(UnmanagedType.BStr)] string cmd, ref int status, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string err_msg);

        /// <summary>
        /// n is marked [In, Out] and hexa_faces is a single struct by reference. As declared, only
        /// that one struct's storage crosses the boundary, whatever n holds.
        /// </summary>
        [DispId(49)]
        void ProcessHexaCommandWithHexaFaces([MarshalAs(UnmanagedType.BStr)] string cmd, ref int status, [In, Out] ref int n, ref _sIcemHexaFace hexa_faces);

        [DispId(50)]
        void ClearIcemErrorWarning(ref _sIcemMsg error);

        [DispId(51)]
        void GetBlockingDimension(ref int dimension);

        /// <summary>
        /// matl_fams is a raw pointer with no element type, so the caller must provide memory for
        /// nfams_max entries and keep it valid for the call. nmatl_fams comes back by reference.
        /// GetBlockMatlFamiliesEx below avoids the buffer by filling a collection object instead.
        /// </summary>
        [DispId(52)]
        void GetBlockMatlFamilies(int nfams_max, IntPtr matl_fams, ref int nmatl_fams);

        [DispId(53)]
        void GetBlockMatlFamiliesEx([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl matlFamList);

        [DispId(54)]
        void GetMatlFamilyActive(int fam, ref int active);

        [DispId(55)]
        void NewMatlFamily(ref int new_fam);

        [DispId(56)]
        void SetMatlFamilyName(int matl_fam, [MarshalAs(UnmanagedType.BStr)] string name, ref _sIcemEntityName new_name);

        [DispId(57)]
        void GetMatlBodyName(int matl_fam, ref _sIcemEntityName body_name);

        [DispId(58)]
        void GetMatlFamilyColor(int fam, ref uint color, ref int set_from_sc);

        [DispId(59)]
        void SetMatlFamilyColor(int fam, uint color);

        [DispId(60)]
        void GetNumSuperNodes(ref int nnodes);

        [DispId(61)]
        void GetSuperNode(int index, ref _sIcemHexaVertex vert);

        [DispId(62)]
        void GetNumSuperEdges(ref int nedges);

        [DispId(63)]
        void GetSuperEdge(int index, ref _sIcemHexaEdge edge);

        /// <summary>
        /// opts is an enum passed by value, and its underlying integer type sets the width sent to
        /// the native side.
        /// </summary>
        [DispId(64)]
        void GetNumSuperFaces(eIcemHexaFaceType opts, ref int nfaces);

        [DispId(65)]
        void GetSuperFace(int index, ref _sIcemHexaFace hexa_face);

        /// <summary>
        /// verts is a raw buffer the caller sizes for nverts entries, while hexa_face goes by
        /// reference alongside it.
        /// </summary>
        [DispId(66)]
        void GetSuperFaceLoop(ref _sIcemHexaFace hexa_face, int nverts, IntPtr verts);

        [DispId(67)]
        void GetSuperFaceTriangles(int index, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        [DispId(68)]
        void GetNumSuperBlocks(ref int nblocks);

        [DispId(69)]
        void GetSuperBlock(int index, ref _sIcemHexaBlock block);

        [DispId(70)]
        void NewBodyMatlFamily(int curr_fam, ref int new_fam);

        [DispId(71)]
        void GetNumSBlocks(ref int nsblocks);

        [DispId(72)]
        void GetSBlock(int index, ref _sIcemHexaSBlock hexa_sblock, ref int stat);

        [DispId(73)]
        void GetSBlockFaceTriangles(int index, int top, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        [DispId(74)]
        void GetNumUBlocks(ref int nublocks);

        [DispId(75)]
        void GetUBlock(int index, ref _sIcemHexaUBlock hexa_ublock, ref int stat);

        [DispId(76)]
        void FindCompCurve([MarshalAs(UnmanagedType.BStr)] string pj_crv_name, ref _sIcemEntityName comp_crv_name, ref int stat);

        [DispId(77)]
        void GetCompCurveName(int comp_crv_id, ref _sIcemEntityName ent_name, ref int stat);

        [DispId(78)]
        void GetNumCompSubCurves(int pj_crv_id, ref int nsub_curves);

        /// <summary>
        /// sub_curves is a raw buffer the caller allocates for nsub_curves entries and keeps valid
        /// until the call returns.
        /// </summary>
        [DispId(79)]
        void GetCompSubCurves(int pj_crv_id, int nsub_curves, IntPtr sub_curves);

        [DispId(80)]
        void GetVertexAssoc(int vnum, ref _sIcemHexaIdent hexa_id, ref int stat);

        [DispId(81)]
        void GetNodeLoc(int num, ref _sIcemHexaVertex vert);

        [DispId(82)]
        void GetEdgeAssoc(ref _sIcemHexaEdge edge, ref _sIcemHexaIdent hexa_id, ref int stat);

        [DispId(83)]
        void GetEdgeCurve(ref _sIcemHexaEdge edge, ref _sIcemHexaEdgeCurve hexa_ecurve, ref int stat);

        [DispId(84)]
        void GetEdgeCurveSeg(int index, ref _sIcemHexaVertex mid_pnt, ref _sIcemHexaIdent hexa_id, ref int stat);

        [DispId(85)]
        void GetEdgeShape(ref _sIcemHexaEdge hexa_edge, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);

        [DispId(86)]
        void ResetEdgeShape(ref _sIcemEdgeShape hexa_edge_shape);

        /// <summary>
        /// Five of the six arguments are ref outputs, while subEdgeIdx is the only input besides
        /// the shape struct.
        /// </summary>
        [DispId(87)]
        void GetEdgeShapeSubEdgeInfo(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, ref int startIdx, ref int numPts, ref int dim, ref int stat);

        /// <summary>
        /// pnt is declared with SizeConst = 3, so pass at least three doubles. The struct is passed
        /// by reference, unlike the values in the by-value overloads.
        /// </summary>
        [DispId(88)]
        void GetEdgeShapeSubEdgePoint(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, int ptIdx, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt, ref int stat);

        [DispId(89)]
        void GetFaceTriangles(ref _sIcemHexaFace hexa_face, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        [DispId(90)]
        void GetLinkedEdgeInfo(ref _sIcemHexaEdge hexa_edge, ref _sIcemHexaEdge hexa_source_edge, ref double factor, ref int stat);

        [DispId(91)]
        void SetMeshParams();

        [DispId(92)]
        void SetMeshParams2(ref _sIcemHexaMeshParams hexa_mesh_params);

        [DispId(93)]
        void GetDefaultMeshParams(ref _sIcemHexaMeshParams hexa_mesh_params);

        /// <summary>
        /// All three arguments are by reference, so stat, the failure info struct and
        /// was_up_to_date each come back in the caller's variables.
        /// </summary>
        [DispId(94)]
        void CreateMesh(ref int stat, ref _sIcemHexaMeshingFailureInfo meshing_failures_out, ref int was_up_to_date);

        [DispId(95)]
        void SetDefaultUBMeshType(int meshType);

        [DispId(96)]
        void SetPrime(int _value);

        [DispId(97)]
        void GetDefaultOrSelectedUBMeshType(int ublockNumber, ref int meshType);

        [DispId(98)]
        void GetDefaultOrSelectedUnstructFaceType(int sblockNumber, ref int meshType);

        [DispId(99)]
        void SetNProc(int n);

        [DispId(100)]
        void SetPhysics(int n);

        [DispId(101)]
        void SetCharacteristicLength(double q);

        [DispId(102)]
        void GetDefaultOrSelectedMappedFaceType(ref _sIcemHexaFace hexa_face, ref int meshType);

        [DispId(103)]
        void ResetMeshingFailures(ref _sIcemHexaMeshingFailureInfo meshing_failures);

        [DispId(104)]
        void GetNumMeshedFaces(ref int nfaces);

        [DispId(105)]
        void GetNumMeshedFacesInMatl(int matlId, ref int nfaces);

        [DispId(106)]
        void GetMeshedFace(int index, ref _sIcemHexaFace hexa_face);

        [DispId(107)]
        void GetNumFaceElements(ref _sIcemHexaFace hexa_face, ref int nface_elems);

        [DispId(108)]
        void GetFaceElement(int index, ref _sIcemHexaFaceElement face_el);

        /// <summary>
        /// face_els is one struct passed by reference. from_index and max_nelems are plain values
        /// that select a range, and the declaration does not tie max_nelems to the struct's size.
        /// </summary>
        [DispId(109)]
        void GetFaceElements(int from_index, int max_nelems, ref _sIcemHexaFaceElementArray face_els);

        [DispId(110)]
        void ComputePreMeshInfo(ref int stat);

        [DispId(111)]
        void GetMeshInfo(ref _sIcemHexaMeshInfo mesh_info_out, ref int stat);

        [DispId(112)]
        void GetNumCutPlaneElements(ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);

        [DispId(113)]
        void GetNumCutPlaneElementsInMatl(int matlId, ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);

        [DispId(114)]
        void GetCutPlaneElement(int index, ref _sIcemHexaElement hexa_el);

        [DispId(115)]
        void IsBlockingMeshUpToDate(ref int is_up_to_date);

        [DispId(116)]
        void GetIndicesShouldLookGood(ref int indicesLookGood);

        [DispId(117)]
        void ResetEdgeMeshParams(ref _sIcemEdgeMeshParams edgeMeshParams);

        [DispId(118)]
        void GetEdgeMeshParams(int nodeNum1, int nodeNum2, ref _sIcemEdgeMeshParams edgeMeshParams, ref int stat);

        [DispId(119)]
        void GetEdgeNodeDim(int n1, int n2, ref int dim, ref int ind);

        [DispId(120)]
        void GetAngleAtEdgeNode(int nodeNum, int ngh1Num, int ngh2Num, ref double angle);

        /// <summary>
        /// buckets is declared with SizeConst = 100, so allocate at least 100 ints and keep
        /// n_buckets at or below that. The bounds min_val and max_val go by value, while min_ratio
        /// and max_ratio come back by reference.
        /// </summary>
        [DispId(121)]
        void ComputeMeshQualityHistogram(eIcemHexaQualityType criterion, double min_val, double max_val, int matlId, int maxElems, ref double min_ratio, ref double max_ratio, int n_buckets, [MarshalAs(UnmanagedType.LPArray, SizeConst = 100)] int[] buckets);

        /// <summary>
        /// ratio_min and ratio_max are float here, while the histogram above takes double. A double
        /// argument is rounded to single precision; for example, 0.1 becomes about 0.10000000149.
        /// </summary>
        [DispId(122)]
        void GetNumElementsQuality(eIcemHexaQualityType criterion, float ratio_min, float ratio_max, int matlId, ref int n_elems);

        [DispId(123)]
        void GetElementQuality(int index, ref _sIcemHexaElement hexa_el);

        [DispId(124)]
        void GetSurfaceMeshedState([MarshalAs(UnmanagedType.BStr)] string pj_srf_name, ref eIcemHexaMeshedState meshed_state);

        [DispId(125)]
        void ResetSurfaceMeshedState([MarshalAs(UnmanagedType.BStr)] string pj_srf_name);

        [DispId(126)]
        void SetProjectToBspline(int projectToBspline);

        [DispId(127)]
        void GetProjectToBspline(ref int projectToBspline);

        /// <summary>
        /// transMat is declared with SizeConst = 16, so pass sixteen doubles. scopedMatFamIds is a
        /// collection object, and scaleFactor goes by value.
        /// </summary>
        [DispId(128)]
        void WriteUnstructMesh([MarshalAs(UnmanagedType.BStr)] string outDomainFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl scopedMatFamIds, int writeAssocInfoOpts, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// orginalPartRefIds and occurrencePartRefIds are two raw buffers, each needing nParts
        /// entries valid for the call. assocTol is by reference here, but by value in
        /// DomainToRegionMesh below.
        /// </summary>
        [DispId(129)]
        void DomainToAssemblyMesh([MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, [MarshalAs(UnmanagedType.BStr)] string domainFile, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, int nParts, [In] IntPtr orginalPartRefIds, [In] IntPtr occurrencePartRefIds, ref double assocTol, ref int status);

        [DispId(130)]
        void Log([MarshalAs(UnmanagedType.BStr)] string logFile);

        [DispId(131)]
        void PrintToLog([MarshalAs(UnmanagedType.BStr)] string line);

        /// <summary>
        /// nFiles counts files, yet meshFiles is a single BSTR, so every name travels in one
        /// string. How the names are separated is decided by the native side.
        /// </summary>
        [DispId(132)]
        void WriteCombinedUnstructMesh(int nFiles, [MarshalAs(UnmanagedType.BStr)] string meshFiles, [MarshalAs(UnmanagedType.BStr)] string outDomainFile, ref int stat);

        /// <summary>
        /// bodyRefIds is a raw buffer of nBodies entries that the caller keeps valid for the call.
        /// </summary>
        [DispId(133)]
        void RemoveBodyMeshesFromAssemblyMesh([MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, int nBodies, [In] IntPtr bodyRefIds, ref int stat);

        [DispId(134)]
        void TransformDomain([MarshalAs(UnmanagedType.BStr)] string inDomainFile, [MarshalAs(UnmanagedType.BStr)] string outDomainFile, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, ref int stat);

        [DispId(135)]
        void BlockingMeshToHydraRegionMesh([MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, [MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, ref int status);

        [DispId(136)]
        void RemoveBodyMeshesFromRegionMesh([MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, int partRefId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl bodyRefIds, ref int status);

        /// <summary>
        /// The part ids travel as collection objects here, unlike the IntPtr buffers of
        /// DomainToAssemblyMesh. initialize and finalize are plain int values.
        /// </summary>
        [DispId(137)]
        void DomainToRegionMesh([MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, [MarshalAs(UnmanagedType.BStr)] string domainFile, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl orginalPartRefIds, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl occurrencePartRefIds, int initialize, int finalize, double assocTol, ref int error);

        [DispId(138)]
        void GetScopedPartRefIdsFromFamilyNames([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partRefIdList);

        [DispId(139)]
        void SetProcessNamedSelections(int newVal);

        [DispId(140)]
        void GetProcessNamedSelections(ref int outVal);

        [DispId(141)]
        void FindFamiliesWithSameNamedSelection(int famId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sameNSFamIdList);

        [DispId(142)]
        void SetNamedSelectionsOnSolidBodies(int newVal);

        [DispId(143)]
        void GetNamedSelectionsOnSolidBodies(ref int outVal);

        [DispId(144)]
        void SetValidFamNamePrefix([MarshalAs(UnmanagedType.BStr)] string prefix);

        /// <summary>
        /// prompts an out BStr: nothing is sent in. The marshaler turns the returned BSTR into a
        /// new managed string and frees the native one.
        /// </summary>
        [DispId(145)]
        void GetValidFamNamePrefix([MarshalAs(UnmanagedType.BStr)] out string prefix);

        /// <summary>
        /// The parameter list is the same as WriteUnstructMesh, but the DispId and vtable slot
        /// differ, so these are two separate native entry points.
        /// </summary>
        [DispId(146)]
        void WriteUnstructMeshWithTrans([MarshalAs(UnmanagedType.BStr)] string outDomainFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl scopedMatFamIds, int writeAssocInfoOpts, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// The DispIds jump from 146 to 150 here. Gaps affect only late binding, since the vtable
        /// slot still follows declaration order.
        /// </summary>
        [DispId(150)]
        void StartUndo();

        [DispId(151)]
        void StopUndo();

        [DispId(152)]
        void ClearUndo();

        [DispId(153)]
        void Undo();

        [DispId(154)]
        void Redo();

        [DispId(155)]
        void UndoGroupBegin();

        [DispId(156)]
        void UndoGroupEnd();

        [DispId(157)]
        void SuspendUndo();

        /// <summary>
        /// state is the only value any undo member returns, written back by reference.
        /// </summary>
        [DispId(158)]
        void UndoSuspended(ref int state);

        [DispId(159)]
        void ResumeUndo();

        /// <summary>
        /// Each of the three raw buffers needs the number of entries given by the count before it,
        /// all valid until the call returns.
        /// </summary>
        [DispId(160)]
        void UpdateProjModelAssembly([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nAddedParts, [In] IntPtr addedPartIds, int nDeletedParts, [In] IntPtr deletedPartIds, int nChangedParts, [In] IntPtr changedPartIds);

        [DispId(161)]
        void InitializePMEntityIDsList(int nEntities);

        /// <summary>
        /// entityIDs is passed by value, so the native side keeps its own copy, and stat is the
        /// only thing written back.
        /// </summary>
        [DispId(162)]
        void AddPMEntityIDsToList(_sIcemPMEntityIDs entityIDs, ref int stat);

        [DispId(163)]
        void InitializePartManager([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId);

        [DispId(164)]
        void SetupPartManager([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nActiveParts, [In] IntPtr activePartIds);

        /// <summary>
        /// names_string is an [In, Out] BStr, so all the names arrive as one replacement string
        /// rather than as a collection.
        /// </summary>
        [DispId(165)]
        void GetNamesOfSurfsWithModifiedUVs([In, Out, MarshalAs(UnmanagedType.BStr)] ref string names_string);

        [DispId(166)]
        void MoveToNamedSelectionFamily(int dim, [MarshalAs(UnmanagedType.BStr)] string entity_name, [MarshalAs(UnmanagedType.BStr)] string ns_name);

        [DispId(167)]
        void ChangeRemoveNamedSelectionInFamilyName(int dim, [MarshalAs(UnmanagedType.BStr)] string entity_name, [MarshalAs(UnmanagedType.BStr)] string old_ns_name, [MarshalAs(UnmanagedType.BStr)] string new_ns_name);

        [DispId(168)]
        void StartProcessNamedSelection();

        [DispId(169)]
        void EndProcessNamedSelection();

        [DispId(170)]
        void SetFullToCurrentPartIdx([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl mapFullToCurrentPartIdx);

        /// <summary>
        /// The string array is marshaled as a C array of BSTRs declared with SizeConst = 2, so pass
        /// at least two curve names.
        /// </summary>
        [DispId(171)]
        void GetCommonProjCurvesEndpoints([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.BStr, SizeConst = 2)] string[] pj_crv_names, ref _sIcemEntityName end_pnt_name1, ref _sIcemEntityName end_pnt_name2, ref int stat);

        [DispId(173)]
        void GetRefIdFromProj(int dim, int pj_id, ref uint ref_id);

        [DispId(174)]
        void GetFamilyNameAndIdent(int dim, int pj_id, ref _sIcemEntityName fam_name, ref int fam_id, ref int stat);

        /// <summary>
        /// A plain ref BStr string is already marshaled both ways, the same as the explicit [In,
        /// Out] used elsewhere.
        /// </summary>
        [DispId(175)]
        void GetProjNamesPerDimInFamily(int famId, int dim, [MarshalAs(UnmanagedType.BStr)] ref string names_string);

        [DispId(176)]
        void GetProjIdsPerDimInFamily([MarshalAs(UnmanagedType.BStr)] string familyName, int dim, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl projIdsList);

        [DispId(181)]
        void ResetInflationParams();

        /// <summary>
        /// infl_params is by reference, while just_update and use_sfbgrid are int flags.
        /// sourceIdsNoOrigInfl comes last, after stat.
        /// </summary>
        [DispId(182)]
        void SetInflationParams(ref _sIcemHexaInflationParams infl_params, int just_update, int use_sfbgrid, ref int stat, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sourceIdsNoOrigInfl);

        [DispId(183)]
        void CheckInflationParams(ref int ninfl_surfs, ref int any_changed);

        [DispId(184)]
        void CreateInflation(ref int stat);

        [DispId(185)]
        void UpdateInflation(int delete_all, ref int any_changed, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sourceIdsNoOrigInfl);

        [DispId(186)]
        void Reset2DInflationParams();

        [DispId(191)]
        void MixedOrderLinearQuadratic([MarshalAs(UnmanagedType.BStr)] string unsFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl linearBodyProjIdIdList, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        [DispId(192)]
        void LinearQuadratic([MarshalAs(UnmanagedType.BStr)] string p_uns_file, ref int stat);

        [DispId(193)]
        void GetBlockElementOrder(int blockNum, int superb, ref int order);

        [DispId(194)]
        void MixedOrderLinearQuadraticWithTrans([MarshalAs(UnmanagedType.BStr)] string unsFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl linearBodyProjIdIdList, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        [DispId(195)]
        void GetBunching([MarshalAs(UnmanagedType.BStr)] string law, int nDiv, double length, double maxSize, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio, ref _sIcemEdgeBunching edgeBunching);

        [DispId(196)]
        void ResetBunching(ref _sIcemEdgeBunching edgeBunching);

        [DispId(197)]
        void GetEdgeBunching(ref _sIcemHexaEdge hexa_edge, double length, ref _sIcemEdgeBunching edgeBunching);

        [DispId(200)]
        void SetRemoteBlockingName([MarshalAs(UnmanagedType.BStr)] string remBlkName);

        [DispId(211)]
        void CopyTransformBlocking([MarshalAs(UnmanagedType.IDispatch)] object pIcemHexaBlk, [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, ref int stat);

        /// <summary>
        /// rel_toler is a float, so a double tolerance is rounded to single precision. pIcemHexaBlk
        /// is marshaled as IDispatch.
        /// </summary>
        [DispId(212)]
        void MergeBlockings([MarshalAs(UnmanagedType.IDispatch)] object pIcemHexaBlk, float rel_toler, ref int stat);

        /// <summary>
        /// this_pj_model is a ref IUnknown: any object passed in is sent as well, and the returned
        /// pointer is wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(213)]
        void GetProjModel([MarshalAs(UnmanagedType.IUnknown)] ref object this_pj_model);

        [DispId(214)]
        void GetBlocking([MarshalAs(UnmanagedType.IUnknown)] ref object this_blk);

        [DispId(220)]
        void SetPeriodicSurface(int surfId, int side);

        [DispId(230)]
        void SetCurveDormant(int curveId, int flag);

        [DispId(231)]
        void SetDormant(int dim, int pointId, int flag);

        [DispId(250)]
        void SetMappedVertexTypeOnSurface(int surf, int type, int projid);

        [DispId(251)]
        void SetMappedControlOnSurface(int surf, int elementShape, int nDiv, int meshType);

        [DispId(260)]
        void SetMultizoneParamsOnBody(int body, int mappingType, int freeMeshType, int elementShape2D);

        [DispId(261)]
        void SetSweepMeshSize(uint bodyRefId, double size);

        [DispId(262)]
        void SetFamilyWithBodyInfo([MarshalAs(UnmanagedType.BStr)] string bodyNname, ref _sIcemHexaBodyInfo bodyInfo);

        [DispId(263)]
        void ResetBodyInfo(ref _sIcemHexaBodyInfo bodyInfo);

        [DispId(264)]
        void CopyBodyInfoStringToNewMatFam([MarshalAs(UnmanagedType.BStr)] string matFamName, [MarshalAs(UnmanagedType.BStr)] string bodyName, ref int stat);

        [DispId(270)]
        void GetVolumeBlocksFromVertices(int n1, int n2, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl volumeIdList);

        [DispId(271)]
        void GetFaceSizeControls(ref _sIcemHexaFace hexa_face, ref double element_size, ref double growth_height, ref double growth_rate);

        [DispId(272)]
        void GetParallelOrSourceEdges(ref _sIcemHexaEdge hexa_edge, int getParallelSources, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl edgeList, ref int stat);

        [DispId(280)]
        void InitializeSplitGridPreview(ref _sIcemHexaEdge hexa_edge, double par, ref int status);

        [DispId(281)]
        void GetFaceSplitEdgePreview(ref _sIcemHexaFace hexa_face, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);

        /// <summary>
        /// Without PreserveSig, this int return is the native [out, retval] value, not the HRESULT,
        /// and a failing HRESULT still raises an exception. The same holds for every EZ member
        /// below.
        /// </summary>
        [DispId(1010)]
        int GetNumSuperNodesEZ();

        [DispId(1011)]
        int GetNumSuperEdgesEZ();

        [DispId(1012)]
        int GetNumSuperFacesEZ();

        [DispId(1013)]
        int GetNumSuperBlocksEZ();

        [DispId(1014)]
        int GetNumSBlocksEZ();

        [DispId(1015)]
        int GetNumUBlocksEZ();

        [DispId(1016)]
        int ProcessHexaCommandEZ([MarshalAs(UnmanagedType.BStr)] string cmd);

        [DispId(1020)]
        int CreateMeshEZ();

        /// <summary>
        /// Both callback objects cross as IUnknown pointers, so managed implementations must be
        /// COM-visible. The int result is the [out, retval] value.
        /// </summary>
        [DispId(1030)]
        int SetSizeFunctionCallbacks([In, MarshalAs(UnmanagedType.IUnknown)] object pGetSFSizeAtLoc, [In, MarshalAs(UnmanagedType.IUnknown)] object pAddSourcesToSF);

        [DispId(1040)]
        void GetAlignedBlockFaces([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl data, double angle);

        /// <summary>
        /// All six coordinates come back through separate ref doubles rather than an array,
        /// followed by stat.
        /// </summary>
        [DispId(1041)]
        void GetBlockFaceNormal(ref _sIcemHexaFace hexa_face, ref double x_norm, ref double y_norm, ref double z_norm, ref double x_cent, ref double y_cent, ref double z_cent, ref int stat);

        [DispId(1042)]
        void GetBlockFaceNormalDist(ref _sIcemHexaFace hexa_face, int type_upto, [MarshalAs(UnmanagedType.BStr)] string pj_name, ref double x, ref double y, ref double z, ref double dist, ref int stat);

        /// <summary>
        /// _base and axis are each declared with SizeConst = 3, so pass three doubles in each.
        /// angle comes back by reference.
        /// </summary>
        [DispId(1043)]
        void GetPeriodicData([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] _base, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, ref double angle, ref int stat);

        /// <summary>
        /// The block modeler's association queries (091 HexaBlocking): the projection ids an edge, a face or a
        /// vertex is associated with are added to the collection, the vertex's dimension written back; stat is
        /// zero on success. SetTrackPoint writes one line to the track point log.
        /// </summary>
        [DispId(1044)]
        void GetEdgeProjCrvAssocs(ref _sIcemHexaEdge hexa_edge, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        /// <summary>
        /// hexa_face is by reference and proj_ids is a caller-supplied collection, the same pattern
        /// as GetEdgeProjCrvAssocs.
        /// </summary>
        [DispId(1045)]
        void GetFaceProjSrfAssocs(ref _sIcemHexaFace hexa_face, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        [DispId(1046)]
        void GetVertexProjAssocs(int vnum, ref int dim, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        [DispId(1047)]
        void SetTrackPoint([MarshalAs(UnmanagedType.BStr)] string str);

        /// <summary>
        /// This member and the one after it carry low-looking 2001 and 2002 DispIds, yet they are
        /// declared last and so occupy the final two vtable slots. A member added above them moves
        /// both.
        /// </summary>
        [DispId(2001)]
        void InitializeProjModelAssembly([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nParts, [In] IntPtr partIds);

        /// <summary>
        /// This is the same as InitializeProjModelAssemblyForBlkServer2 without the trailing
        /// noOrient argument, just as InitializeProjModelAssembly lacks the noOrient argument of
        /// InitializeProjModelAssembly2.
        /// </summary>
        [DispId(2002)]
        void InitializeProjModelAssemblyForBlkServer([MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIdList, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl origPartIdxList);
    }
}
