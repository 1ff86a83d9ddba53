#pragma warning disable 1591
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid makes `new _IcemHexaBlockingClass()` ask COM to create the object
    /// registered under that class id, and creation throws a COMException when no such class is
    /// registered. TypeLibType value 2 is the FCanCreate flag. ClassInterfaceType.None means no
    /// class interface is exposed, so late-bound callers reach the object only through
    /// IIcemHexaBlocking.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
        [global::System.Runtime.InteropServices.GuidAttribute("7C23EC46-58C2-48D7-9C70-5FB0F70C6BD5")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
        [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IcemHexaBlockingClass : global::Melmedex.Common.Interop.IcemGateway.IIcemHexaBlocking {
                
        /// <summary>
        /// pm is marshalled as an IDispatch pointer, so at the interop level any COM-visible object
        /// is accepted and only the native side decides whether it is usable. assemblyId is
        /// unsigned but partId is signed. A managed uint id above int.MaxValue therefore has to be
        /// cast and arrives negative: for example, 3000000000 becomes -1294967296. Each DispId
        /// value here must keep matching the interface, because late-bound IDispatch callers locate
        /// members by that number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void InitializeProjModel([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId, int partId);
        
        /// <summary>
        /// partIds is a raw pointer that the marshaller passes through unchanged, and nParts is the
        /// only length the callee gets. Nothing on the managed side checks the buffer against that
        /// count. The caller must allocate or pin the memory, keep it valid for the whole call and
        /// free it afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void InitializeProjModelAssembly([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId, int nParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr partIds);
        
        /// <summary>
        /// Unlike the pointer-based assembly initializer, the part lists travel as collection
        /// interfaces. Each list carries its own length, so no separate count argument can disagree
        /// with the data. Both collections are passed by value as interface pointers, and the
        /// callee cannot swap them for other objects.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void InitializeProjModelAssemblyForBlkServer([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partIdList, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl origPartIdxList);
        
        /// <summary>
        /// updateFlag is an int, not a bool. The marshaller hands its value over unchanged, and
        /// what each value means is decided natively. The collection is an interface pointer the
        /// caller builds before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void SetActiveBodiesForProjModel([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl activeBodyRefIdIdList, int updateFlag);
        
        /// <summary>
        /// The path crosses as a BSTR. The outcome comes back in stat, which points at the caller's
        /// variable, so that variable keeps its earlier value unless the callee writes it. A failed
        /// HRESULT is thrown as an exception rather than stored in stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void LoadTetin([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tetinFile, ref int stat);
        
        /// <summary>
        /// There is no status argument. A failure shows up either as an exception from the HRESULT
        /// or, if the native side records it, through the error and warning queries on this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void WriteTetin([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string outTetinFile);
        
        /// <summary>
        /// Both lookup keys are unsigned, but the projection id comes back as a signed int in
        /// pj_id. This is the single-result form; GetProjIdsForTopo below returns a whole
        /// collection for the same key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GetProjIdForTopo(uint partId, uint topoId, ref int pj_id);
        
        /// <summary>
        /// pj_ids is passed by value as an interface pointer, so the callee can only work on the
        /// collection the caller supplies; it cannot hand back a new one. The caller therefore
        /// creates the collection before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void GetProjIdsForTopo(uint partId, uint topoId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pj_ids);
        
        /// <summary>
        /// The entity name is a structure passed by ref, so the callee fills the caller's variable
        /// in place, and stat carries the outcome separately.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void GetProjForTopo(uint partId, uint topoId, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// The key is the pair of dim and refId. GetProjForRefId takes the same pair and returns a
        /// name instead of an id. GetRefIdFromProj runs the mapping the other way, from dim and a
        /// projection id back to an unsigned ref id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void GetProjIdForRefId(int dim, uint refId, ref int pj_id);
        
        /// <summary>
        /// Takes the same key as GetProjIdForRefId, but writes an entity-name structure and a
        /// status instead of only an id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void GetProjForRefId(int dim, uint refId, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// This and GetProjIdent are lookups in opposite directions for one dim: a projection id
        /// in, a name out here; a BSTR name in, an id out there.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void GetProjName(int dim, int pj_id, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// The name goes in as a BSTR. The id comes back through pj_id, and there is no status
        /// argument to tell the caller that no match was found.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void GetProjIdent(int dim, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pj_name, ref int pj_id);
        
        /// <summary>
        /// loc is passed by ref even though it reads like an input position. The callee can
        /// therefore overwrite it as well as read it, so pass a copy if the original value must
        /// survive.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void GetProjCurveEndAt([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pj_crv_name, ref _sIcemHexaVertex loc, ref _sIcemEntityName end_pnt_name, ref int stat);
        
        /// <summary>
        /// The five count getters that follow all share one shape: a single ref int that receives
        /// the total. None of them takes a filter or returns a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void GetNumProjFamilies(ref int nfams);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void GetNumProjPoints(ref int npts);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void GetNumProjCurves(ref int ncurves);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void GetNumProjSurfaces(ref int nsurfs);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern void GetNumProjBodies(ref int nbodies);
        
        /// <summary>
        /// Both arrays are declared as C-style arrays of three doubles each, so allocate at least
        /// three elements in each. proj carries no OutAttribute. Whether values written into it
        /// reach the managed array therefore depends on the marshaller pinning the array rather
        /// than copying it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void ProjectPoint([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] loc, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] proj);
        
        /// <summary>
        /// Takes the same pair of three-double arrays as ProjectPoint. hexa_id is passed by value,
        /// not by ref, so the callee gets its own copy and cannot report anything back through it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void ProjectToEntity([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] loc, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] proj, _sIcemHexaIdent hexa_id);
        
        /// <summary>
        /// Takes only a signed part id and returns nothing beyond a possible exception. The caller
        /// confirms the result through the count queries afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void NewProjModel(int partId);
        
        /// <summary>
        /// facet_mesh is passed by ref, so the callee can both read it and write it. The resulting
        /// number is returned through pj_snum.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern void CreateMeshSurface([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string part_name, ref _sIcemHexaFacetMesh facet_mesh, ref int pj_snum);
        
        /// <summary>
        /// SetSCObjectId and GetSCObjectId use the same key, dim plus pj_id. The setter takes
        /// version and value by value; the getter returns the same two fields through refs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern void SetSCObjectId(int dim, int pj_id, int scid_version, int scid_value);
        
        /// <summary>
        /// Both outputs are refs into the caller's variables, and there is no status. A key with
        /// nothing stored leaves whatever the callee chooses to write.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void GetSCObjectId(int dim, int pj_id, ref int scid_version, ref int scid_value);
        
        /// <summary>
        /// The flag comes back as an int. SetIcemErrorWarningDisplayed takes no argument, so it can
        /// set only one fixed state, and nothing on this class passes an explicit value to reset
        /// it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void GetIcemErrorWarningDisplayed(ref int displayed);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void SetIcemErrorWarningDisplayed();
        
        /// <summary>
        /// Two ints, problemIdx and count, select the entry, and the result is one projection id
        /// through a ref. Which index base they use is decided natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void GetIcemFailedProjId(int problemIdx, int count, ref int projId);
        
        /// <summary>
        /// The structure goes by ref so that the callee can fill the caller's variable.
        /// CreateMultiZoneBlocking and CreateSurfaceBlocking take the same structure type without
        /// ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void ResetIcemHexaBlockingParams(ref _sIcemHexaBlockingParams blockingParams);
        
        /// <summary>
        /// blockingParams is passed by value here, so the callee reads the caller's settings but
        /// cannot change them. The outcome comes back only through stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void CreateMultiZoneBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);
        
        /// <summary>
        /// Same signature as CreateMultiZoneBlocking, a parameter structure by value plus a status
        /// ref, for the surface variant.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void CreateSurfaceBlocking(_sIcemHexaBlockingParams blockingParams, ref int stat);
        
        /// <summary>
        /// Takes no arguments and returns nothing. Whether it can interrupt a running call from
        /// another thread depends on the native object and its COM apartment, not on this wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern void Stop();
        
        /// <summary>
        /// message is an in/out BSTR. The current managed string is converted on the way in, and
        /// the returned BSTR is converted back into the same variable, so a polling loop can reuse
        /// one string variable on every call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern void GetProgress(ref int percent, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string message);
        
        /// <summary>
        /// The percentage is a plain int. No range check happens on the managed side, so values
        /// outside 0 to 100 reach the native object unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void SetProgress(int percent);
        
        /// <summary>
        /// The total returned here is the bound for the index passed to GetIcemErrorWarning.
        /// Whether that index starts at 0 or 1 is set natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern void GetNumberOfIcemErrorWarnings(ref int number);
        
        /// <summary>
        /// The parameter named count selects which message is read, and the message structure is
        /// filled through a ref. Looping it from the first index to the total from
        /// GetNumberOfIcemErrorWarnings walks all the messages.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern void GetIcemErrorWarning(int count, ref _sIcemMsg error);
        
        /// <summary>
        /// The command text goes in as one BSTR and is interpreted natively. Only an int status
        /// comes back; ProcessHexaCommandWithMessage also returns the error text, and
        /// ProcessHexaCommandEZ returns the status as its result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern void ProcessHexaCommand([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string cmd, ref int status);
        
        /// <summary>
        /// The box is passed as text, not as numbers, so its format is parsed natively. There is no
        /// status argument to report a parse failure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern void CreateBoxBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bbox);
        
        /// <summary>
        /// Writing has no status argument, while LoadBlocking does. A failed write is visible only
        /// as an exception or through the error and warning queries.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern void WriteBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string outBlkFile);
        
        /// <summary>
        /// The input path goes in as a BSTR, and the outcome comes back through stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern void LoadBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string inBlkFile, ref int stat);
        
        /// <summary>
        /// Takes no arguments. Any ids, counts or interface pointers obtained earlier may refer to
        /// native data this call releases, so fetch them again afterwards rather than reusing them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern void ReleaseMemory();
        
        /// <summary>
        /// The edge structure goes by ref and the split parameter as a double. Because of the ref,
        /// the callee may update the caller's edge value as well as reading it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(43)]
        public virtual extern void SplitEdge(ref _sIcemHexaEdge hexa_edge, double par, ref int status);
        
        /// <summary>
        /// seg_num selects the segment, and loc goes by ref, so the callee can adjust the point it
        /// stores and hand it back.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(44)]
        public virtual extern void SetEdgePoint(ref _sIcemHexaEdge hexa_edge, int seg_num, ref _sIcemHexaVertex loc, ref int stat);
        
        /// <summary>
        /// remove_all is an int flag, and the edge goes by ref. When the flag makes the edge
        /// irrelevant, the caller still has to pass an edge variable, because a ref argument cannot
        /// be omitted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(45)]
        public virtual extern void RemoveASFParsFromEdges(int remove_all, ref _sIcemHexaEdge hexa_edge, ref int stat);
        
        /// <summary>
        /// Writes the blocking mesh to the named file and reports through stat. Unlike
        /// WriteBlocking, the outcome of this write is visible as a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(46)]
        public virtual extern void WriteBlockingMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string blklkMeshFile, ref int stat);
        
        /// <summary>
        /// Loads from the named file, with the outcome in stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(47)]
        public virtual extern void LoadBlockingMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string blkMeshFile, ref int stat);
        
        /// <summary>
        /// Adds err_msg, an in/out BSTR, to the ProcessHexaCommand signature. Whatever string the
        /// caller passes in is replaced by the returned text, so a fresh variable per call keeps
        /// messages from different commands apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(48)]
        public virtual extern void ProcessHexaCommandWithMessage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string cmd, ref int status, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string err_msg);
        
        /// <summary>
        /// The message structure goes by ref, so the callee can both identify the entry from it and
        /// rewrite it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(49)]
        public virtual extern void ClearIcemErrorWarning(ref _sIcemMsg error);
        
        /// <summary>
        /// Returns the dimension as an int through a ref. There is no status, so an empty blocking
        /// still yields whatever value the callee writes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        public virtual extern void GetBlockingDimension(ref int dimension);
        
        /// <summary>
        /// matl_fams is a raw buffer the caller owns, and nfams_max is passed next to it as a
        /// separate int. Nothing here ties the buffer's size to that value, and nmatl_fams comes
        /// back through a ref. GetBlockMatlFamiliesEx returns the same kind of list through a
        /// collection instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        public virtual extern void GetBlockMatlFamilies(int nfams_max, global::System.IntPtr matl_fams, ref int nmatl_fams);
        
        /// <summary>
        /// The collection form of GetBlockMatlFamilies. The caller creates the collection, and its
        /// own length replaces the capacity and count pair.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        public virtual extern void GetBlockMatlFamiliesEx([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl matlFamList);
        
        /// <summary>
        /// The family is selected by an int, and the active state comes back as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        public virtual extern void GetMatlFamilyActive(int fam, ref int active);
        
        /// <summary>
        /// The new family number is returned through a ref. NewBodyMatlFamily does the same but
        /// also takes a current family as input.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern void NewMatlFamily(ref int new_fam);
        
        /// <summary>
        /// The requested name goes in as a BSTR, and the stored name comes back separately in
        /// new_name. Callers that need the name actually held should read it from new_name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        public virtual extern void SetMatlFamilyName(int matl_fam, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string name, ref _sIcemEntityName new_name);
        
        /// <summary>
        /// Returns a name structure for the family through a ref, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        public virtual extern void GetMatlBodyName(int matl_fam, ref _sIcemEntityName body_name);
        
        /// <summary>
        /// color is an unsigned int, and set_from_sc is a separate int flag. SetMatlFamilyColor
        /// takes the same uint type, so a value read here can be passed back unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        public virtual extern void GetMatlFamilyColor(int fam, ref uint color, ref int set_from_sc);
        
        /// <summary>
        /// The color is passed as a uint, in the same form GetMatlFamilyColor returns it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        public virtual extern void SetMatlFamilyColor(int fam, uint color);
        
        /// <summary>
        /// The super entity accessors below come in pairs: a ref count getter followed by a getter
        /// that takes an index and a ref structure. GetNumSuperNodesEZ and its siblings return the
        /// same kind of count as a return value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        public virtual extern void GetNumSuperNodes(ref int nnodes);
        
        /// <summary>
        /// The index selects one node, and its data comes back in a vertex structure by ref. There
        /// is no status, so an index outside the count's range is handled only natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        public virtual extern void GetSuperNode(int index, ref _sIcemHexaVertex vert);
        
        /// <summary>
        /// Count of super edges, the bound for the index passed to GetSuperEdge.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern void GetNumSuperEdges(ref int nedges);
        
        /// <summary>
        /// Fills an edge structure for the given index through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(62)]
        public virtual extern void GetSuperEdge(int index, ref _sIcemHexaEdge edge);
        
        /// <summary>
        /// The count depends on opts, but GetSuperFace takes no opts. The index range GetSuperFace
        /// accepts is therefore set natively and is not tied to the filter used here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(63)]
        public virtual extern void GetNumSuperFaces(eIcemHexaFaceType opts, ref int nfaces);
        
        /// <summary>
        /// Fills a face structure for the given index through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern void GetSuperFace(int index, ref _sIcemHexaFace hexa_face);
        
        /// <summary>
        /// verts is a raw buffer owned by the caller, and nverts is the only length the callee
        /// sees. The buffer has to stay valid until the call returns.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern void GetSuperFaceLoop(ref _sIcemHexaFace hexa_face, int nverts, global::System.IntPtr verts);
        
        /// <summary>
        /// do_projection is an int flag. The triangles come back in a facet mesh structure filled
        /// through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(66)]
        public virtual extern void GetSuperFaceTriangles(int index, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        /// <summary>
        /// Count of super blocks, the bound for the index passed to GetSuperBlock.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(67)]
        public virtual extern void GetNumSuperBlocks(ref int nblocks);
        
        /// <summary>
        /// Fills a block structure for the given index through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(68)]
        public virtual extern void GetSuperBlock(int index, ref _sIcemHexaBlock block);
        
        /// <summary>
        /// Takes curr_fam as input and returns the new family through new_fam, in contrast to
        /// NewMatlFamily, which takes no input.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(69)]
        public virtual extern void NewBodyMatlFamily(int curr_fam, ref int new_fam);
        
        /// <summary>
        /// The SBlock and UBlock accessors follow the same count and index pattern, but their
        /// indexed getters also return a status. GetNumSBlocksEZ and GetNumUBlocksEZ return these
        /// counts directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(70)]
        public virtual extern void GetNumSBlocks(ref int nsblocks);
        
        /// <summary>
        /// The structure is filled through a ref, and stat reports whether that index produced
        /// data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(71)]
        public virtual extern void GetSBlock(int index, ref _sIcemHexaSBlock hexa_sblock, ref int stat);
        
        /// <summary>
        /// top and do_projection are int flags passed by value, and the triangles come back in a
        /// facet mesh structure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(72)]
        public virtual extern void GetSBlockFaceTriangles(int index, int top, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        /// <summary>
        /// Count of UBlocks, the bound for the index passed to GetUBlock.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(73)]
        public virtual extern void GetNumUBlocks(ref int nublocks);
        
        /// <summary>
        /// Same shape as GetSBlock: structure by ref plus a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(74)]
        public virtual extern void GetUBlock(int index, ref _sIcemHexaUBlock hexa_ublock, ref int stat);
        
        /// <summary>
        /// The curve name goes in as a BSTR, and the composite curve's name comes back in a
        /// structure, with a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(75)]
        public virtual extern void FindCompCurve([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pj_crv_name, ref _sIcemEntityName comp_crv_name, ref int stat);
        
        /// <summary>
        /// Looks up by an int id instead of by name, and returns the name structure and a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(76)]
        public virtual extern void GetCompCurveName(int comp_crv_id, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// The count returned here tells the caller how large a buffer to pass to GetCompSubCurves.
        /// For example, a count of 4 needs room for four entries.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(77)]
        public virtual extern void GetNumCompSubCurves(int pj_crv_id, ref int nsub_curves);
        
        /// <summary>
        /// sub_curves is a caller-owned raw buffer, and nsub_curves is the only size the callee
        /// gets. Fetch the count first, allocate, and keep the memory valid for the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(78)]
        public virtual extern void GetCompSubCurves(int pj_crv_id, int nsub_curves, global::System.IntPtr sub_curves);
        
        /// <summary>
        /// The vertex is selected by an int number, and the association comes back in an ident
        /// structure, with a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(79)]
        public virtual extern void GetVertexAssoc(int vnum, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        /// <summary>
        /// Returns the location of node num in a vertex structure. There is no status argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(80)]
        public virtual extern void GetNodeLoc(int num, ref _sIcemHexaVertex vert);
        
        /// <summary>
        /// Both the edge and the ident structure go by ref, so the input edge may also be rewritten
        /// by the callee.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(81)]
        public virtual extern void GetEdgeAssoc(ref _sIcemHexaEdge edge, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        /// <summary>
        /// Fills an edge curve structure for the given edge, with a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(82)]
        public virtual extern void GetEdgeCurve(ref _sIcemHexaEdge edge, ref _sIcemHexaEdgeCurve hexa_ecurve, ref int stat);
        
        /// <summary>
        /// Selected by an index alone, with no edge argument. Which curve the index refers to
        /// depends on native state, not on an argument of this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(83)]
        public virtual extern void GetEdgeCurveSeg(int index, ref _sIcemHexaVertex mid_pnt, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        /// <summary>
        /// The shape type is an enum passed by value, and the result fills an edge shape structure
        /// by ref. That structure is then handed to GetEdgeShapeSubEdgeInfo and
        /// GetEdgeShapeSubEdgePoint, and ResetEdgeShape takes it as well.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(84)]
        public virtual extern void GetEdgeShape(ref _sIcemHexaEdge hexa_edge, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);
        
        /// <summary>
        /// Takes the shape structure by ref, so the caller's variable is what gets reset. Other
        /// copies of the structure are not affected.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(85)]
        public virtual extern void ResetEdgeShape(ref _sIcemEdgeShape hexa_edge_shape);
        
        /// <summary>
        /// For one sub-edge, returns a start index, a point count and a dim, plus a status. The
        /// numPts value is the natural bound for the ptIdx argument of GetEdgeShapeSubEdgePoint,
        /// which takes the same structure and sub-edge index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(86)]
        public virtual extern void GetEdgeShapeSubEdgeInfo(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, ref int startIdx, ref int numPts, ref int dim, ref int stat);
        
        /// <summary>
        /// The point comes back in an array declared as three doubles, so allocate at least three
        /// elements. As with ProjectPoint, the array carries no OutAttribute, so whether the
        /// written values are visible depends on pinning.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(87)]
        public virtual extern void GetEdgeShapeSubEdgePoint(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, int ptIdx, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pnt, ref int stat);
        
        /// <summary>
        /// Takes the face itself instead of an index, and otherwise matches GetSuperFaceTriangles:
        /// a projection flag and a facet mesh filled by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(88)]
        public virtual extern void GetFaceTriangles(ref _sIcemHexaFace hexa_face, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        /// <summary>
        /// Returns the source edge and a double factor through refs, with a status. When stat
        /// reports no link, the caller should not rely on the other outputs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(89)]
        public virtual extern void GetLinkedEdgeInfo(ref _sIcemHexaEdge hexa_edge, ref _sIcemHexaEdge hexa_source_edge, ref double factor, ref int stat);
        
        /// <summary>
        /// Takes no arguments, unlike SetMeshParams2, which receives an explicit parameter
        /// structure.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(90)]
        public virtual extern void SetMeshParams();
        
        /// <summary>
        /// Takes the parameter structure by ref. GetDefaultMeshParams fills a structure of the same
        /// type, so defaults can be read, changed and passed back here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(91)]
        public virtual extern void SetMeshParams2(ref _sIcemHexaMeshParams hexa_mesh_params);
        
        /// <summary>
        /// Fills the caller's structure by ref, so create the variable first and then pass it in.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(92)]
        public virtual extern void GetDefaultMeshParams(ref _sIcemHexaMeshParams hexa_mesh_params);
        
        /// <summary>
        /// Returns three values through refs: a status, a failure structure, and was_up_to_date. A
        /// caller that needs the failure details must keep the failure structure after the call;
        /// CreateMeshEZ returns a single int and omits the rest.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(93)]
        public virtual extern void CreateMesh(ref int stat, ref _sIcemHexaMeshingFailureInfo meshing_failures_out, ref int was_up_to_date);
        
        /// <summary>
        /// Sets a default mesh type as an int, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(95)]
        public virtual extern void SetDefaultUBMeshType(int meshType);
        
        /// <summary>
        /// The block is selected by number, and the chosen type comes back through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(96)]
        public virtual extern void GetDefaultOrSelectedUBMeshType(int ublockNumber, ref int meshType);
        
        /// <summary>
        /// Same shape as GetDefaultOrSelectedUBMeshType, but keyed by an sblock number and
        /// reporting a face type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(97)]
        public virtual extern void GetDefaultOrSelectedUnstructFaceType(int sblockNumber, ref int meshType);
        
        /// <summary>
        /// n goes to the native side unchanged; the managed side does no range check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(98)]
        public virtual extern void SetNProc(int n);
        
        /// <summary>
        /// Takes the face by ref and returns the type through a ref, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(99)]
        public virtual extern void GetDefaultOrSelectedMappedFaceType(ref _sIcemHexaFace hexa_face, ref int meshType);
        
        /// <summary>
        /// Resets a failure structure through a ref, such as the one CreateMesh fills.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void ResetMeshingFailures(ref _sIcemHexaMeshingFailureInfo meshing_failures);
        
        /// <summary>
        /// The meshed face count; GetNumMeshedFacesInMatl returns the same kind of count for one
        /// material id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void GetNumMeshedFaces(ref int nfaces);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void GetNumMeshedFacesInMatl(int matlId, ref int nfaces);
        
        /// <summary>
        /// Fills a face structure for the given index through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void GetMeshedFace(int index, ref _sIcemHexaFace hexa_face);
        
        /// <summary>
        /// The element count for one face is returned through a ref. It bounds the index passed to
        /// GetFaceElement and the window passed to GetFaceElements.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void GetNumFaceElements(ref _sIcemHexaFace hexa_face, ref int nface_elems);
        
        /// <summary>
        /// Reads a single element per call, selected by index alone. The face it belongs to is not
        /// an argument here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void GetFaceElement(int index, ref _sIcemHexaFaceElement face_el);
        
        /// <summary>
        /// Fills one array structure with up to max_nelems elements, starting at from_index,
        /// instead of making one call per element as GetFaceElement does. This cuts the number of
        /// interop round trips.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void GetFaceElements(int from_index, int max_nelems, ref _sIcemHexaFaceElementArray face_els);
        
        /// <summary>
        /// Reports only a status. The computed data is read afterwards through GetMeshInfo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern void ComputePreMeshInfo(ref int stat);
        
        /// <summary>
        /// Fills a mesh info structure by ref and reports a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern void GetMeshInfo(ref _sIcemHexaMeshInfo mesh_info_out, ref int stat);
        
        /// <summary>
        /// The cut plane structure goes by ref, and the element count comes back in ncutp_elems.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void GetNumCutPlaneElements(ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);
        
        /// <summary>
        /// Adds a material id in front of the arguments of GetNumCutPlaneElements, so the count
        /// covers a single material.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern void GetNumCutPlaneElementsInMatl(int matlId, ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);
        
        /// <summary>
        /// Selected by an index alone, and fills an element structure. The plane used comes from
        /// native state, not from this call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void GetCutPlaneElement(int index, ref _sIcemHexaElement hexa_el);
        
        /// <summary>
        /// Returns the flag as an int. CreateMesh also returns a was_up_to_date value through its
        /// own ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(112)]
        public virtual extern void IsBlockingMeshUpToDate(ref int is_up_to_date);
        
        /// <summary>
        /// Returns a single int flag through a ref, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(113)]
        public virtual extern void GetIndicesShouldLookGood(ref int indicesLookGood);
        
        /// <summary>
        /// Resets the caller's edge mesh parameter structure through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(114)]
        public virtual extern void ResetEdgeMeshParams(ref _sIcemEdgeMeshParams edgeMeshParams);
        
        /// <summary>
        /// The edge is named by its two node numbers, and its parameters come back in the
        /// structure, with a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(115)]
        public virtual extern void GetEdgeMeshParams(int nodeNum1, int nodeNum2, ref _sIcemEdgeMeshParams edgeMeshParams, ref int stat);
        
        /// <summary>
        /// Also keyed by two node numbers, and returns two ints, dim and ind, through refs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(116)]
        public virtual extern void GetEdgeNodeDim(int n1, int n2, ref int dim, ref int ind);
        
        /// <summary>
        /// Takes three node numbers, the node and two neighbours, and returns the angle as a
        /// double.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(117)]
        public virtual extern void GetAngleAtEdgeNode(int nodeNum, int ngh1Num, int ngh2Num, ref double angle);
        
        /// <summary>
        /// buckets is declared as a C-style array of 100 ints, while n_buckets is passed as a
        /// separate value that nothing here compares with the array. The limits are doubles, and
        /// the ratios come back through refs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(118)]
        public virtual extern void ComputeMeshQualityHistogram(eIcemHexaQualityType criterion, double min_val, double max_val, int matlId, int maxElems, ref double min_ratio, ref double max_ratio, int n_buckets, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=100)] int[] buckets);
        
        /// <summary>
        /// The ratio limits here are floats, while the histogram uses doubles, so double values
        /// must be narrowed, with some loss of precision, before being passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(119)]
        public virtual extern void GetNumElementsQuality(eIcemHexaQualityType criterion, float ratio_min, float ratio_max, int matlId, ref int n_elems);
        
        /// <summary>
        /// Fills an element structure for the given index, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        public virtual extern void GetElementQuality(int index, ref _sIcemHexaElement hexa_el);
        
        /// <summary>
        /// The surface is named by a BSTR, and its state comes back as an enum through a ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(121)]
        public virtual extern void GetSurfaceMeshedState([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pj_srf_name, ref eIcemHexaMeshedState meshed_state);
        
        /// <summary>
        /// Takes only the surface name and returns nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(122)]
        public virtual extern void ResetSurfaceMeshedState([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pj_srf_name);
        
        /// <summary>
        /// The setting is passed as an int, and GetProjectToBspline reads it back as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(123)]
        public virtual extern void SetProjectToBspline(int projectToBspline);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(124)]
        public virtual extern void GetProjectToBspline(ref int projectToBspline);
        
        /// <summary>
        /// writeAssocInfoOpts is an int passed unchanged, and the outcome comes back through stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(125)]
        public virtual extern void WriteUnstructMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string outDomainFile, int writeAssocInfoOpts, ref int stat);
        
        /// <summary>
        /// orginalPartRefIds and occurrencePartRefIds are two raw buffers sized by one nParts
        /// count, so both must hold that many entries. transMat is declared as 16 doubles, a 4 by 4
        /// matrix whose element order is set natively. assocTol goes by ref, so the callee may
        /// change the caller's tolerance.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(126)]
        public virtual extern void DomainToAssemblyMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object assemblyMeshPtr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, int nParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr orginalPartRefIds, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr occurrencePartRefIds, ref double assocTol, ref int status);
        
        /// <summary>
        /// The log file path goes in as a BSTR. PrintToLog writes single lines to the log.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(127)]
        public virtual extern void Log([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string logFile);
        
        /// <summary>
        /// Each call passes one BSTR line, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(128)]
        public virtual extern void PrintToLog([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string line);
        
        /// <summary>
        /// Several files go in through one BSTR with nFiles as the count. How names are separated
        /// inside that string is decided natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(129)]
        public virtual extern void WriteCombinedUnstructMesh(int nFiles, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string meshFiles, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string outDomainFile, ref int stat);
        
        /// <summary>
        /// bodyRefIds is a caller-owned raw buffer sized by nBodies, and the assembly mesh goes as
        /// an IDispatch pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(130)]
        public virtual extern void RemoveBodyMeshesFromAssemblyMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object assemblyMeshPtr, int nBodies, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr bodyRefIds, ref int stat);
        
        /// <summary>
        /// Transforms a domain file in place by name, with the same 16-double matrix layout as
        /// DomainToAssemblyMesh.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(131)]
        public virtual extern void TransformDomain([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, ref int stat);
        
        /// <summary>
        /// Takes two objects as IDispatch pointers and reports through status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(132)]
        public virtual extern void BlockingMeshToHydraRegionMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object regMeshConfigPtr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object assemblyMeshPtr, ref int status);
        
        /// <summary>
        /// Unlike RemoveBodyMeshesFromAssemblyMesh, the body ids travel in a collection and the
        /// call is scoped by a signed part ref id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(133)]
        public virtual extern void RemoveBodyMeshesFromRegionMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object regMeshConfigPtr, int partRefId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyRefIds, ref int status);
        
        /// <summary>
        /// Uses collections instead of raw buffers, so each list carries its own length. assocTol
        /// is passed by value here, unlike the ref tolerance in DomainToAssemblyMesh, so it cannot
        /// be changed by the callee. initialize and finalize are int flags, and the outcome comes
        /// back in error instead of stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(134)]
        public virtual extern void DomainToRegionMesh([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object regMeshConfigPtr, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string domainFile, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl orginalPartRefIds, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl occurrencePartRefIds, int initialize, int finalize, double assocTol, ref int error);
        
        /// <summary>
        /// Fills the caller's collection with part ref ids; create the collection before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(135)]
        public virtual extern void GetScopedPartRefIdsFromFamilyNames([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partRefIdList);
        
        /// <summary>
        /// The setting is written as an int, and GetProcessNamedSelections returns it as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(136)]
        public virtual extern void SetProcessNamedSelections(int newVal);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(137)]
        public virtual extern void GetProcessNamedSelections(ref int outVal);
        
        /// <summary>
        /// Results go into the caller's collection, keyed by one family id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(138)]
        public virtual extern void FindFamiliesWithSameNamedSelection(int famId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sameNSFamIdList);
        
        /// <summary>
        /// The undo members take no arguments, except UndoSuspended. The recorded history lives
        /// entirely in the native object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(141)]
        public virtual extern void StartUndo();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(142)]
        public virtual extern void StopUndo();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(143)]
        public virtual extern void ClearUndo();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(144)]
        public virtual extern void Undo();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(145)]
        public virtual extern void Redo();
        
        /// <summary>
        /// UndoGroupBegin and UndoGroupEnd form a pair. An exception between them skips the end
        /// call unless the caller puts it in a finally block.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(146)]
        public virtual extern void UndoGroupBegin();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(147)]
        public virtual extern void UndoGroupEnd();
        
        /// <summary>
        /// SuspendUndo and ResumeUndo form a pair, and UndoSuspended reports the current state as
        /// an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(148)]
        public virtual extern void SuspendUndo();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(149)]
        public virtual extern void UndoSuspended(ref int state);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(150)]
        public virtual extern void ResumeUndo();
        
        /// <summary>
        /// Three lists each travel as a count followed by a raw pointer: added, deleted and changed
        /// part ids. Each pointer must cover the count just before it, and all three buffers stay
        /// owned by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(160)]
        public virtual extern void UpdateProjModelAssembly([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId, int nAddedParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr addedPartIds, int nDeletedParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr deletedPartIds, int nChangedParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr changedPartIds);
        
        /// <summary>
        /// The entity count is declared up front, and entries are then added one structure per call
        /// with AddPMEntityIDsToList.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(161)]
        public virtual extern void InitializePMEntityIDsList(int nEntities);
        
        /// <summary>
        /// entityIDs is passed by value, so each call hands over a copy, and the outcome comes back
        /// in stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(162)]
        public virtual extern void AddPMEntityIDsToList(_sIcemPMEntityIDs entityIDs, ref int stat);
        
        /// <summary>
        /// Takes the same model object and assembly id as the other initializers, with no part
        /// list.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(163)]
        public virtual extern void InitializePartManager([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId);
        
        /// <summary>
        /// activePartIds is a raw buffer sized by nActiveParts and owned by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(164)]
        public virtual extern void SetupPartManager([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pm, uint assemblyId, int nActiveParts, [global::System.Runtime.InteropServices.InAttribute()] global::System.IntPtr activePartIds);
        
        /// <summary>
        /// The names come back as one BSTR through an in/out ref. Splitting it into separate names
        /// depends on a format set natively.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(165)]
        public virtual extern void GetNamesOfSurfsWithModifiedUVs([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string names_string);
        
        /// <summary>
        /// The entity is named by dim and a BSTR, and the target selection name is a second BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(166)]
        public virtual extern void MoveToNamedSelectionFamily(int dim, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string entity_name, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ns_name);
        
        /// <summary>
        /// Takes both the old and the new selection names, plus the dim and the entity name, with
        /// no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(167)]
        public virtual extern void ChangeRemoveNamedSelectionInFamilyName(int dim, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string entity_name, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string old_ns_name, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string new_ns_name);
        
        /// <summary>
        /// Brackets the named-selection calls with EndProcessNamedSelection. An exception between
        /// them skips the end call unless the caller uses finally.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(168)]
        public virtual extern void StartProcessNamedSelection();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(169)]
        public virtual extern void EndProcessNamedSelection();
        
        /// <summary>
        /// Mirrors GetProjIdForRefId: dim plus a projection id in, an unsigned ref id out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(170)]
        public virtual extern void GetRefIdFromProj(int dim, int pj_id, ref uint ref_id);
        
        /// <summary>
        /// Returns both the family name and its id through refs, with a status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(171)]
        public virtual extern void GetFamilyNameAndIdent(int dim, int pj_id, ref _sIcemEntityName fam_name, ref int fam_id, ref int stat);
        
        /// <summary>
        /// The family is keyed by an int id, while GetProjIdsPerDimInFamily keys it by name. The
        /// result is one BSTR through a plain ref, which marshals both ways by default.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(172)]
        public virtual extern void GetProjNamesPerDimInFamily(int famId, int dim, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string names_string);
        
        /// <summary>
        /// The family is keyed by a BSTR name, and the ids go into the caller's collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(173)]
        public virtual extern void GetProjIdsPerDimInFamily([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string familyName, int dim, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl projIdsList);
        
        /// <summary>
        /// Takes no arguments. Reset2DInflationParams is the separate reset for the 2D parameters.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(181)]
        public virtual extern void ResetInflationParams();
        
        /// <summary>
        /// The parameter structure goes by ref. just_update and use_sfbgrid are int flags, and
        /// sourceIdsNoOrigInfl is a collection the caller supplies.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(182)]
        public virtual extern void SetInflationParams(ref _sIcemHexaInflationParams infl_params, int just_update, int use_sfbgrid, ref int stat, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceIdsNoOrigInfl);
        
        /// <summary>
        /// Returns two ints through refs: a surface count and an any_changed flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(183)]
        public virtual extern void CheckInflationParams(ref int ninfl_surfs, ref int any_changed);
        
        /// <summary>
        /// Reports only through stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(184)]
        public virtual extern void CreateInflation(ref int stat);
        
        /// <summary>
        /// delete_all is an int flag. any_changed comes back through a ref, and the collection is
        /// passed as in SetInflationParams.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(185)]
        public virtual extern void UpdateInflation(int delete_all, ref int any_changed, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceIdsNoOrigInfl);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(186)]
        public virtual extern void Reset2DInflationParams();
        
        /// <summary>
        /// Takes a file path as a BSTR and reports through stat.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(191)]
        public virtual extern void LinearQuadratic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string p_uns_file, ref int stat);
        
        /// <summary>
        /// Passes a name as a BSTR, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(200)]
        public virtual extern void SetRemoteBlockingName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string remBlkName);
        
        /// <summary>
        /// The source blocking goes as an IDispatch pointer, and the transform uses the 16-double
        /// matrix layout of TransformDomain.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(211)]
        public virtual extern void CopyTransformBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIcemHexaBlk, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] double[] transMat, ref int stat);
        
        /// <summary>
        /// The tolerance is a float, not a double, so double values are narrowed when passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(212)]
        public virtual extern void MergeBlockings([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIcemHexaBlk, float rel_toler, ref int stat);
        
        /// <summary>
        /// The model comes back as an IUnknown wrapped in a runtime callable wrapper through a ref
        /// object. The caller casts it to the interface it needs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(213)]
        public virtual extern void GetProjModel([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object this_pj_model);
        
        /// <summary>
        /// Returns the blocking the same way as GetProjModel, as an IUnknown inside a ref object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(214)]
        public virtual extern void GetBlocking([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object this_blk);
        
        /// <summary>
        /// Takes a surface id and a side, both ints, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(220)]
        public virtual extern void SetPeriodicSurface(int surfId, int side);
        
        /// <summary>
        /// SetCurveDormant is keyed by a curve id alone, while SetDormant also takes a dim.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(230)]
        public virtual extern void SetCurveDormant(int curveId, int flag);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(231)]
        public virtual extern void SetDormant(int dim, int pointId, int flag);
        
        /// <summary>
        /// Three ints go to the native side unchanged, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(250)]
        public virtual extern void SetMappedVertexTypeOnSurface(int surf, int type, int projid);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(251)]
        public virtual extern void SetMappedControlOnSurface(int surf, int elementShape, int nDiv, int meshType);
        
        /// <summary>
        /// All four settings are ints passed unchanged, with no status.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(260)]
        public virtual extern void SetMultizoneParamsOnBody(int body, int mappingType, int freeMeshType, int elementShape2D);
        
        /// <summary>
        /// The body is keyed by an unsigned ref id, and the size is a double.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(261)]
        public virtual extern void SetSweepMeshSize(uint bodyRefId, double size);
        
        /// <summary>
        /// The body is named by a BSTR, and its info structure goes by ref. ResetBodyInfo resets a
        /// structure of the same type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(262)]
        public virtual extern void SetFamilyWithBodyInfo([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bodyNname, ref _sIcemHexaBodyInfo bodyInfo);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(263)]
        public virtual extern void ResetBodyInfo(ref _sIcemHexaBodyInfo bodyInfo);
        
        /// <summary>
        /// The two vertex numbers go in, and the volume ids go into the caller's collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(270)]
        public virtual extern void GetVolumeBlocksFromVertices(int n1, int n2, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl volumeIdList);
        
        /// <summary>
        /// Same signature as SplitEdge, an edge by ref, a double parameter and a status, for the
        /// preview path.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(280)]
        public virtual extern void InitializeSplitGridPreview(ref _sIcemHexaEdge hexa_edge, double par, ref int status);
        
        /// <summary>
        /// Takes a face instead of an edge, and otherwise follows GetEdgeShape: a shape type enum
        /// and an edge shape structure filled by ref.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(281)]
        public virtual extern void GetFaceSplitEdgePreview(ref _sIcemHexaFace hexa_face, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);
        
        /// <summary>
        /// The EZ counters return the count as the method result, which the runtime takes from the
        /// COM out-value. A failed HRESULT still throws.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1010)]
        public virtual extern int GetNumSuperNodesEZ();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1011)]
        public virtual extern int GetNumSuperEdgesEZ();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1012)]
        public virtual extern int GetNumSuperFacesEZ();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1013)]
        public virtual extern int GetNumSuperBlocksEZ();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1014)]
        public virtual extern int GetNumSBlocksEZ();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1015)]
        public virtual extern int GetNumUBlocksEZ();
        
        /// <summary>
        /// Returns the status as the result, in place of ProcessHexaCommand's ref status, and gives
        /// no message text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1016)]
        public virtual extern int ProcessHexaCommandEZ([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string cmd);
        
        /// <summary>
        /// Returns a single int, leaving out the failure structure and up-to-date flag that
        /// CreateMesh provides.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1020)]
        public virtual extern int CreateMeshEZ();
        
        /// <summary>
        /// Both callbacks are passed as IUnknown pointers. A managed object passed here reaches
        /// native code through a COM callable wrapper, so it must implement whatever interfaces the
        /// native side queries for. The int result is returned directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
        public virtual extern int SetSizeFunctionCallbacks([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pGetSFSizeAtLoc, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pAddSourcesToSF);
    }
}
#pragma warning restore 1591
