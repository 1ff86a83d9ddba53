/*
 * Declares a COM interface through which managed code drives an external component that builds
 * geometry models, blocking and meshes. The component is expected to load or start a model (a
 * tetin file, a blocking file or a projection model) before querying or meshing it. Most calls
 * return void and report their result through ref parameters such as stat, status or a count, so
 * callers must check those values rather than rely on exceptions. Enumeration follows a
 * count-then-fetch pattern: a GetNum call gives the count, and the matching Get call takes an
 * index within it. The IntPtr arguments point to unmanaged buffers owned by the caller, sized by
 * the count passed alongside them (nParts, nfams_max, nverts, nsub_curves). String arguments are
 * marshaled as BSTRs, and ProjectPoint and GetEdgeShapeSubEdgePoint marshal exactly three doubles
 * per array, so those arrays need at least three elements.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The Guid must equal the interface ID the COM object exposes, or the cast from the COM object
    /// to this interface fails. Because the interface is dual and ComImport, the order of the
    /// method declarations fixes their vtable slots, so inserting, removing or reordering members
    /// would make early-bound calls reach the wrong native method. The DispId values are used only
    /// for late-bound IDispatch calls and must stay as they are. The Undo calls work in pairs,
    /// StartUndo with StopUndo, UndoGroupBegin with UndoGroupEnd and SuspendUndo with ResumeUndo,
    /// and UndoSuspended reads the current suspension state.
    /// </summary>
    [Guid("14a19fb2-db85-4c64-aafc-8618a60f62ca")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IIcemHexaBlocking
    {
        // DISPID 1
        [DispId(1)]
        void InitializeProjModel([MarshalAs(UnmanagedType.IDispatch)] [In] object pm, uint assemblyId, int partId);

        // DISPID 2
        [DispId(2)]
        void InitializeProjModelAssembly([MarshalAs(UnmanagedType.IDispatch)] [In] object pm, uint assemblyId, int nParts, [In] IntPtr partIds);

        // DISPID 3
        [DispId(3)]
        void LoadTetin([MarshalAs(UnmanagedType.BStr)] [In] string tetinFile, [In] [Out] ref int stat);

        // DISPID 4
        [DispId(4)]
        void WriteTetin([MarshalAs(UnmanagedType.BStr)] [In] string outTetinFile);

        // DISPID 5
        [DispId(5)]
        void GetProjIdForTopo([In] uint partId, [In] uint topoId, [In] [Out] ref int pj_id);

        // DISPID 6
        [DispId(6)]
        void GetProjForTopo([In] uint partId, [In] uint topoId, [In] [Out] ref _sIcemEntityName ent_name, [In] [Out] ref int stat);

        // DISPID 7
        [DispId(7)]
        void GetProjName([In] int dim, [In] int pj_id, [In] [Out] ref _sIcemEntityName ent_name, [In] [Out] ref int stat);

        // DISPID 8
        [DispId(8)]
        void GetProjCurveEndAt([MarshalAs(UnmanagedType.BStr)] [In] string pj_crv_name, [In] [Out] ref _sIcemHexaVertex loc, [In] [Out] ref _sIcemEntityName end_pnt_name, [In] [Out] ref int stat);

        // DISPID 9
        [DispId(9)]
        void GetNumProjFamilies([In] [Out] ref int nfams);

        // DISPID 10
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        void NewProjModel([In] int partId);

        // DISPID 11
        [DispId(11)]
        void CreateMeshSurface([MarshalAs(UnmanagedType.BStr)] [In] string part_name, [In] [Out] ref _sIcemHexaFacetMesh facet_mesh, [In] [Out] ref int pj_snum);

        // DISPID 12
        [DispId(12)]
        void SetSCObjectId([In] int dim, [In] int pj_id, [In] int scid_version, [In] int scid_value);

        // DISPID 13
        [DispId(13)]
        void GetSCObjectId([In] int dim, [In] int pj_id, [In] [Out] ref int scid_version, [In] [Out] ref int scid_value);

        // DISPID 14
        [DispId(14)]
        void GetNumProjPoints([In] [Out] ref int npts);

        // DISPID 15
        [DispId(15)]
        void GetNumProjCurves([In] [Out] ref int ncurves);

        // DISPID 16
        [DispId(16)]
        void GetNumProjSurfaces([In] [Out] ref int nsurfs);

        // DISPID 17
        [DispId(17)]
        void ProjectPoint([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [In] double[] loc, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] proj);

        // DISPID 21
        [DispId(21)]
        void CreateMultiZoneBlocking([In] _sIcemHexaBlockingParams blockingParams, [In] [Out] ref int stat);

        // DISPID 22
        [DispId(22)]
        void CreateSurfaceBlocking([In] _sIcemHexaBlockingParams blockingParams, [In] [Out] ref int stat);

        // DISPID 23
        [DispId(23)]
        void Stop();

        // DISPID 24
        [DispId(24)]
        void GetProgress([In] [Out] ref int percent);

        // DISPID 25
        [DispId(25)]
        void ProcessHexaCommand([MarshalAs(UnmanagedType.BStr)] [In] string cmd, [In] [Out] ref int status);

        // DISPID 27
        [DispId(27)]
        void CreateBoxBlocking([MarshalAs(UnmanagedType.BStr)] [In] string bbox);

        // DISPID 28
        [DispId(28)]
        void WriteBlocking([MarshalAs(UnmanagedType.BStr)] [In] string outBlkFile);

        // DISPID 29
        [DispId(29)]
        void LoadBlocking([MarshalAs(UnmanagedType.BStr)] [In] string inBlkFile, [In] [Out] ref int stat);

        // DISPID 30
        [DispId(30)]
        void ReleaseMemory();

        // DISPID 31
        [DispId(31)]
        void SplitEdge([In] [Out] ref _sIcemHexaEdge hexa_edge, [In] double par, [In] [Out] ref int status);

        // DISPID 32
        [DispId(32)]
        void SetEdgePoint([In] [Out] ref _sIcemHexaEdge hexa_edge, [In] int seg_num, [In] [Out] ref _sIcemHexaVertex loc, [In] [Out] ref int stat);

        // DISPID 33
        [DispId(33)]
        void WriteBlockingMesh([MarshalAs(UnmanagedType.BStr)] [In] string blklkMeshFile, [In] [Out] ref int stat);

        // DISPID 34
        [DispId(34)]
        void LoadBlockingMesh([MarshalAs(UnmanagedType.BStr)] [In] string blkMeshFile, [In] [Out] ref int stat);

        // DISPID 35
        [DispId(35)]
        void ProcessHexaCommandWithMessage([MarshalAs(UnmanagedType.BStr)] [In] string cmd, [In] [Out] ref int status, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string err_msg);

        // DISPID 36
        [DispId(36)]
        void CreateSurfaceBlockingOnSurfs([In] _sIcemHexaBlockingParams blockingParams, [In] [Out] ref int stat);

        // DISPID 37
        [DispId(37)]
        void GetBlockingDimension([In] [Out] ref int dimension);

        // DISPID 38
        [DispId(38)]
        void GetBlockMatlFamilies([In] int nfams_max, [In] IntPtr matl_fams, [In] [Out] ref int nmatl_fams);

        // DISPID 39
        [DispId(39)]
        void GetMatlFamilyActive([In] int fam, [In] [Out] ref int active);

        // DISPID 40
        [DispId(40)]
        void NewMatlFamily([In] [Out] ref int new_fam);

        // DISPID 41
        [DispId(41)]
        void SetMatlFamilyName(int matl_fam, [MarshalAs(UnmanagedType.BStr)] [In] string name, [In] [Out] ref _sIcemEntityName new_name);

        // DISPID 42
        [DispId(42)]
        void GetNumSuperNodes([In] [Out] ref int nnodes);

        // DISPID 43
        [DispId(43)]
        void GetSuperNode([In] int index, [In] [Out] ref _sIcemHexaVertex vert);

        // DISPID 44
        [DispId(44)]
        void GetNumSuperEdges([In] [Out] ref int nedges);

        // DISPID 45
        [DispId(45)]
        void GetSuperEdge([In] int index, [In] [Out] ref _sIcemHexaEdge edge);

        // DISPID 46
        [DispId(46)]
        void GetNumSuperFaces(eIcemHexaFaceType opts, [In] [Out] ref int nfaces);

        // DISPID 47
        [DispId(47)]
        void GetSuperFace([In] int index, [In] [Out] ref _sIcemHexaFace hexa_face);

        // DISPID 48
        [DispId(48)]
        void GetSuperFaceLoop([In] [Out] ref _sIcemHexaFace hexa_face, [In] int nverts, IntPtr verts);

        // DISPID 49
        [DispId(49)]
        void GetSuperFaceTriangles([In] int index, [In] [Out] ref _sIcemHexaFacetMesh facet_mesh);

        // DISPID 50
        [DispId(50)]
        void GetNumSuperBlocks([In] [Out] ref int nblocks);

        // DISPID 51
        [DispId(51)]
        void GetSuperBlock([In] int index, [In] [Out] ref _sIcemHexaBlock block);

        // DISPID 52
        [DispId(52)]
        void GetNumSBlocks([In] [Out] ref int nsblocks);

        // DISPID 53
        [DispId(53)]
        void GetSBlock([In] int index, [In] [Out] ref _sIcemHexaSBlock hexa_sblock, [In] [Out] ref int stat);

        // DISPID 54
        [DispId(54)]
        void GetSBlockFaceTriangles([In] int index, [In] int top, [In] [Out] ref _sIcemHexaFacetMesh facet_mesh);

        // DISPID 55
        [DispId(55)]
        void GetNumUBlocks([In] [Out] ref int nublocks);

        // DISPID 56
        [DispId(56)]
        void GetUBlock([In] int index, [In] [Out] ref _sIcemHexaUBlock hexa_ublock, [In] [Out] ref int stat);

        // DISPID 57
        [DispId(57)]
        void FindCompCurve([MarshalAs(UnmanagedType.BStr)] [In] string pj_crv_name, [In] [Out] ref _sIcemEntityName comp_crv_name, [In] [Out] ref int stat);

        // DISPID 58
        [DispId(58)]
        void GetCompCurveName([In] int comp_crv_id, [In] [Out] ref _sIcemEntityName ent_name, [In] [Out] ref int stat);

        // DISPID 59
        [DispId(59)]
        void GetNumCompSubCurves([In] int pj_crv_id, [In] [Out] ref int nsub_curves);

        // DISPID 60
        [DispId(60)]
        void GetCompSubCurves([In] int pj_crv_id, [In] int nsub_curves, IntPtr sub_curves);

        // DISPID 61
        [DispId(61)]
        void GetVertexAssoc([In] int vnum, [In] [Out] ref _sIcemHexaIdent hexa_id, [In] [Out] ref int stat);

        // DISPID 62
        [DispId(62)]
        void GetNodeLoc([In] int num, [In] [Out] ref _sIcemHexaVertex vert);

        // DISPID 63
        [DispId(63)]
        void GetEdgeAssoc([In] [Out] ref _sIcemHexaEdge edge, [In] [Out] ref _sIcemHexaIdent hexa_id, [In] [Out] ref int stat);

        // DISPID 64
        [DispId(64)]
        void GetEdgeCurve([In] [Out] ref _sIcemHexaEdge edge, [In] [Out] ref _sIcemHexaEdgeCurve hexa_ecurve, [In] [Out] ref int stat);

        // DISPID 65
        [DispId(65)]
        void GetEdgeCurveSeg([In] int index, [In] [Out] ref _sIcemHexaVertex mid_pnt, [In] [Out] ref _sIcemHexaIdent hexa_id, [In] [Out] ref int stat);

        // DISPID 66
        [DispId(66)]
        void GetEdgeShape([In] [Out] ref _sIcemHexaEdge hexa_edge, eIcemHexaEdgeShapeType edge_shape_type, [In] [Out] ref _sIcemEdgeShape hexa_edge_shape, [In] [Out] ref int stat);

        // DISPID 67
        [DispId(67)]
        void ResetEdgeShape([In] [Out] ref _sIcemEdgeShape hexa_edge_shape);

        // DISPID 68
        [DispId(68)]
        void GetEdgeShapeSubEdgeInfo([In] [Out] ref _sIcemEdgeShape hexa_edge_shape, [In] int subEdgeIdx, [In] [Out] ref int startIdx, [In] [Out] ref int numPts, [In] [Out] ref int dim, [In] [Out] ref int stat);

        // DISPID 69
        [DispId(69)]
        void GetEdgeShapeSubEdgePoint([In] [Out] ref _sIcemEdgeShape hexa_edge_shape, [In] int subEdgeIdx, [In] int ptIdx, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt, [In] [Out] ref int stat);

        // DISPID 70
        [DispId(70)]
        void GetFaceTriangles([In] [Out] ref _sIcemHexaFace hexa_face, [In] [Out] ref _sIcemHexaFacetMesh facet_mesh);

        // DISPID 71
        [DispId(71)]
        void SetMeshParams();

        // DISPID 72
        [DispId(72)]
        void CreateMesh([In] [Out] ref int stat);

        // DISPID 73
        [DispId(73)]
        void SetDefaultUBMeshType(int meshType);

        // DISPID 74
        [DispId(74)]
        void SetNProc(int n);

        // DISPID 75
        [DispId(75)]
        void CreateMeshWithInfo([In] [Out] ref int stat, [In] [Out] ref _sIcemHexaMeshingFailureInfo meshing_failures_out);

        // DISPID 76
        [DispId(76)]
        void ResetMeshingFailures([In] [Out] ref _sIcemHexaMeshingFailureInfo meshing_failures);

        // DISPID 81
        [DispId(81)]
        void GetNumMeshedFaces([In] [Out] ref int nfaces);

        // DISPID 82
        [DispId(82)]
        void GetMeshedFace([In] int index, [In] [Out] ref _sIcemHexaFace hexa_face);

        // DISPID 83
        [DispId(83)]
        void GetNumFaceElements([In] [Out] ref _sIcemHexaFace hexa_face, [In] [Out] ref int nface_elems);

        // DISPID 84
        [DispId(84)]
        void GetFaceElement([In] int index, [In] [Out] ref _sIcemHexaFaceElement face_el);

        // DISPID 85
        [DispId(85)]
        void ComputePreMeshInfo([In] [Out] ref int stat);

        // DISPID 86
        [DispId(86)]
        void GetMeshInfo([In] [Out] ref _sIcemHexaMeshInfo mesh_info_out, [In] [Out] ref int stat);

        // DISPID 90
        [DispId(90)]
        void GetNumCutPlaneElements([In] [Out] ref _sIcemHexaCutPlane hexa_cutplane, [In] [Out] ref int ncutp_elems);

        // DISPID 91
        [DispId(91)]
        void GetCutPlaneElement([In] int index, [In] [Out] ref _sIcemHexaElement hexa_el);

        // DISPID 92
        [DispId(92)]
        void GetIndicesShouldLookGood([In] [Out] ref int indicesLookGood);

        // DISPID 101
        [DispId(101)]
        void WriteUnstructMesh([MarshalAs(UnmanagedType.BStr)] [In] string outDomainFile, [In] [Out] ref int stat);

        // DISPID 102
        [DispId(102)]
        void Log([MarshalAs(UnmanagedType.BStr)] [In] string logFile);

        // DISPID 103
        [DispId(103)]
        void PrintToLog([MarshalAs(UnmanagedType.BStr)] [In] string line);

        // DISPID 121
        [DispId(121)]
        void StartUndo();

        // DISPID 122
        [DispId(122)]
        void StopUndo();

        // DISPID 123
        [DispId(123)]
        void ClearUndo();

        // DISPID 124
        [DispId(124)]
        void Undo();

        // DISPID 125
        [DispId(125)]
        void Redo();

        // DISPID 126
        [DispId(126)]
        void UndoGroupBegin();

        // DISPID 127
        [DispId(127)]
        void UndoGroupEnd();

        // DISPID 128
        [DispId(128)]
        void SuspendUndo();

        // DISPID 129
        [DispId(129)]
        void UndoSuspended([In] [Out] ref int state);

        // DISPID 130
        [DispId(130)]
        void ResumeUndo();
    }
}
