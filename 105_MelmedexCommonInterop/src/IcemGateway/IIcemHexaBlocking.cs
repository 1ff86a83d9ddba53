/*
 * Declares the managed side of a native COM server's operations on projection models, blockings,
 * meshes, inflation, named selections and undo. Calls go through the COM runtime into native code.
 * Almost every member returns void and hands its results back through ref parameters, status
 * integers, caller-supplied buffers or collection objects. Only the EZ-suffixed members and
 * SetSizeFunctionCallbacks return an int. Counts come from GetNum... methods that sit beside
 * getters taking an index, and text crosses the boundary as BSTRs.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport means .NET supplies no implementation: an instance only comes from a COM object
    /// cast to this interface, and the GUID must equal the server's interface id. Because the
    /// interface is dual, early-bound calls use vtable slots in declaration order, and late-bound
    /// calls use the DispId values. Reordering, inserting or removing members, or changing a
    /// DispId, therefore breaks binding. No member sets PreserveSig, so a failing HRESULT arrives
    /// as a COMException rather than as a return value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("ac5868f4-4150-4738-9aa6-2c19f9d71a66")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IIcemHexaBlocking
    {
        
        /// <summary>
        /// The pm argument is marshaled as an IDispatch pointer and sent in one direction only.
        /// assemblyId is unsigned while partId is signed, so ids taken from the uint-based lookups
        /// further down need an explicit conversion before they are passed here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        void InitializeProjModel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId, int partId);
        
        /// <summary>
        /// partIds is a raw address that the marshaler passes through without copying or checking,
        /// and nParts is its only length. The caller must allocate and fill that many ids and keep
        /// the memory valid, for example as a pinned array or as unmanaged memory, until the call
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        void InitializeProjModelAssembly([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId, int nParts, [System.Runtime.InteropServices.In()] System.IntPtr partIds);
        
        /// <summary>
        /// Unlike the pointer form above, both id lists arrive as collection objects marshaled as
        /// COM interfaces. [In] means the caller's references are not replaced on return.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        void InitializeProjModelAssemblyForBlkServer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partIdList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl origPartIdxList);
        
        /// <summary>
        /// The id list is a collection object passed in, and updateFlag is a plain integer flag
        /// with no named values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void SetActiveBodiesForProjModel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl activeBodyRefIdIdList, int updateFlag);
        
        /// <summary>
        /// The tetin path goes out as a BSTR. stat is a ref int, so C# requires the caller's
        /// variable to be assigned before the call, and the server writes its status back into that
        /// same variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void LoadTetin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string tetinFile, ref int stat);
        
        /// <summary>
        /// WriteTetin has no status parameter, so a failure can only show up as a COMException
        /// raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void WriteTetin([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string outTetinFile);
        
        /// <summary>
        /// This returns a single projection id through pj_id. The sibling GetProjIdsForTopo instead
        /// reports ids through a collection for the same part and topology pair.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        void GetProjIdForTopo(uint partId, uint topoId, ref int pj_id);
        
        /// <summary>
        /// pj_ids is [In] only: a replacement reference would not travel back. Any ids therefore
        /// have to arrive by the server changing the collection object the caller supplied.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        void GetProjIdsForTopo(uint partId, uint topoId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pj_ids);
        
        /// <summary>
        /// ent_name is a struct passed by reference, so the caller's copy is sent in and
        /// overwritten with the server's copy on return. stat reports the outcome alongside it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        void GetProjForTopo(uint partId, uint topoId, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// This is keyed by dimension and an unsigned ref id, unlike the part and topology key used
        /// above. GetRefIdFromProj at DispId 170 maps the other way.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        void GetProjIdForRefId(int dim, uint refId, ref int pj_id);
        
        [System.Runtime.InteropServices.DispId(11)]
        void GetProjForRefId(int dim, uint refId, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// GetProjName and GetProjIdent form a pair keyed by dim: this one turns a pj_id into a
        /// name, and the next one turns a name back into a pj_id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        void GetProjName(int dim, int pj_id, ref _sIcemEntityName ent_name, ref int stat);
        
        [System.Runtime.InteropServices.DispId(13)]
        void GetProjIdent(int dim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string pj_name, ref int pj_id);
        
        /// <summary>
        /// This takes a projection curve by name plus a location struct passed by ref. It reports
        /// an end point's name and a status.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        void GetProjCurveEndAt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string pj_crv_name, ref _sIcemHexaVertex loc, ref _sIcemEntityName end_pnt_name, ref int stat);
        
        /// <summary>
        /// The five GetNumProj... methods from here to DispId 19 each return one count through a
        /// ref int. None of them takes a filter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        void GetNumProjFamilies(ref int nfams);
        
        [System.Runtime.InteropServices.DispId(16)]
        void GetNumProjPoints(ref int npts);
        
        [System.Runtime.InteropServices.DispId(17)]
        void GetNumProjCurves(ref int ncurves);
        
        [System.Runtime.InteropServices.DispId(18)]
        void GetNumProjSurfaces(ref int nsurfs);
        
        [System.Runtime.InteropServices.DispId(19)]
        void GetNumProjBodies(ref int nbodies);
        
        /// <summary>
        /// Both arrays carry SizeConst = 3, so pass arrays of at least three doubles. loc is marked
        /// [In]. proj is the second buffer of the same size.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        void ProjectPoint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] [System.Runtime.InteropServices.In()] double[] loc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] proj);
        
        /// <summary>
        /// hexa_id is passed by value without ref, so the server receives a copy, and nothing it
        /// writes into that struct reaches the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        void ProjectToEntity([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] [System.Runtime.InteropServices.In()] double[] loc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] proj, _sIcemHexaIdent hexa_id);
        
        [System.Runtime.InteropServices.DispId(22)]
        void NewProjModel(int partId);
        
        /// <summary>
        /// The facet_mesh struct goes in and comes back by ref, and pj_snum receives an integer
        /// result. part_name is sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        void CreateMeshSurface([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string part_name, ref _sIcemHexaFacetMesh facet_mesh, ref int pj_snum);
        
        /// <summary>
        /// SetSCObjectId and GetSCObjectId form a set and get pair. Both key on dim and pj_id and
        /// carry a version and a value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        void SetSCObjectId(int dim, int pj_id, int scid_version, int scid_value);
        
        [System.Runtime.InteropServices.DispId(25)]
        void GetSCObjectId(int dim, int pj_id, ref int scid_version, ref int scid_value);
        
        /// <summary>
        /// No DispId 26 exists; DispId numbering has gaps throughout. The gaps must be kept,
        /// because late-bound callers look members up by these exact numbers. The setter on the
        /// next line takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        void GetIcemErrorWarningDisplayed(ref int displayed);
        
        [System.Runtime.InteropServices.DispId(28)]
        void SetIcemErrorWarningDisplayed();
        
        /// <summary>
        /// This takes two integer inputs, problemIdx and count, and returns one projId. The
        /// signature gives no ranges for either input.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        void GetIcemFailedProjId(int problemIdx, int count, ref int projId);
        
        /// <summary>
        /// The blocking-params struct is filled here through ref. CreateMultiZoneBlocking and
        /// CreateSurfaceBlocking take the same struct by value, so their copy means the server's
        /// changes to it are never returned to the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        void ResetIcemHexaBlockingParams(ref _sIcemHexaBlockingParams blockingParams);
        
        [System.Runtime.InteropServices.DispId(31)]
        void CreateMultiZoneBlocking([System.Runtime.InteropServices.In()] _sIcemHexaBlockingParams blockingParams, ref int stat);
        
        [System.Runtime.InteropServices.DispId(32)]
        void CreateSurfaceBlocking([System.Runtime.InteropServices.In()] _sIcemHexaBlockingParams blockingParams, ref int stat);
        
        /// <summary>
        /// Stop, GetProgress and SetProgress all work on progress state held by the server object.
        /// GetProgress returns a percentage and a message.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        void Stop();
        
        /// <summary>
        /// message is [In, Out] ref string: the caller's BSTR is sent, and the string the server
        /// returns replaces the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        void GetProgress(ref int percent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string message);
        
        [System.Runtime.InteropServices.DispId(35)]
        void SetProgress(int percent);
        
        /// <summary>
        /// This returns how many error or warning entries exist. GetIcemErrorWarning then takes a
        /// position, named count, and fills a _sIcemMsg by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        void GetNumberOfIcemErrorWarnings(ref int number);
        
        [System.Runtime.InteropServices.DispId(37)]
        void GetIcemErrorWarning(int count, ref _sIcemMsg error);
        
        /// <summary>
        /// A text command goes in and an integer status comes back. The same command entry point
        /// also exists as ProcessHexaCommandWithMessage, which adds an error string, and as
        /// ProcessHexaCommandEZ, which returns the status directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        void ProcessHexaCommand([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string cmd, ref int status);
        
        /// <summary>
        /// The bounds are passed as a single BSTR. There is no status output, so failures surface
        /// only through HRESULT exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        void CreateBoxBlocking([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string bbox);
        
        /// <summary>
        /// WriteBlocking reports nothing back, while LoadBlocking on the next line returns a status
        /// through stat.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        void WriteBlocking([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string outBlkFile);
        
        [System.Runtime.InteropServices.DispId(41)]
        void LoadBlocking([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string inBlkFile, ref int stat);
        
        [System.Runtime.InteropServices.DispId(42)]
        void ReleaseMemory();
        
        /// <summary>
        /// The edge struct goes in and out by ref, along with a double par and a status.
        /// InitializeSplitGridPreview at DispId 280 has the same parameter list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        void SplitEdge(ref _sIcemHexaEdge hexa_edge, double par, ref int status);
        
        /// <summary>
        /// seg_num selects a segment of the given edge. The location struct is passed by ref in
        /// both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        void SetEdgePoint(ref _sIcemHexaEdge hexa_edge, int seg_num, ref _sIcemHexaVertex loc, ref int stat);
        
        /// <summary>
        /// remove_all is an integer flag passed alongside a single edge struct. The signature does
        /// not say how the two interact.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        void RemoveASFParsFromEdges(int remove_all, ref _sIcemHexaEdge hexa_edge, ref int stat);
        
        /// <summary>
        /// WriteBlockingMesh and LoadBlockingMesh mirror the earlier blocking read and write
        /// methods, but both of these report a status.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        void WriteBlockingMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string blklkMeshFile, ref int stat);
        
        [System.Runtime.InteropServices.DispId(47)]
        void LoadBlockingMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string blkMeshFile, ref int stat);
        
        /// <summary>
        /// err_msg is [In, Out], so the caller's BSTR is replaced with the server's message. status
        /// receives the command result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        void ProcessHexaCommandWithMessage([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string cmd, ref int status, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string err_msg);
        
        /// <summary>
        /// This takes the same _sIcemMsg struct type that GetIcemErrorWarning fills, passed by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        void ClearIcemErrorWarning(ref _sIcemMsg error);
        
        [System.Runtime.InteropServices.DispId(50)]
        void GetBlockingDimension(ref int dimension);
        
        /// <summary>
        /// matl_fams is a raw address with no marshaling. The caller provides the storage and
        /// nfams_max, and nmatl_fams comes back as a count. GetBlockMatlFamiliesEx at the next
        /// DispId reports the families through a collection object instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        void GetBlockMatlFamilies(int nfams_max, System.IntPtr matl_fams, ref int nmatl_fams);
        
        [System.Runtime.InteropServices.DispId(52)]
        void GetBlockMatlFamiliesEx([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl matlFamList);
        
        /// <summary>
        /// GetMatlFamilyActive returns the active state of a family as a ref int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(53)]
        void GetMatlFamilyActive(int fam, ref int active);
        
        /// <summary>
        /// The new family's id comes back through new_fam. NewBodyMatlFamily at DispId 69 does the
        /// same starting from curr_fam.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        void NewMatlFamily(ref int new_fam);
        
        /// <summary>
        /// The requested name goes in as a BSTR, and the name that results comes back separately
        /// through the new_name struct.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        void SetMatlFamilyName(int matl_fam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string name, ref _sIcemEntityName new_name);
        
        [System.Runtime.InteropServices.DispId(56)]
        void GetMatlBodyName(int matl_fam, ref _sIcemEntityName body_name);
        
        /// <summary>
        /// color is an unsigned integer in both the getter and SetMatlFamilyColor. set_from_sc is a
        /// separate integer flag returned only by the getter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        void GetMatlFamilyColor(int fam, ref uint color, ref int set_from_sc);
        
        [System.Runtime.InteropServices.DispId(58)]
        void SetMatlFamilyColor(int fam, uint color);
        
        /// <summary>
        /// Super nodes, edges, faces and blocks each follow a count-and-index pattern. A
        /// GetNumSuper... method returns a count, and a GetSuper... method fills one struct for a
        /// given index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        void GetNumSuperNodes(ref int nnodes);
        
        [System.Runtime.InteropServices.DispId(60)]
        void GetSuperNode(int index, ref _sIcemHexaVertex vert);
        
        [System.Runtime.InteropServices.DispId(61)]
        void GetNumSuperEdges(ref int nedges);
        
        [System.Runtime.InteropServices.DispId(62)]
        void GetSuperEdge(int index, ref _sIcemHexaEdge edge);
        
        /// <summary>
        /// Only the face count takes a filter, opts of type eIcemHexaFaceType, so the number
        /// returned may depend on the option passed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        void GetNumSuperFaces(eIcemHexaFaceType opts, ref int nfaces);
        
        [System.Runtime.InteropServices.DispId(64)]
        void GetSuperFace(int index, ref _sIcemHexaFace hexa_face);
        
        /// <summary>
        /// verts is a raw address sized by nverts. The caller allocates it and keeps it valid for
        /// the duration of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        void GetSuperFaceLoop(ref _sIcemHexaFace hexa_face, int nverts, System.IntPtr verts);
        
        /// <summary>
        /// do_projection is an integer flag. The triangles come back in a facet-mesh struct passed
        /// by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        void GetSuperFaceTriangles(int index, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        [System.Runtime.InteropServices.DispId(67)]
        void GetNumSuperBlocks(ref int nblocks);
        
        [System.Runtime.InteropServices.DispId(68)]
        void GetSuperBlock(int index, ref _sIcemHexaBlock block);
        
        [System.Runtime.InteropServices.DispId(69)]
        void NewBodyMatlFamily(int curr_fam, ref int new_fam);
        
        /// <summary>
        /// SBlocks and UBlocks use the same count-and-index pattern as super entities, but their
        /// getters also return a stat.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        void GetNumSBlocks(ref int nsblocks);
        
        [System.Runtime.InteropServices.DispId(71)]
        void GetSBlock(int index, ref _sIcemHexaSBlock hexa_sblock, ref int stat);
        
        /// <summary>
        /// This indexes an sblock and adds a top flag beside do_projection. The result goes into
        /// the same facet-mesh struct type used by GetSuperFaceTriangles.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        void GetSBlockFaceTriangles(int index, int top, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        [System.Runtime.InteropServices.DispId(73)]
        void GetNumUBlocks(ref int nublocks);
        
        [System.Runtime.InteropServices.DispId(74)]
        void GetUBlock(int index, ref _sIcemHexaUBlock hexa_ublock, ref int stat);
        
        /// <summary>
        /// This maps a projection curve name to a composite curve name, with a status.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        void FindCompCurve([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string pj_crv_name, ref _sIcemEntityName comp_crv_name, ref int stat);
        
        [System.Runtime.InteropServices.DispId(76)]
        void GetCompCurveName(int comp_crv_id, ref _sIcemEntityName ent_name, ref int stat);
        
        /// <summary>
        /// The count returned here sizes the raw sub_curves buffer that GetCompSubCurves fills for
        /// the same pj_crv_id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        void GetNumCompSubCurves(int pj_crv_id, ref int nsub_curves);
        
        [System.Runtime.InteropServices.DispId(78)]
        void GetCompSubCurves(int pj_crv_id, int nsub_curves, System.IntPtr sub_curves);
        
        /// <summary>
        /// Vertex and edge association results arrive in a _sIcemHexaIdent struct passed by ref,
        /// each paired with a stat.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        void GetVertexAssoc(int vnum, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        [System.Runtime.InteropServices.DispId(80)]
        void GetNodeLoc(int num, ref _sIcemHexaVertex vert);
        
        [System.Runtime.InteropServices.DispId(81)]
        void GetEdgeAssoc(ref _sIcemHexaEdge edge, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        [System.Runtime.InteropServices.DispId(82)]
        void GetEdgeCurve(ref _sIcemHexaEdge edge, ref _sIcemHexaEdgeCurve hexa_ecurve, ref int stat);
        
        /// <summary>
        /// This indexes a curve segment and returns both a mid point and an association.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        void GetEdgeCurveSeg(int index, ref _sIcemHexaVertex mid_pnt, ref _sIcemHexaIdent hexa_id, ref int stat);
        
        /// <summary>
        /// The edge-shape struct filled here is then passed by ref to GetEdgeShapeSubEdgeInfo and
        /// GetEdgeShapeSubEdgePoint, and cleared with ResetEdgeShape. Those calls therefore work on
        /// the same struct instance the caller holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        void GetEdgeShape(ref _sIcemHexaEdge hexa_edge, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);
        
        [System.Runtime.InteropServices.DispId(85)]
        void ResetEdgeShape(ref _sIcemEdgeShape hexa_edge_shape);
        
        /// <summary>
        /// For one subEdgeIdx this reports startIdx, numPts and dim, which describe the points
        /// GetEdgeShapeSubEdgePoint can then read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(86)]
        void GetEdgeShapeSubEdgeInfo(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, ref int startIdx, ref int numPts, ref int dim, ref int stat);
        
        /// <summary>
        /// pnt is a three-double array that receives one point. ptIdx picks it within the sub-edge.
        /// </summary>
        [System.Runtime.InteropServices.DispId(87)]
        void GetEdgeShapeSubEdgePoint(ref _sIcemEdgeShape hexa_edge_shape, int subEdgeIdx, int ptIdx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] pnt, ref int stat);
        
        [System.Runtime.InteropServices.DispId(88)]
        void GetFaceTriangles(ref _sIcemHexaFace hexa_face, int do_projection, ref _sIcemHexaFacetMesh facet_mesh);
        
        /// <summary>
        /// This returns a source edge and a double factor for the given edge, plus a status.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        void GetLinkedEdgeInfo(ref _sIcemHexaEdge hexa_edge, ref _sIcemHexaEdge hexa_source_edge, ref double factor, ref int stat);
        
        /// <summary>
        /// SetMeshParams takes no arguments. SetMeshParams2 takes a mesh-params struct by ref, and
        /// GetDefaultMeshParams fills that same struct type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        void SetMeshParams();
        
        [System.Runtime.InteropServices.DispId(91)]
        void SetMeshParams2(ref _sIcemHexaMeshParams hexa_mesh_params);
        
        [System.Runtime.InteropServices.DispId(92)]
        void GetDefaultMeshParams(ref _sIcemHexaMeshParams hexa_mesh_params);
        
        /// <summary>
        /// Three outputs come back together: a status, a failure-info struct by ref, and
        /// was_up_to_date. CreateMeshEZ at DispId 1020 returns an int directly, and
        /// ResetMeshingFailures clears the failure-info struct type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        void CreateMesh(ref int stat, ref _sIcemHexaMeshingFailureInfo meshing_failures_out, ref int was_up_to_date);
        
        /// <summary>
        /// DispId 94 is absent. The mesh-type getters that follow each select by a block number or
        /// a face and return an integer type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        void SetDefaultUBMeshType(int meshType);
        
        [System.Runtime.InteropServices.DispId(96)]
        void GetDefaultOrSelectedUBMeshType(int ublockNumber, ref int meshType);
        
        [System.Runtime.InteropServices.DispId(97)]
        void GetDefaultOrSelectedUnstructFaceType(int sblockNumber, ref int meshType);
        
        /// <summary>
        /// n is passed through as a plain int. The signature sets no range on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(98)]
        void SetNProc(int n);
        
        [System.Runtime.InteropServices.DispId(99)]
        void GetDefaultOrSelectedMappedFaceType(ref _sIcemHexaFace hexa_face, ref int meshType);
        
        [System.Runtime.InteropServices.DispId(100)]
        void ResetMeshingFailures(ref _sIcemHexaMeshingFailureInfo meshing_failures);
        
        /// <summary>
        /// Meshed faces can be counted overall or per matlId. Each face is then fetched by index
        /// into a face struct.
        /// </summary>
        [System.Runtime.InteropServices.DispId(101)]
        void GetNumMeshedFaces(ref int nfaces);
        
        [System.Runtime.InteropServices.DispId(102)]
        void GetNumMeshedFacesInMatl(int matlId, ref int nfaces);
        
        [System.Runtime.InteropServices.DispId(103)]
        void GetMeshedFace(int index, ref _sIcemHexaFace hexa_face);
        
        [System.Runtime.InteropServices.DispId(104)]
        void GetNumFaceElements(ref _sIcemHexaFace hexa_face, ref int nface_elems);
        
        [System.Runtime.InteropServices.DispId(105)]
        void GetFaceElement(int index, ref _sIcemHexaFaceElement face_el);
        
        /// <summary>
        /// This is the batched form of GetFaceElement. It starts at from_index, is capped at
        /// max_nelems, and fills an array struct.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        void GetFaceElements(int from_index, int max_nelems, ref _sIcemHexaFaceElementArray face_els);
        
        /// <summary>
        /// ComputePreMeshInfo and GetMeshInfo each report only a status and an info struct. Their
        /// relative order is not fixed by the signatures.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        void ComputePreMeshInfo(ref int stat);
        
        [System.Runtime.InteropServices.DispId(108)]
        void GetMeshInfo(ref _sIcemHexaMeshInfo mesh_info_out, ref int stat);
        
        /// <summary>
        /// The cut-plane struct goes in by ref to count elements, optionally within one matlId.
        /// Elements are then read one at a time with GetCutPlaneElement.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        void GetNumCutPlaneElements(ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);
        
        [System.Runtime.InteropServices.DispId(110)]
        void GetNumCutPlaneElementsInMatl(int matlId, ref _sIcemHexaCutPlane hexa_cutplane, ref int ncutp_elems);
        
        [System.Runtime.InteropServices.DispId(111)]
        void GetCutPlaneElement(int index, ref _sIcemHexaElement hexa_el);
        
        [System.Runtime.InteropServices.DispId(112)]
        void IsBlockingMeshUpToDate(ref int is_up_to_date);
        
        [System.Runtime.InteropServices.DispId(113)]
        void GetIndicesShouldLookGood(ref int indicesLookGood);
        
        /// <summary>
        /// The edge-mesh-params struct type is reset here and filled by GetEdgeMeshParams, which
        /// takes the edge as two node numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        void ResetEdgeMeshParams(ref _sIcemEdgeMeshParams edgeMeshParams);
        
        [System.Runtime.InteropServices.DispId(115)]
        void GetEdgeMeshParams(int nodeNum1, int nodeNum2, ref _sIcemEdgeMeshParams edgeMeshParams, ref int stat);
        
        [System.Runtime.InteropServices.DispId(116)]
        void GetEdgeNodeDim(int n1, int n2, ref int dim, ref int ind);
        
        /// <summary>
        /// The angle at nodeNum between its two neighbour nodes comes back as a double through ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        void GetAngleAtEdgeNode(int nodeNum, int ngh1Num, int ngh2Num, ref double angle);
        
        /// <summary>
        /// buckets is marshaled with SizeConst = 100 while n_buckets travels as a separate
        /// argument. Callers should allocate at least 100 elements and keep n_buckets within that.
        /// min_ratio and max_ratio are ref doubles returned together with the histogram.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        void ComputeMeshQualityHistogram(eIcemHexaQualityType criterion, double min_val, double max_val, int matlId, int maxElems, ref double min_ratio, ref double max_ratio, int n_buckets, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=100)] int[] buckets);
        
        /// <summary>
        /// ratio_min and ratio_max are float here but double in the histogram call above, so values
        /// passed between the two lose precision.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        void GetNumElementsQuality(eIcemHexaQualityType criterion, float ratio_min, float ratio_max, int matlId, ref int n_elems);
        
        [System.Runtime.InteropServices.DispId(120)]
        void GetElementQuality(int index, ref _sIcemHexaElement hexa_el);
        
        /// <summary>
        /// The meshed state comes back as an eIcemHexaMeshedState through ref, keyed by surface
        /// name. ResetSurfaceMeshedState takes the same name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(121)]
        void GetSurfaceMeshedState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string pj_srf_name, ref eIcemHexaMeshedState meshed_state);
        
        [System.Runtime.InteropServices.DispId(122)]
        void ResetSurfaceMeshedState([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string pj_srf_name);
        
        /// <summary>
        /// SetProjectToBspline and GetProjectToBspline store and return a single integer flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(123)]
        void SetProjectToBspline(int projectToBspline);
        
        [System.Runtime.InteropServices.DispId(124)]
        void GetProjectToBspline(ref int projectToBspline);
        
        /// <summary>
        /// writeAssocInfoOpts is a plain integer option with no named values in this signature.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        void WriteUnstructMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string outDomainFile, int writeAssocInfoOpts, ref int stat);
        
        /// <summary>
        /// nParts sizes both raw id pointers, which must each hold that many entries. transMat
        /// needs sixteen doubles. assocTol is passed by ref here, unlike DomainToRegionMesh, which
        /// takes it by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        void DomainToAssemblyMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object assemblyMeshPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string domainFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] [System.Runtime.InteropServices.In()] double[] transMat, int nParts, [System.Runtime.InteropServices.In()] System.IntPtr orginalPartRefIds, [System.Runtime.InteropServices.In()] System.IntPtr occurrencePartRefIds, ref double assocTol, ref int status);
        
        /// <summary>
        /// Log takes a file path, and PrintToLog sends a single line as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(127)]
        void Log([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string logFile);
        
        [System.Runtime.InteropServices.DispId(128)]
        void PrintToLog([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string line);
        
        /// <summary>
        /// nFiles is passed beside a single meshFiles string. The combined output goes to
        /// outDomainFile, and the outcome comes back through stat.
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        void WriteCombinedUnstructMesh(int nFiles, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string meshFiles, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string outDomainFile, ref int stat);
        
        /// <summary>
        /// bodyRefIds is a raw address holding nBodies entries, kept valid by the caller for the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(130)]
        void RemoveBodyMeshesFromAssemblyMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object assemblyMeshPtr, int nBodies, [System.Runtime.InteropServices.In()] System.IntPtr bodyRefIds, ref int stat);
        
        [System.Runtime.InteropServices.DispId(131)]
        void TransformDomain([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string domainFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] [System.Runtime.InteropServices.In()] double[] transMat, ref int stat);
        
        /// <summary>
        /// The two configuration and mesh objects are both marshaled as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(132)]
        void BlockingMeshToHydraRegionMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object regMeshConfigPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object assemblyMeshPtr, ref int status);
        
        [System.Runtime.InteropServices.DispId(133)]
        void RemoveBodyMeshesFromRegionMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object regMeshConfigPtr, int partRefId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl bodyRefIds, ref int status);
        
        /// <summary>
        /// initialize and finalize are integer flags. The part-id lists are collections here,
        /// whereas DomainToAssemblyMesh uses raw pointers. The outcome comes back in error rather
        /// than status.
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        void DomainToRegionMesh([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object regMeshConfigPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string domainFile, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] [System.Runtime.InteropServices.In()] double[] transMat, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl orginalPartRefIds, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl occurrencePartRefIds, int initialize, int finalize, double assocTol, ref int error);
        
        [System.Runtime.InteropServices.DispId(135)]
        void GetScopedPartRefIdsFromFamilyNames([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl partRefIdList);
        
        /// <summary>
        /// SetProcessNamedSelections and GetProcessNamedSelections store and return one integer
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        void SetProcessNamedSelections(int newVal);
        
        [System.Runtime.InteropServices.DispId(137)]
        void GetProcessNamedSelections(ref int outVal);
        
        [System.Runtime.InteropServices.DispId(138)]
        void FindFamiliesWithSameNamedSelection(int famId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sameNSFamIdList);
        
        /// <summary>
        /// The undo members take no arguments except UndoSuspended, which reports a state. DispIds
        /// 139 and 140 are absent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        void StartUndo();
        
        [System.Runtime.InteropServices.DispId(142)]
        void StopUndo();
        
        [System.Runtime.InteropServices.DispId(143)]
        void ClearUndo();
        
        [System.Runtime.InteropServices.DispId(144)]
        void Undo();
        
        [System.Runtime.InteropServices.DispId(145)]
        void Redo();
        
        [System.Runtime.InteropServices.DispId(146)]
        void UndoGroupBegin();
        
        [System.Runtime.InteropServices.DispId(147)]
        void UndoGroupEnd();
        
        [System.Runtime.InteropServices.DispId(148)]
        void SuspendUndo();
        
        [System.Runtime.InteropServices.DispId(149)]
        void UndoSuspended(ref int state);
        
        [System.Runtime.InteropServices.DispId(150)]
        void ResumeUndo();
        
        /// <summary>
        /// Three count-and-pointer pairs describe added, deleted and changed parts. Each pointer
        /// must hold as many entries as its count and stay valid for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        void UpdateProjModelAssembly([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId, int nAddedParts, [System.Runtime.InteropServices.In()] System.IntPtr addedPartIds, int nDeletedParts, [System.Runtime.InteropServices.In()] System.IntPtr deletedPartIds, int nChangedParts, [System.Runtime.InteropServices.In()] System.IntPtr changedPartIds);
        
        /// <summary>
        /// nEntities is given up front. Each AddPMEntityIDsToList call then passes one entity-id
        /// struct by value and receives a stat.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        void InitializePMEntityIDsList(int nEntities);
        
        [System.Runtime.InteropServices.DispId(162)]
        void AddPMEntityIDsToList([System.Runtime.InteropServices.In()] _sIcemPMEntityIDs entityIDs, ref int stat);
        
        [System.Runtime.InteropServices.DispId(163)]
        void InitializePartManager([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId);
        
        /// <summary>
        /// nActiveParts sizes activePartIds, a raw address owned by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(164)]
        void SetupPartManager([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pm, uint assemblyId, int nActiveParts, [System.Runtime.InteropServices.In()] System.IntPtr activePartIds);
        
        /// <summary>
        /// names_string is sent and replaced on return. GetProjNamesPerDimInFamily also uses a ref
        /// BSTR but carries no In or Out attributes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        void GetNamesOfSurfsWithModifiedUVs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref string names_string);
        
        /// <summary>
        /// MoveToNamedSelectionFamily and ChangeRemoveNamedSelectionInFamilyName key an entity by
        /// dim and name. StartProcessNamedSelection and EndProcessNamedSelection take no arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(166)]
        void MoveToNamedSelectionFamily(int dim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string entity_name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string ns_name);
        
        [System.Runtime.InteropServices.DispId(167)]
        void ChangeRemoveNamedSelectionInFamilyName(int dim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string entity_name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string old_ns_name, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string new_ns_name);
        
        [System.Runtime.InteropServices.DispId(168)]
        void StartProcessNamedSelection();
        
        [System.Runtime.InteropServices.DispId(169)]
        void EndProcessNamedSelection();
        
        /// <summary>
        /// The ref id returned here is unsigned, while GetProjForRefId and GetProjIdForRefId accept
        /// it as uint alongside a signed dim.
        /// </summary>
        [System.Runtime.InteropServices.DispId(170)]
        void GetRefIdFromProj(int dim, int pj_id, ref uint ref_id);
        
        [System.Runtime.InteropServices.DispId(171)]
        void GetFamilyNameAndIdent(int dim, int pj_id, ref _sIcemEntityName fam_name, ref int fam_id, ref int stat);
        
        [System.Runtime.InteropServices.DispId(172)]
        void GetProjNamesPerDimInFamily(int famId, int dim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string names_string);
        
        [System.Runtime.InteropServices.DispId(173)]
        void GetProjIdsPerDimInFamily([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string familyName, int dim, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl projIdsList);
        
        [System.Runtime.InteropServices.DispId(181)]
        void ResetInflationParams();
        
        /// <summary>
        /// just_update and use_sfbgrid are integer flags. The params struct travels by ref, and
        /// sourceIdsNoOrigInfl is a collection also taken by UpdateInflation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(182)]
        void SetInflationParams(ref _sIcemHexaInflationParams infl_params, int just_update, int use_sfbgrid, ref int stat, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceIdsNoOrigInfl);
        
        /// <summary>
        /// This returns two integers: ninfl_surfs and any_changed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(183)]
        void CheckInflationParams(ref int ninfl_surfs, ref int any_changed);
        
        [System.Runtime.InteropServices.DispId(184)]
        void CreateInflation(ref int stat);
        
        [System.Runtime.InteropServices.DispId(185)]
        void UpdateInflation(int delete_all, ref int any_changed, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl sourceIdsNoOrigInfl);
        
        [System.Runtime.InteropServices.DispId(186)]
        void Reset2DInflationParams();
        
        [System.Runtime.InteropServices.DispId(191)]
        void LinearQuadratic([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string p_uns_file, ref int stat);
        
        [System.Runtime.InteropServices.DispId(200)]
        void SetRemoteBlockingName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string remBlkName);
        
        /// <summary>
        /// The other blocking object is marshaled as IDispatch. transMat needs sixteen doubles.
        /// MergeBlockings takes its tolerance as a float rather than a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(211)]
        void CopyTransformBlocking([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pIcemHexaBlk, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)] [System.Runtime.InteropServices.In()] double[] transMat, ref int stat);
        
        [System.Runtime.InteropServices.DispId(212)]
        void MergeBlockings([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] [System.Runtime.InteropServices.In()] object pIcemHexaBlk, float rel_toler, ref int stat);
        
        /// <summary>
        /// Because the argument is a ref object marshaled as IUnknown, the server's interface
        /// pointer replaces the caller's variable. It must then be cast to a specific interface
        /// before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(213)]
        void GetProjModel([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object this_pj_model);
        
        [System.Runtime.InteropServices.DispId(214)]
        void GetBlocking([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object this_blk);
        
        /// <summary>
        /// Each setter in this group takes plain integer ids and flags and returns nothing, so
        /// errors surface only as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(220)]
        void SetPeriodicSurface(int surfId, int side);
        
        [System.Runtime.InteropServices.DispId(230)]
        void SetCurveDormant(int curveId, int flag);
        
        [System.Runtime.InteropServices.DispId(231)]
        void SetDormant(int dim, int pointId, int flag);
        
        [System.Runtime.InteropServices.DispId(250)]
        void SetMappedVertexTypeOnSurface(int surf, int type, int projid);
        
        [System.Runtime.InteropServices.DispId(251)]
        void SetMappedControlOnSurface(int surf, int elementShape, int nDiv, int meshType);
        
        [System.Runtime.InteropServices.DispId(260)]
        void SetMultizoneParamsOnBody(int body, int mappingType, int freeMeshType, int elementShape2D);
        
        /// <summary>
        /// bodyRefId is unsigned, unlike the signed body id taken by SetMultizoneParamsOnBody.
        /// </summary>
        [System.Runtime.InteropServices.DispId(261)]
        void SetSweepMeshSize(uint bodyRefId, double size);
        
        /// <summary>
        /// The body-info struct goes in by ref with a body name. ResetBodyInfo takes the same
        /// struct type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(262)]
        void SetFamilyWithBodyInfo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string bodyNname, ref _sIcemHexaBodyInfo bodyInfo);
        
        [System.Runtime.InteropServices.DispId(263)]
        void ResetBodyInfo(ref _sIcemHexaBodyInfo bodyInfo);
        
        /// <summary>
        /// The edge is given as two vertex numbers, and the block ids are placed in a
        /// caller-supplied collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(270)]
        void GetVolumeBlocksFromVertices(int n1, int n2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl volumeIdList);
        
        [System.Runtime.InteropServices.DispId(280)]
        void InitializeSplitGridPreview(ref _sIcemHexaEdge hexa_edge, double par, ref int status);
        
        /// <summary>
        /// This mirrors GetEdgeShape but starts from a face. It fills the same edge-shape struct
        /// type, which ResetEdgeShape can clear.
        /// </summary>
        [System.Runtime.InteropServices.DispId(281)]
        void GetFaceSplitEdgePreview(ref _sIcemHexaFace hexa_face, eIcemHexaEdgeShapeType edge_shape_type, ref _sIcemEdgeShape hexa_edge_shape, ref int stat);
        
        /// <summary>
        /// The EZ members from DispId 1010 onward return their integer as the method's return value
        /// instead of through a ref parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1010)]
        int GetNumSuperNodesEZ();
        
        [System.Runtime.InteropServices.DispId(1011)]
        int GetNumSuperEdgesEZ();
        
        [System.Runtime.InteropServices.DispId(1012)]
        int GetNumSuperFacesEZ();
        
        [System.Runtime.InteropServices.DispId(1013)]
        int GetNumSuperBlocksEZ();
        
        [System.Runtime.InteropServices.DispId(1014)]
        int GetNumSBlocksEZ();
        
        [System.Runtime.InteropServices.DispId(1015)]
        int GetNumUBlocksEZ();
        
        [System.Runtime.InteropServices.DispId(1016)]
        int ProcessHexaCommandEZ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In()] string cmd);
        
        [System.Runtime.InteropServices.DispId(1020)]
        int CreateMeshEZ();
        
        /// <summary>
        /// Both callback objects are marshaled as IUnknown, so managed objects passed here cross as
        /// COM interface pointers. The integer result is returned directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1030)]
        int SetSizeFunctionCallbacks([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In()] object pGetSFSizeAtLoc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] [System.Runtime.InteropServices.In()] object pAddSourcesToSF);
    }
}
