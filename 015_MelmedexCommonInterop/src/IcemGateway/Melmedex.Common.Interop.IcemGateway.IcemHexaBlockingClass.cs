/*
 * Lets managed code create a COM component with `new` and call it through ordinary method calls.
 * Every member is an extern stub marked InternalCall, so no managed body runs: the runtime
 * forwards each call through IIcemHexaBlocking to the native object and marshals arguments as the
 * attributes declare. Apart from a few int-returning calls, every member returns void. Results
 * come back through ref parameters, caller-supplied IAnsUINTColl collections or raw IntPtr
 * buffers, and many calls also report an int status by reference. Nothing on the managed side
 * checks indices, counts, paths or nulls, so every argument reaches the native object unchanged.
 */
namespace Melmedex.Common.Interop.IcemGateway {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// ComImport with this Guid makes `new _IcemHexaBlockingClass()` activate the native object
    /// through COM under that class identifier. FCanCreate marks the class creatable.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so the object
    /// is reached only through IIcemHexaBlocking. Each extern member has to keep the signature and
    /// DispId of the matching interface member, because calls are forwarded through that interface
    /// and late-bound callers find members by DispId. The DispId sequence has gaps, for example
    /// from 146 to 150 and from 176 to 181, so a new member cannot take its number simply by
    /// counting.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("7C23EC46-58C2-48D7-9C70-5FB0F70C6BD5")]
    [ClassInterface(ClassInterfaceType.None)]
    public class _IcemHexaBlockingClass : IIcemHexaBlocking {
         /// <summary>
         /// pm is marshaled as an IDispatch pointer, so the callee receives a COM reference rather
         /// than the managed object, and a null argument arrives as a null pointer. assemblyId is
         /// unsigned while partId is signed. This matters when values are forwarded from other
         /// members that use uint part ids, such as GetProjIdForTopo.
         /// </summary>
         [DispId(1)]
         [MethodImpl(MethodImplOptions.InternalCall)]
         public virtual extern void InitializeProjModel([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int partId);

        /// <summary>
        /// partIds is an IntPtr and crosses unmarshaled. The caller allocates the native memory,
        /// keeps it valid for the whole call and frees it afterwards. nParts is the count passed
        /// next to that pointer. Apart from the trailing noOrient int, the parameter list is the
        /// same as InitializeProjModelAssembly under DispId 2001.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void InitializeProjModelAssembly2([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nParts, IntPtr partIds, int noOrient);

        /// <summary>
        /// Both part lists travel as IAnsUINTColl interface pointers rather than raw buffers, so no
        /// native allocation is needed on the managed side. Compared with
        /// InitializeProjModelAssemblyForBlkServer under DispId 2002, the only addition is the
        /// trailing noOrient int.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeProjModelAssemblyForBlkServer2([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIdList, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl origPartIdxList, int noOrient);

        /// <summary>
        /// The body ids go as an IAnsUINTColl interface pointer. updateFlag is a plain int, so any
        /// value the native side does not expect still passes through unchecked.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetActiveBodiesForProjModel([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl activeBodyRefIdIdList, int updateFlag);

        /// <summary>
        /// stat is ref, not out, so C# requires the caller to assign it before the call. Its
        /// starting value is sent in, and the callee's value replaces it on return. The path goes
        /// as a BSTR copy that the marshaler allocates for the call and frees afterwards.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void LoadTetin([In, MarshalAs(UnmanagedType.BStr)] string tetinFile, ref int stat);

        /// <summary>
        /// Unlike LoadTetin, there is no status parameter, so a failed write can only surface as an
        /// exception raised from a failing HRESULT.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteTetin([In, MarshalAs(UnmanagedType.BStr)] string outTetinFile);

        /// <summary>
        /// The id comes back in pj_id by reference. partId and topoId are unsigned here, while
        /// pj_id itself is signed.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjIdForTopo(uint partId, uint topoId, ref int pj_id);

        /// <summary>
        /// The method returns nothing and both ids are inputs, so the caller receives the results
        /// only through the pj_ids collection it supplies.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjIdsForTopo(uint partId, uint topoId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pj_ids);

        /// <summary>
        /// ent_name is a struct passed by reference. Its current contents go to the callee, and
        /// whatever the callee writes lands back in the caller's variable. stat reports the outcome
        /// the same way.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjForTopo(uint partId, uint topoId, ref _sIcemEntityName ent_name, ref int stat);

        /// <summary>
        /// The lookup is keyed by a dimension and an unsigned reference id. GetRefIdFromProj
        /// (DispId 173) has the same dim and id inputs in the opposite roles.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjIdForRefId(int dim, uint refId, ref int pj_id);

        /// <summary>
        /// The same dim and refId key as GetProjIdForRefId. Here the name struct and a status come
        /// back by reference instead of an id.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjForRefId(int dim, uint refId, ref _sIcemEntityName ent_name, ref int stat);

        /// <summary>
        /// The name is fetched from a dimension plus a signed id, rather than from a reference id
        /// as in GetProjForRefId.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjName(int dim, int pj_id, ref _sIcemEntityName ent_name, ref int stat);

        /// <summary>
        /// The name goes in as a BSTR and the matching id comes back in pj_id. No status is
        /// returned, so the caller can only judge the result from the value written to pj_id.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjIdent(int dim, [In, MarshalAs(UnmanagedType.BStr)] string pj_name, ref int pj_id);

        /// <summary>
        /// loc is a vertex struct passed by reference, so it is both sent and possibly rewritten.
        /// The end point name and the status come back through the two remaining ref parameters.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjCurveEndAt([In, MarshalAs(UnmanagedType.BStr)] string pj_crv_name, ref _sIcemHexaVertex loc, ref _sIcemEntityName end_pnt_name, ref int stat);

        /// <summary>
        /// This count and the four after it each come back through a ref int. The caller has to
        /// initialize the variable first and must read it after the call returns.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumProjFamilies(ref int nfams);

        /// <summary>
        /// The count is reported by reference in the same way as GetNumProjFamilies.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumProjPoints(ref int npts);

        /// <summary>
        /// The count is reported by reference in the same way as GetNumProjFamilies.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumProjCurves(ref int ncurves);

        /// <summary>
        /// The count is reported by reference in the same way as GetNumProjFamilies.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumProjSurfaces(ref int nsurfs);

        /// <summary>
        /// The count is reported by reference in the same way as GetNumProjFamilies.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumProjBodies(ref int nbodies);

        /// <summary>
        /// Both arrays are declared to the marshaler as three doubles, so callers pass arrays of at
        /// least that length. Neither array carries In or Out. Because double[] is blittable, the
        /// in-process interop marshaler pins it and passes it directly, which lets the callee's
        /// writes into proj show up in the caller's array.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ProjectPoint([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] loc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] proj);

        /// <summary>
        /// The loc and proj arrays work as in ProjectPoint. hexa_id is a struct passed by value, so
        /// the callee works on a copy and nothing it changes returns to the caller.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ProjectToEntity([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] loc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] proj, _sIcemHexaIdent hexa_id);

        /// <summary>
        /// Only a signed part id is passed. No status comes back, so failures surface only as
        /// exceptions.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void NewProjModel(int partId);

        /// <summary>
        /// facet_mesh goes by reference, so the caller's struct is sent in full and may be
        /// rewritten. pj_snum returns a number from the callee by reference.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateMeshSurface([In, MarshalAs(UnmanagedType.BStr)] string part_name, ref _sIcemHexaFacetMesh facet_mesh, ref int pj_snum);

        /// <summary>
        /// Both parts of the id are passed by value. The matching getter under DispId 25 returns
        /// the two parts through ref ints.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetSCObjectId(int dim, int pj_id, int scid_version, int scid_value);

        /// <summary>
        /// scid_version and scid_value come back together through ref parameters. There is no
        /// status, so the caller cannot tell a missing entry apart from values the callee writes.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSCObjectId(int dim, int pj_id, ref int scid_version, ref int scid_value);

        /// <summary>
        /// The flag arrives as an int by reference. The setter below takes no argument, so managed
        /// code can raise the flag but has no call in this class to choose its value.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetIcemErrorWarningDisplayed(ref int displayed);

        /// <summary>
        /// No parameters and no result; the state change is visible only through
        /// GetIcemErrorWarningDisplayed.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetIcemErrorWarningDisplayed();

        /// <summary>
        /// Two signed inputs select the entry, and the id comes back by reference. Neither input is
        /// range-checked before it reaches the native object.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetIcemFailedProjId(int problemIdx, int count, ref int projId);

        /// <summary>
        /// blockingParams goes by reference so the callee can write into the caller's struct. This
        /// is the only blocking-params call here that can change the caller's copy.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetIcemHexaBlockingParams(ref _sIcemHexaBlockingParams blockingParams);

        /// <summary>
        /// blockingParams is passed by value, so the callee receives a copy. Anything it changes in
        /// that copy never reaches the caller; only stat returns.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateMultiZoneBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);

        /// <summary>
        /// Same by-value params and by-reference status as CreateMultiZoneBlocking.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateSurfaceBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);

        /// <summary>
        /// No arguments or result; any effect has to be observed through other calls such as
        /// GetProgress.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void Stop();

        /// <summary>
        /// percent comes back as a ref int. message is an In/Out BSTR by reference: the caller's
        /// current string, or null, is sent in, and on return the variable is replaced by a new
        /// managed string built from the BSTR the callee leaves there.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProgress(ref int percent, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string message);

        /// <summary>
        /// percent is an unchecked int, so values outside any expected range pass straight through.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetProgress(int percent);

        /// <summary>
        /// The count comes back by reference and can be paired with GetIcemErrorWarning, which
        /// takes a count argument.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumberOfIcemErrorWarnings(ref int number);

        /// <summary>
        /// The count argument goes by value. The message struct is filled through the ref
        /// parameter, so the caller needs an initialized _sIcemMsg variable to pass.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetIcemErrorWarning(int count, ref _sIcemMsg error);

        /// <summary>
        /// The command text goes as a BSTR and the result comes back only in status.
        /// ProcessHexaCommandWithMessage, ProcessHexaCommandWithHexaFaces and ProcessHexaCommandEZ
        /// take the same cmd string but report results in other ways.
        /// </summary>
        [DispId(37)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ProcessHexaCommand([In, MarshalAs(UnmanagedType.BStr)] string cmd, ref int status);

        /// <summary>
        /// The box is passed as a string rather than an array of coordinates. Its format is not
        /// declared here, and there is no status to report a string the callee rejects.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateBoxBlocking([In, MarshalAs(UnmanagedType.BStr)] string bbox);

        /// <summary>
        /// Only the output path is passed, and there is no status, unlike LoadBlocking and
        /// WriteBlockingMesh.
        /// </summary>
        [DispId(39)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteBlocking([In, MarshalAs(UnmanagedType.BStr)] string outBlkFile);

        /// <summary>
        /// The path goes as a BSTR copy, and the load outcome comes back in stat.
        /// </summary>
        [DispId(40)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void LoadBlocking([In, MarshalAs(UnmanagedType.BStr)] string inBlkFile, ref int stat);

        /// <summary>
        /// isASFRefMesh is an int used as a flag rather than a bool, so any nonzero or unexpected
        /// value passes unchanged.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void LoadRefUnsMesh([In, MarshalAs(UnmanagedType.BStr)] string inRefUnsMeshFile, int isASFRefMesh, ref int stat);

        /// <summary>
        /// Takes no arguments and reports nothing back.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ReleaseMemory();

        /// <summary>
        /// hexa_edge is passed by reference, so the callee may rewrite the caller's edge struct.
        /// par is a plain double with no managed range check.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SplitEdge(ref _sIcemHexaEdge hexa_edge, double par, ref int status);

        /// <summary>
        /// The edge and the location both go by reference. seg_num is an unchecked index passed by
        /// value.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetEdgePoint(ref _sIcemHexaEdge hexa_edge, int seg_num, ref _sIcemHexaVertex loc, ref int stat);

        /// <summary>
        /// remove_all is an int flag passed by value, while the edge struct goes by reference and
        /// may be modified.
        /// </summary>
        [DispId(45)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void RemoveASFParsFromEdges(int remove_all, ref _sIcemHexaEdge hexa_edge, ref int stat);

        /// <summary>
        /// The output path goes as a BSTR, and success or failure comes back in stat.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteBlockingMesh([In, MarshalAs(UnmanagedType.BStr)] string blklkMeshFile, ref int stat);

        /// <summary>
        /// Same shape as WriteBlockingMesh: an input path plus a status by reference.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void LoadBlockingMesh([In, MarshalAs(UnmanagedType.BStr)] string blkMeshFile, ref int stat);

        /// <summary>
        /// err_msg is an In/Out BSTR by reference. The caller's string goes in, and the variable
        /// afterwards holds whatever string the callee leaves there.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ProcessHexaCommandWithMessage([In, MarshalAs(UnmanagedType.BStr)] string cmd, ref int status, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string err_msg);

        /// <summary>
        /// n is In/Out by reference, so its starting value is sent and the callee's value returns.
        /// hexa_faces is declared as one struct by reference, so the marshaler passes the address
        /// of that single struct and not a managed array.
        /// </summary>
        [DispId(49)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ProcessHexaCommandWithHexaFaces([In, MarshalAs(UnmanagedType.BStr)] string cmd, ref int status, [In, Out] ref int n, ref _sIcemHexaFace hexa_faces);

        /// <summary>
        /// The message struct goes by reference, so the callee can change the caller's _sIcemMsg.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ClearIcemErrorWarning(ref _sIcemMsg error);

        /// <summary>
        /// The dimension is reported as an int through the ref parameter.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockingDimension(ref int dimension);

        /// <summary>
        /// The results go into matl_fams, a raw IntPtr buffer that the caller allocates and frees.
        /// nfams_max travels beside it, and the callee reports a count in nmatl_fams.
        /// GetBlockMatlFamiliesEx returns its results through a collection instead and needs no
        /// native buffer.
        /// </summary>
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockMatlFamilies(int nfams_max, IntPtr matl_fams, ref int nmatl_fams);

        /// <summary>
        /// The results come back through the caller's IAnsUINTColl. No buffer size or count
        /// parameter is involved.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockMatlFamiliesEx([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl matlFamList);

        /// <summary>
        /// fam is an unchecked int. The active state comes back as an int through the ref
        /// parameter.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetMatlFamilyActive(int fam, ref int active);

        /// <summary>
        /// The new family number comes back in new_fam. The variable must be assigned before the
        /// call because the parameter is ref.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void NewMatlFamily(ref int new_fam);

        /// <summary>
        /// The requested name goes in as a BSTR, and the callee reports a name in the separate
        /// new_name struct. Callers should read new_name rather than assume the string they passed
        /// was stored unchanged.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMatlFamilyName(int matl_fam, [In, MarshalAs(UnmanagedType.BStr)] string name, ref _sIcemEntityName new_name);

        /// <summary>
        /// The body name comes back in the caller's struct through the ref parameter.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetMatlBodyName(int matl_fam, ref _sIcemEntityName body_name);

        /// <summary>
        /// color comes back as an unsigned int, along with an int flag in set_from_sc. The setter
        /// under DispId 59 takes only the color, so that flag cannot be set from here.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetMatlFamilyColor(int fam, ref uint color, ref int set_from_sc);

        /// <summary>
        /// The color is passed as an unsigned int without any managed check on its value.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMatlFamilyColor(int fam, uint color);

        /// <summary>
        /// The node count is returned by reference. GetNumSuperNodesEZ returns the same kind of
        /// count as its int result.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumSuperNodes(ref int nnodes);

        /// <summary>
        /// The index is not range-checked on the managed side. An index outside what
        /// GetNumSuperNodes reports still goes straight to the native object.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperNode(int index, ref _sIcemHexaVertex vert);

        /// <summary>
        /// The edge count is returned by reference; GetNumSuperEdgesEZ returns it as its result.
        /// </summary>
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumSuperEdges(ref int nedges);

        /// <summary>
        /// The edge struct is filled through the ref parameter, and the index goes unchecked.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperEdge(int index, ref _sIcemHexaEdge edge);

        /// <summary>
        /// The opts enum filters which faces are counted. GetNumSuperFacesEZ takes no filter, so
        /// the two calls are not interchangeable unless the filter is irrelevant.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumSuperFaces(eIcemHexaFaceType opts, ref int nfaces);

        /// <summary>
        /// The face struct comes back by reference for an unchecked index.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperFace(int index, ref _sIcemHexaFace hexa_face);

        /// <summary>
        /// verts is a raw IntPtr buffer that the caller owns and sizes, with nverts passed beside
        /// it. The face struct goes by reference.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperFaceLoop(ref _sIcemHexaFace hexa_face, int nverts, IntPtr verts);

        /// <summary>
        /// do_projection is an int flag. The triangle data lands in the caller's facet mesh struct
        /// through the ref parameter.
        /// </summary>
        [DispId(67)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperFaceTriangles(int index, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        /// <summary>
        /// The block count is returned by reference; GetNumSuperBlocksEZ returns it as its int
        /// result.
        /// </summary>
        [DispId(68)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumSuperBlocks(ref int nblocks);

        /// <summary>
        /// The block struct is filled through the ref parameter for an unchecked index.
        /// </summary>
        [DispId(69)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSuperBlock(int index, ref _sIcemHexaBlock block);

        /// <summary>
        /// curr_fam goes by value and the created number returns in new_fam. NewMatlFamily is the
        /// variant without an existing family argument.
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void NewBodyMatlFamily(int curr_fam, ref int new_fam);

        /// <summary>
        /// The count comes back by reference; GetNumSBlocksEZ returns it as its result.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumSBlocks(ref int nsblocks);

        /// <summary>
        /// Unlike GetSuperBlock, this getter also returns a status, so a failed lookup can be
        /// detected without an exception.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSBlock(int index, ref _sIcemHexaSBlock hexa_sblock, ref int stat);

        /// <summary>
        /// top and do_projection are plain int flags. The triangles arrive in the caller's facet
        /// mesh struct.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSBlockFaceTriangles(int index, int top, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        /// <summary>
        /// The count comes back by reference; GetNumUBlocksEZ returns it as its result.
        /// </summary>
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumUBlocks(ref int nublocks);

        /// <summary>
        /// Same shape as GetSBlock: a struct and a status, both by reference.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetUBlock(int index, ref _sIcemHexaUBlock hexa_ublock, ref int stat);

        /// <summary>
        /// The curve name goes in as a BSTR. The found name and the status come back by reference.
        /// </summary>
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void FindCompCurve([In, MarshalAs(UnmanagedType.BStr)] string pj_crv_name, ref _sIcemEntityName comp_crv_name, ref int stat);

        /// <summary>
        /// The id goes in by value, and the name struct and status come back by reference.
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetCompCurveName(int comp_crv_id, ref _sIcemEntityName ent_name, ref int stat);

        /// <summary>
        /// Reports the count that GetCompSubCurves takes as its size argument.
        /// </summary>
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumCompSubCurves(int pj_crv_id, ref int nsub_curves);

        /// <summary>
        /// sub_curves is a raw IntPtr buffer that the caller allocates. nsub_curves is passed
        /// beside it and typically comes from GetNumCompSubCurves. No managed code checks that the
        /// buffer matches that count.
        /// </summary>
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetCompSubCurves(int pj_crv_id, int nsub_curves, IntPtr sub_curves);

        /// <summary>
        /// The vertex number is unchecked. The association struct and the status return by
        /// reference.
        /// </summary>
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetVertexAssoc(int vnum, ref _sIcemHexaIdent hexa_id, ref int stat);

        /// <summary>
        /// The location comes back in the caller's vertex struct. There is no status for an invalid
        /// number.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNodeLoc(int num, ref _sIcemHexaVertex vert);

        /// <summary>
        /// The edge struct is sent by reference together with the association struct and a status.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeAssoc(ref _sIcemHexaEdge edge, ref _sIcemHexaIdent hexa_id, ref int stat);

        /// <summary>
        /// Both the edge and edge-curve structs go by reference, and the outcome comes back in
        /// stat.
        /// </summary>
        [DispId(83)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeCurve(ref _sIcemHexaEdge edge, ref _sIcemHexaEdgeCurve hexa_ecurve, ref int stat);

        /// <summary>
        /// The index is unchecked. The midpoint, association and status all come back through ref
        /// parameters.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeCurveSeg(int index, ref _sIcemHexaVertex mid_pnt, ref _sIcemHexaIdent hexa_id, ref int stat);

        /// <summary>
        /// edge_shape_type is an enum passed by value that selects the kind of shape data returned.
        /// The result lands in the caller's _sIcemEdgeShape.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeShape(ref _sIcemHexaEdge hexa_edge, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);

        /// <summary>
        /// Takes the shape struct by reference, so the callee works on the caller's instance.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetEdgeShape(ref _sIcemEdgeShape hexa_edge_shape);

        /// <summary>
        /// The sub-edge index goes by value. startIdx, numPts, dim and stat all come back by
        /// reference, so all four variables must be assigned before the call.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeShapeSubEdgeInfo(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, ref int startIdx, ref int numPts, ref int dim, ref int stat);

        /// <summary>
        /// pnt is declared as three doubles. As in ProjectPoint, the blittable array is pinned, so
        /// values the callee writes appear in the caller's array.
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeShapeSubEdgePoint(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, int ptIdx, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt, ref int stat);

        /// <summary>
        /// Same output struct as GetSuperFaceTriangles, but the face is chosen by a face struct
        /// passed by reference rather than by an index.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetFaceTriangles(ref _sIcemHexaFace hexa_face, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);

        /// <summary>
        /// The source edge, the double factor and the status all come back by reference. The input
        /// edge also goes by reference and may be rewritten.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetLinkedEdgeInfo(ref _sIcemHexaEdge hexa_edge, ref _sIcemHexaEdge hexa_source_edge, ref double factor, ref int stat);

        /// <summary>
        /// This overload takes no parameters, while SetMeshParams2 takes a params struct.
        /// </summary>
        [DispId(91)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMeshParams();

        /// <summary>
        /// The params struct goes by reference, so the callee could change the caller's copy.
        /// GetDefaultMeshParams fills the same struct type.
        /// </summary>
        [DispId(92)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMeshParams2(ref _sIcemHexaMeshParams hexa_mesh_params);

        /// <summary>
        /// Fills the caller's _sIcemHexaMeshParams through the ref parameter.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetDefaultMeshParams(ref _sIcemHexaMeshParams hexa_mesh_params);

        /// <summary>
        /// Three results come back by reference: a status, a failure-info struct and an int
        /// up-to-date flag. CreateMeshEZ has no parameters and returns a single int instead.
        /// </summary>
        [DispId(94)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateMesh(ref int stat, ref _sIcemHexaMeshingFailureInfo meshing_failures_out, ref int was_up_to_date);

        /// <summary>
        /// meshType is an unchecked int passed by value.
        /// </summary>
        [DispId(95)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetDefaultUBMeshType(int meshType);

        /// <summary>
        /// The value goes by value, and nothing reports whether it was accepted.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetPrime(int _value);

        /// <summary>
        /// The block number goes in and the mesh type comes back by reference.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetDefaultOrSelectedUBMeshType(int ublockNumber, ref int meshType);

        /// <summary>
        /// The same pattern as GetDefaultOrSelectedUBMeshType, keyed here by an sblock number.
        /// </summary>
        [DispId(98)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetDefaultOrSelectedUnstructFaceType(int sblockNumber, ref int meshType);

        /// <summary>
        /// n is an unchecked int; zero or negative values pass through unchanged.
        /// </summary>
        [DispId(99)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetNProc(int n);

        /// <summary>
        /// The int is passed by value with no status returned.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetPhysics(int n);

        /// <summary>
        /// The double is passed by value with no managed range check.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetCharacteristicLength(double q);

        /// <summary>
        /// Unlike the two getters above, the face is identified by a struct passed by reference
        /// rather than by a number.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetDefaultOrSelectedMappedFaceType(ref _sIcemHexaFace hexa_face, ref int meshType);

        /// <summary>
        /// The failure-info struct goes by reference so the callee can reset the caller's instance.
        /// CreateMesh fills the same struct type.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetMeshingFailures(ref _sIcemHexaMeshingFailureInfo meshing_failures);

        /// <summary>
        /// The count is returned by reference. GetNumMeshedFacesInMatl restricts the count by a
        /// material id.
        /// </summary>
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumMeshedFaces(ref int nfaces);

        /// <summary>
        /// The material id is unchecked, and the count comes back by reference.
        /// </summary>
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumMeshedFacesInMatl(int matlId, ref int nfaces);

        /// <summary>
        /// The index goes unchecked, and the face struct returns by reference.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetMeshedFace(int index, ref _sIcemHexaFace hexa_face);

        /// <summary>
        /// The face struct is passed by reference, and the element count comes back in nface_elems.
        /// </summary>
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumFaceElements(ref _sIcemHexaFace hexa_face, ref int nface_elems);

        /// <summary>
        /// Fetches one element per call, while GetFaceElements fetches a batch.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetFaceElement(int index, ref _sIcemHexaFaceElement face_el);

        /// <summary>
        /// from_index and max_nelems go by value, and the batch lands in the caller's array struct.
        /// How much the struct can hold is defined by _sIcemHexaFaceElementArray, not by anything
        /// in this class.
        /// </summary>
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetFaceElements(int from_index, int max_nelems, ref _sIcemHexaFaceElementArray face_els);

        /// <summary>
        /// Only a status comes back. GetMeshInfo returns the info struct separately.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ComputePreMeshInfo(ref int stat);

        /// <summary>
        /// The info struct and the status both come back by reference.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetMeshInfo(ref _sIcemHexaMeshInfo mesh_info_out, ref int stat);

        /// <summary>
        /// The cut-plane struct goes by reference, and the element count returns in ncutp_elems.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumCutPlaneElements(ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);

        /// <summary>
        /// The material-scoped form of GetNumCutPlaneElements, with matlId passed by value.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumCutPlaneElementsInMatl(int matlId, ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);

        /// <summary>
        /// The index goes unchecked, and the element struct returns by reference.
        /// </summary>
        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetCutPlaneElement(int index, ref _sIcemHexaElement hexa_el);

        /// <summary>
        /// The state arrives as an int flag rather than a bool.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void IsBlockingMeshUpToDate(ref int is_up_to_date);

        /// <summary>
        /// The result comes back as an int through the ref parameter.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetIndicesShouldLookGood(ref int indicesLookGood);

        /// <summary>
        /// Takes the edge mesh params struct by reference, so the callee acts on the caller's
        /// instance.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetEdgeMeshParams(ref _sIcemEdgeMeshParams edgeMeshParams);

        /// <summary>
        /// The edge is identified by two node numbers. The params struct and the status come back
        /// by reference.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeMeshParams(int nodeNum1, int nodeNum2, ref _sIcemEdgeMeshParams edgeMeshParams, ref int stat);

        /// <summary>
        /// Both node numbers are unchecked. dim and ind come back by reference.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeNodeDim(int n1, int n2, ref int dim, ref int ind);

        /// <summary>
        /// Three node numbers go in by value, and the angle comes back as a double by reference.
        /// </summary>
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetAngleAtEdgeNode(int nodeNum, int ngh1Num, int ngh2Num, ref double angle);

        /// <summary>
        /// buckets is declared to the marshaler as 100 ints regardless of n_buckets, so callers
        /// pass an array of at least 100 elements. min_ratio and max_ratio come back by reference.
        /// The criterion enum and the value limits go by value.
        /// </summary>
        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ComputeMeshQualityHistogram(eIcemHexaQualityType criterion, double min_val, double max_val, int matlId, int maxElems, ref double min_ratio, ref double max_ratio, int n_buckets, [MarshalAs(UnmanagedType.LPArray, SizeConst=100)] int[] buckets);

        /// <summary>
        /// The ratio limits here are floats, while ComputeMeshQualityHistogram takes doubles.
        /// Callers converting doubles lose precision at this boundary.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNumElementsQuality(eIcemHexaQualityType criterion, float ratio_min, float ratio_max, int matlId, ref int n_elems);

        /// <summary>
        /// Fills the same _sIcemHexaElement struct type as GetCutPlaneElement, for an unchecked
        /// index.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetElementQuality(int index, ref _sIcemHexaElement hexa_el);

        /// <summary>
        /// The surface name goes as a BSTR, and the state comes back as the eIcemHexaMeshedState
        /// enum by reference.
        /// </summary>
        [DispId(124)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetSurfaceMeshedState([In, MarshalAs(UnmanagedType.BStr)] string pj_srf_name, ref eIcemHexaMeshedState meshed_state);

        /// <summary>
        /// Takes only the surface name and returns no status.
        /// </summary>
        [DispId(125)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetSurfaceMeshedState([In, MarshalAs(UnmanagedType.BStr)] string pj_srf_name);

        /// <summary>
        /// The setting is an int passed by value; the getter below reads it back through a ref int.
        /// </summary>
        [DispId(126)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetProjectToBspline(int projectToBspline);

        /// <summary>
        /// The value comes back in the ref int, which must be assigned before the call.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjectToBspline(ref int projectToBspline);

        /// <summary>
        /// transMat is declared as 16 doubles, so callers pass an array of at least that length.
        /// scopedMatFamIds goes as a collection pointer, and writeAssocInfoOpts and scaleFactor go
        /// by value. WriteUnstructMeshWithTrans under DispId 146 has exactly the same parameter
        /// list.
        /// </summary>
        [DispId(128)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteUnstructMesh([In, MarshalAs(UnmanagedType.BStr)] string outDomainFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl scopedMatFamIds, int writeAssocInfoOpts, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// The two raw IntPtr buffers share the single nParts count, and both are allocated and
        /// freed by the caller. assocTol goes by reference here, so the callee may change it,
        /// whereas DomainToRegionMesh takes it by value.
        /// </summary>
        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void DomainToAssemblyMesh([In, MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, [In, MarshalAs(UnmanagedType.BStr)] string domainFile, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, int nParts, IntPtr orginalPartRefIds, IntPtr occurrencePartRefIds, ref double assocTol, ref int status);

        /// <summary>
        /// Only a path string is passed, and nothing reports success.
        /// </summary>
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void Log([In, MarshalAs(UnmanagedType.BStr)] string logFile);

        /// <summary>
        /// Sends one line as a BSTR, with no status.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void PrintToLog([In, MarshalAs(UnmanagedType.BStr)] string line);

        /// <summary>
        /// The nFiles count is paired with a single meshFiles string rather than an array. How
        /// several files are packed into that string is not declared in this class.
        /// </summary>
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteCombinedUnstructMesh(int nFiles, [In, MarshalAs(UnmanagedType.BStr)] string meshFiles, [In, MarshalAs(UnmanagedType.BStr)] string outDomainFile, ref int stat);

        /// <summary>
        /// assemblyMeshPtr goes as IDispatch. bodyRefIds is a raw caller-owned buffer whose size is
        /// given by nBodies.
        /// </summary>
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void RemoveBodyMeshesFromAssemblyMesh([In, MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, int nBodies, IntPtr bodyRefIds, ref int stat);

        /// <summary>
        /// The transform is declared as 16 doubles, matching the other transMat parameters, and the
        /// outcome comes back in stat.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void TransformDomain([In, MarshalAs(UnmanagedType.BStr)] string inDomainFile, [In, MarshalAs(UnmanagedType.BStr)] string outDomainFile, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, ref int stat);

        /// <summary>
        /// Both configuration objects travel as IDispatch pointers, and only status comes back.
        /// </summary>
        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void BlockingMeshToHydraRegionMesh([In, MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, [In, MarshalAs(UnmanagedType.IDispatch)] object assemblyMeshPtr, ref int status);

        /// <summary>
        /// The body ids go as a collection pointer rather than a raw buffer, unlike
        /// RemoveBodyMeshesFromAssemblyMesh.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void RemoveBodyMeshesFromRegionMesh([In, MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, int partRefId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl bodyRefIds, ref int status);

        /// <summary>
        /// Unlike DomainToAssemblyMesh, the part id lists are collections, assocTol goes by value,
        /// and the outcome comes back in a parameter named error. initialize and finalize are plain
        /// int flags passed unchanged.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void DomainToRegionMesh([In, MarshalAs(UnmanagedType.IDispatch)] object regMeshConfigPtr, [In, MarshalAs(UnmanagedType.BStr)] string domainFile, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl orginalPartRefIds, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl occurrencePartRefIds, int initialize, int finalize, double assocTol, ref int error);
            
        /// <summary>
        /// The results arrive only through the caller's collection.
        /// </summary>
        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetScopedPartRefIdsFromFamilyNames([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partRefIdList);

        /// <summary>
        /// The setting is an int passed by value; GetProcessNamedSelections reads it back.
        /// </summary>
        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetProcessNamedSelections(int newVal);

        /// <summary>
        /// The value comes back by reference.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProcessNamedSelections(ref int outVal);

        /// <summary>
        /// The family id goes in by value, and matching ids come back through the supplied
        /// collection.
        /// </summary>
        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void FindFamiliesWithSameNamedSelection(int famId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sameNSFamIdList); 

        /// <summary>
        /// The setting is an int passed by value, with the matching getter below.
        /// </summary>
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetNamedSelectionsOnSolidBodies(int newVal);

        /// <summary>
        /// The value comes back by reference.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNamedSelectionsOnSolidBodies(ref int outVal);

        /// <summary>
        /// The prefix goes in as a BSTR copy, and a null string passes as a null BSTR.
        /// </summary>
        [DispId(144)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValidFamNamePrefix([In, MarshalAs(UnmanagedType.BStr)] string prefix);

        /// <summary>
        /// This is the only out string in the class. The caller does not need to assign the
        /// variable beforehand, and on return the marshaler builds a managed string from the BSTR
        /// the callee provides.
        /// </summary>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetValidFamNamePrefix([Out, MarshalAs(UnmanagedType.BStr)] out string prefix);

        /// <summary>
        /// Same parameters, marshaling and 16-double transMat requirement as WriteUnstructMesh
        /// under DispId 128.
        /// </summary>
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void WriteUnstructMeshWithTrans([In, MarshalAs(UnmanagedType.BStr)] string outDomainFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl scopedMatFamIds, int writeAssocInfoOpts, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// The undo calls from here to ResumeUndo take no arguments. UndoSuspended is the only one
        /// that reports state back.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void StartUndo();

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void StopUndo();

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ClearUndo();

        /// <summary>
        /// No arguments or result; nothing reports whether there was a step to undo.
        /// </summary>
        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void Undo();

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(154)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void Redo();

        /// <summary>
        /// Its effect can only be seen through other calls, and it takes no arguments.
        /// </summary>
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void UndoGroupBegin();

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(156)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void UndoGroupEnd();

        /// <summary>
        /// After this call, UndoSuspended reports the state through its ref int.
        /// </summary>
        [DispId(157)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SuspendUndo();

        /// <summary>
        /// The state is returned as an int by reference.
        /// </summary>
        [DispId(158)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void UndoSuspended(ref int state);

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(159)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResumeUndo();

        /// <summary>
        /// Takes three count and raw-pointer pairs for added, deleted and changed parts. Each
        /// pointer is caller-owned native memory that must stay valid for the call, and a zero
        /// count is passed on as it stands.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void UpdateProjModelAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nAddedParts, IntPtr addedPartIds, int nDeletedParts, IntPtr deletedPartIds, int nChangedParts, IntPtr changedPartIds);

        /// <summary>
        /// nEntities goes by value and is not checked, so zero or negative values reach the native
        /// object.
        /// </summary>
        [DispId(161)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void InitializePMEntityIDsList(int nEntities);

        /// <summary>
        /// entityIDs is passed by value, so the callee gets a copy, and only stat comes back.
        /// </summary>
        [DispId(162)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void AddPMEntityIDsToList(_sIcemPMEntityIDs entityIDs, ref int stat);

        /// <summary>
        /// pm travels as an IDispatch pointer together with an unsigned assembly id.
        /// </summary>
        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void InitializePartManager([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId);

        /// <summary>
        /// activePartIds is a raw caller-owned buffer sized by nActiveParts.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetupPartManager([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nActiveParts, IntPtr activePartIds);

        /// <summary>
        /// All names come back in a single In/Out BSTR that replaces the caller's string. How the
        /// names are separated is not declared here.
        /// </summary>
        [DispId(165)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetNamesOfSurfsWithModifiedUVs([In, Out, MarshalAs(UnmanagedType.BStr)] ref string names_string);

        /// <summary>
        /// Both names go as BSTR copies. dim is an unchecked int, and no status comes back.
        /// </summary>
        [DispId(166)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void MoveToNamedSelectionFamily(int dim, [In, MarshalAs(UnmanagedType.BStr)] string entity_name, [In, MarshalAs(UnmanagedType.BStr)] string ns_name);

        /// <summary>
        /// Like MoveToNamedSelectionFamily, but with separate old and new names and still no
        /// status.
        /// </summary>
        [DispId(167)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ChangeRemoveNamedSelectionInFamilyName(int dim, [In, MarshalAs(UnmanagedType.BStr)] string entity_name, [In, MarshalAs(UnmanagedType.BStr)] string old_ns_name, [In, MarshalAs(UnmanagedType.BStr)] string new_ns_name);

        /// <summary>
        /// Takes no arguments and returns nothing. EndProcessNamedSelection is the matching call
        /// with the same shape.
        /// </summary>
        [DispId(168)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void StartProcessNamedSelection();

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(169)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void EndProcessNamedSelection();

        /// <summary>
        /// The mapping goes as a collection pointer, and nothing reports whether it was accepted.
        /// </summary>
        [DispId(170)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFullToCurrentPartIdx([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl mapFullToCurrentPartIdx);

        /// <summary>
        /// pj_crv_names is marshaled as an array of two BSTRs, so callers pass at least two
        /// strings. The two end point names and the status come back by reference.
        /// </summary>
        [DispId(171)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCommonProjCurvesEndpoints([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2, ArraySubType = UnmanagedType.BStr)] string[] pj_crv_names, ref _sIcemEntityName end_pnt_name1, ref _sIcemEntityName end_pnt_name2, ref int stat);

        /// <summary>
        /// ref_id is an unsigned int by reference. This is the reverse pairing of
        /// GetProjIdForRefId.
        /// </summary>
        [DispId(173)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetRefIdFromProj(int dim, int pj_id, ref uint ref_id);

        /// <summary>
        /// The family name struct, family id and status all come back by reference.
        /// </summary>
        [DispId(174)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFamilyNameAndIdent(int dim, int pj_id, ref _sIcemEntityName fam_name, ref int fam_id, ref int stat);

        /// <summary>
        /// The family is chosen by id, and the names come back in one In/Out BSTR.
        /// GetProjIdsPerDimInFamily selects by family name instead and returns ids in a collection.
        /// </summary>
        [DispId(175)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjNamesPerDimInFamily(int famId, int dim, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string names_string);

        /// <summary>
        /// The family is chosen by name, and the ids arrive through the supplied collection.
        /// </summary>
        [DispId(176)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjIdsPerDimInFamily([In, MarshalAs(UnmanagedType.BStr)] string familyName, int dim, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl projIdsList);

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(181)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetInflationParams();

        /// <summary>
        /// The params struct goes by reference. just_update and use_sfbgrid are int flags, and the
        /// source ids go as a collection pointer.
        /// </summary>
        [DispId(182)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetInflationParams(ref _sIcemHexaInflationParams infl_params, int just_update, int use_sfbgrid, ref int stat, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sourceIdsNoOrigInfl);

        /// <summary>
        /// Both results come back by reference, including an int any_changed flag.
        /// </summary>
        [DispId(183)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CheckInflationParams(ref int ninfl_surfs, ref int any_changed);

        /// <summary>
        /// Only a status comes back.
        /// </summary>
        [DispId(184)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CreateInflation(ref int stat);

        /// <summary>
        /// delete_all is an int flag. any_changed comes back by reference, and the source ids are
        /// passed as a collection.
        /// </summary>
        [DispId(185)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void UpdateInflation(int delete_all, ref int any_changed, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl sourceIdsNoOrigInfl);

        /// <summary>
        /// No arguments or result.
        /// </summary>
        [DispId(186)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void Reset2DInflationParams();

        /// <summary>
        /// The linear body ids go as a collection, and the transform is 16 doubles.
        /// MixedOrderLinearQuadraticWithTrans under DispId 194 has the same parameter list.
        /// </summary>
        [DispId(191)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void MixedOrderLinearQuadratic([In, MarshalAs(UnmanagedType.BStr)] string unsFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl linearBodyProjIdIdList, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// Takes only a file path, and the outcome comes back in stat.
        /// </summary>
        [DispId(192)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void LinearQuadratic([In, MarshalAs(UnmanagedType.BStr)] string p_uns_file, ref int stat);

        /// <summary>
        /// superb is an int flag, and the order comes back by reference.
        /// </summary>
        [DispId(193)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockElementOrder(int blockNum, int superb, ref int order);

        /// <summary>
        /// Identical in parameters and marshaling to MixedOrderLinearQuadratic under DispId 191.
        /// </summary>
        [DispId(194)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void MixedOrderLinearQuadraticWithTrans([In, MarshalAs(UnmanagedType.BStr)] string unsFile, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl linearBodyProjIdIdList, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, double scaleFactor, ref int stat);

        /// <summary>
        /// law goes as a BSTR and the eight numeric inputs by value. The result lands in the
        /// caller's edge bunching struct.
        /// </summary>
        [DispId(195)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBunching([In, MarshalAs(UnmanagedType.BStr)] string law, int nDiv, double length, double maxSize, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio, ref _sIcemEdgeBunching edgeBunching);

        /// <summary>
        /// Takes the bunching struct by reference, so it acts on the caller's instance.
        /// </summary>
        [DispId(196)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetBunching(ref _sIcemEdgeBunching edgeBunching);

        /// <summary>
        /// The edge struct is passed by reference along with a length, and the bunching is filled
        /// into the caller's struct.
        /// </summary>
        [DispId(197)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetEdgeBunching(ref _sIcemHexaEdge hexa_edge, double length, ref _sIcemEdgeBunching edgeBunching);

        /// <summary>
        /// Sends a name string with no status.
        /// </summary>
        [DispId(200)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetRemoteBlockingName([In, MarshalAs(UnmanagedType.BStr)] string remBlkName);

        /// <summary>
        /// The other blocking object goes as an IDispatch pointer, and transMat is declared as 16
        /// doubles.
        /// </summary>
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CopyTransformBlocking([In, MarshalAs(UnmanagedType.IDispatch)] object pIcemHexaBlk, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] transMat, ref int stat);

        /// <summary>
        /// rel_toler is a float, while most tolerances in this class are doubles. The other
        /// blocking object is passed as IDispatch.
        /// </summary>
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void MergeBlockings([In, MarshalAs(UnmanagedType.IDispatch)] object pIcemHexaBlk, float rel_toler, ref int stat);

        /// <summary>
        /// The object comes back as an IUnknown through a ref object, so the caller gets a runtime
        /// callable wrapper or null. Because the parameter is ref, the variable's previous value is
        /// also sent in.
        /// </summary>
        [DispId(213)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetProjModel([MarshalAs(UnmanagedType.IUnknown)] ref object this_pj_model);

        /// <summary>
        /// Same IUnknown ref pattern as GetProjModel.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlocking([MarshalAs(UnmanagedType.IUnknown)] ref object this_blk);

        /// <summary>
        /// Both ints go by value unchecked, and no status comes back.
        /// </summary>
        [DispId(220)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetPeriodicSurface(int surfId, int side);

        /// <summary>
        /// flag is an int rather than a bool.
        /// </summary>
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetCurveDormant(int curveId, int flag);

        /// <summary>
        /// The general form of SetCurveDormant, with the dimension given explicitly.
        /// </summary>
        [DispId(231)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetDormant(int dim, int pointId, int flag);

        /// <summary>
        /// Three ints go by value, and nothing reports whether they were accepted.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMappedVertexTypeOnSurface(int surf, int type, int projid);

        /// <summary>
        /// All four controls are plain ints passed unchanged.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMappedControlOnSurface(int surf, int elementShape, int nDiv, int meshType);

        /// <summary>
        /// Four int settings go by value with no status.
        /// </summary>
        [DispId(260)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetMultizoneParamsOnBody(int body, int mappingType, int freeMeshType, int elementShape2D);

        /// <summary>
        /// bodyRefId is unsigned, unlike the signed body numbers in SetMultizoneParamsOnBody.
        /// </summary>
        [DispId(261)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetSweepMeshSize(uint bodyRefId, double size);

        /// <summary>
        /// The body info struct goes by reference, so the callee may change the caller's copy.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void SetFamilyWithBodyInfo([In, MarshalAs(UnmanagedType.BStr)] string bodyNname, ref _sIcemHexaBodyInfo bodyInfo);

        /// <summary>
        /// Takes the body info struct by reference, so it acts on the caller's instance.
        /// </summary>
        [DispId(263)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void ResetBodyInfo(ref _sIcemHexaBodyInfo bodyInfo);

        /// <summary>
        /// Both names go as BSTR copies, and the outcome comes back in stat.
        /// </summary>
        [DispId(264)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void CopyBodyInfoStringToNewMatFam([In, MarshalAs(UnmanagedType.BStr)] string matFamName, [In, MarshalAs(UnmanagedType.BStr)] string bodyName, ref int stat);

        /// <summary>
        /// Two vertex numbers go in, and the volume ids arrive through the supplied collection.
        /// </summary>
        [DispId(270)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetVolumeBlocksFromVertices(int n1, int n2, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl volumeIdList);

        /// <summary>
        /// Three double results come back by reference, all of which must be assigned before the
        /// call.
        /// </summary>
        [DispId(271)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetFaceSizeControls(ref _sIcemHexaFace hexa_face, ref double element_size, ref double growth_height, ref double growth_rate);

        /// <summary>
        /// getParallelSources is an int flag that chooses which edges are gathered into the
        /// collection.
        /// </summary>
        [DispId(272)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetParallelOrSourceEdges(ref _sIcemHexaEdge hexa_edge, int getParallelSources, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl edgeList, ref int stat);

        /// <summary>
        /// Same parameters as SplitEdge: an edge by reference, a double par and a status.
        /// </summary>
        [DispId(280)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void InitializeSplitGridPreview(ref _sIcemHexaEdge hexa_edge, double par, ref int status);

        /// <summary>
        /// Same shape data and shape-type enum as GetEdgeShape, keyed here by a face struct.
        /// </summary>
        [DispId(281)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetFaceSplitEdgePreview(ref _sIcemHexaFace hexa_face, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);

        /// <summary>
        /// Returns the count directly as the method result, while GetNumSuperNodes writes it to a
        /// ref int.
        /// </summary>
        [DispId(1010)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumSuperNodesEZ();

        /// <summary>
        /// Returns the count directly, instead of through a ref parameter as GetNumSuperEdges does.
        /// </summary>
        [DispId(1011)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumSuperEdgesEZ();

        /// <summary>
        /// Takes no filter, unlike GetNumSuperFaces, which needs an eIcemHexaFaceType.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumSuperFacesEZ();

        /// <summary>
        /// Returns the count directly, instead of through a ref parameter as GetNumSuperBlocks
        /// does.
        /// </summary>
        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumSuperBlocksEZ();

        /// <summary>
        /// Returns the count directly, instead of through a ref parameter as GetNumSBlocks does.
        /// </summary>
        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumSBlocksEZ();

        /// <summary>
        /// Returns the count directly, instead of through a ref parameter as GetNumUBlocks does.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int GetNumUBlocksEZ();

        /// <summary>
        /// The int result stands in for the status that ProcessHexaCommand writes by reference.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int ProcessHexaCommandEZ([In, MarshalAs(UnmanagedType.BStr)] string cmd);

        /// <summary>
        /// Returns one int instead of the status, failure-info struct and up-to-date flag that
        /// CreateMesh fills.
        /// </summary>
        [DispId(1020)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int CreateMeshEZ();

        /// <summary>
        /// Both callback objects travel as IUnknown pointers, so each must be something COM interop
        /// can expose that way. The int result is the only status this call gives.
        /// </summary>
        [DispId(1030)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern int SetSizeFunctionCallbacks([In][MarshalAs(UnmanagedType.IUnknown)] object pGetSFSizeAtLoc, [In][MarshalAs(UnmanagedType.IUnknown)] object pAddSourcesToSF);

        /// <summary>
        /// The angle goes by value, and the face data arrives through the supplied collection.
        /// </summary>
        [DispId(1040)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetAlignedBlockFaces([MarshalAs(UnmanagedType.Interface)] IAnsUINTColl data, double angle);

        /// <summary>
        /// The normal and centre come back as six separate doubles by reference, plus a status.
        /// </summary>
        [DispId(1041)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockFaceNormal(ref _sIcemHexaFace hexa_face, ref double x_norm, ref double y_norm, ref double z_norm, ref double x_cent, ref double y_cent, ref double z_cent, ref int stat);

        /// <summary>
        /// type_upto is an int and pj_name a BSTR. The point coordinates, distance and status all
        /// come back by reference.
        /// </summary>
        [DispId(1042)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetBlockFaceNormalDist(ref _sIcemHexaFace hexa_face, int type_upto, [In, MarshalAs(UnmanagedType.BStr)] string pj_name, ref double x, ref double y, ref double z, ref double dist, ref int stat);

        /// <summary>
        /// _base and axis are each declared as three doubles and pinned as blittable arrays. The
        /// angle and status come back by reference.
        /// </summary>
        [DispId(1043)]
        [MethodImpl(MethodImplOptions.InternalCall)] 
        public virtual extern void GetPeriodicData([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] _base, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, ref double angle, ref int stat);

        /// <summary>
        /// The edge struct goes by reference, and ids arrive through the collection.
        /// </summary>
        [DispId(1044)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetEdgeProjCrvAssocs(ref _sIcemHexaEdge hexa_edge, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        /// <summary>
        /// The face form of GetEdgeProjCrvAssocs.
        /// </summary>
        [DispId(1045)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFaceProjSrfAssocs(ref _sIcemHexaFace hexa_face, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        /// <summary>
        /// dim comes back by reference along with the ids in the collection.
        /// </summary>
        [DispId(1046)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVertexProjAssocs(int vnum, ref int dim, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl proj_ids, ref int stat);

        /// <summary>
        /// Sends a string with no result.
        /// </summary>
        [DispId(1047)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTrackPoint([In, MarshalAs(UnmanagedType.BStr)] string str);

        /// <summary>
        /// This is the form of DispId 2 without the trailing noOrient int. partIds is likewise a
        /// raw buffer sized by nParts.
        /// </summary>
        [DispId(2001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeProjModelAssembly([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, int nParts, IntPtr partIds);

        /// <summary>
        /// This is the form of DispId 3 without the trailing noOrient int. Both lists go as
        /// collection pointers.
        /// </summary>
        [DispId(2002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeProjModelAssemblyForBlkServer([In, MarshalAs(UnmanagedType.IDispatch)] object pm, uint assemblyId, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl partIdList, [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl origPartIdxList);
    }
}
