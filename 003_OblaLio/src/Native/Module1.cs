// The program's own native functions that the decompiled glue calls and that are not in the decompiled code (compiled
// natively; they call the ACIS kernel, which is not here either). Each answers the plainest value, as the kernel's
// stand-in does (nothing done, a null pointer, zero, false, no result).

internal unsafe partial class Module1
{
    internal static int ATTRIB_NONMANIFOLD_TYPE;
    internal static EDGE* CreateEdgeFromCurve(OblaLio.Geometry.ITrimmedCurve trimmedCurve, OblaLio.Modeler.CopyTracker copyTracker, bool createPcurve) { return default; }
    internal static OblaLio.Modeler.ISolidBody[] CreateSolidFromFacetsWorker(OblaLio.Geometry.Point3D[] a0, double a1, bool a2, OblaLio.IProgressTrackerTask a3, ref OblaLio.Modeler.IBodyRendering[] a4, ref OblaLio.Geometry.Point3D[] a5, ref int[] a6, ref int[] a7, ref double[] a8, ref double[] a9, ref OblaLio.Collections.Pair<double, double> a10, ref OblaLio.Collections.Pair<double, double> a11) { return default; }
    internal static void DummyFacetBody(BODY* a0, void* a1, OblaLio.Geometry.TessellationInfo a2) { }
    internal static void FixEdgeForTweak(OblaLio.Modeler.IEdge a0) { }
    internal static void FixVertexForTweak(OblaLio.Modeler.IVertex a0) { }
    internal static System.Collections.Generic.IList<OblaLio.Geometry.Point3D> facetEdge(EDGE* edge, double tolerance, double angleTolerance) { return new System.Collections.Generic.List<OblaLio.Geometry.Point3D>(); }
    internal static int OBLALIO_ENTITY_TYPE;
    internal static int lxy;
    internal static EDGE* GetNthOfVertex(VERTEX* vertex, int n) { return default; }
    internal static void ListAddEntity(ENTITY_LIST* list, ENTITY* entity, int n) { }
    internal static int EntityCountNonManifoldVertex(ENTITY* entity) { return default; }
    internal static int ATTRIB_OBLALIO_TYPE;
    internal static int ATTRIB_OBLALIO_LAYER_OBJECT_TYPE;
    internal static int SubDivisionSurface_TYPE;
    internal static void aaar(SetHistoryStream* a0, HISTORY_STREAM* a1) { }
    internal static void aagd(SubDivisionSurface* a0, ENTITY_LIST* a1) { }
    internal static void aagi(SubDivisionSurface* a0, ENTITY** a1, SCAN_TYPE a2) { }
    internal static void aakg(std.dwx* a0, std.dxf* a1, bool a2, EdgeStructWithIndex* a3, std._Not_a_node_tag a4) { }
    internal static void aant(System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> a0, OblaLio.Geometry.Direction a1, double a2, OblaLio.Modeler.ISolidBody a3, ref System.Collections.Generic.ICollection<OblaLio.Collections.Pair<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFace>> a4) { }
    internal static void aaob(System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> a0, OblaLio.Geometry.Direction a1, double a2, OblaLio.Modeler.ISolidBody a3, ref System.Collections.Generic.ICollection<OblaLio.Collections.Pair<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFace>> a4) { }
    internal static void aaoi(System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> a0, OblaLio.Geometry.Direction a1, double a2, OblaLio.Modeler.ISolidBody a3, ref System.Collections.Generic.ICollection<OblaLio.Collections.Pair<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFace>> a4) { }
    internal static void aaol(System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> a0, OblaLio.Geometry.Direction a1, double a2, OblaLio.Modeler.ISolidBody a3, ref System.Collections.Generic.ICollection<OblaLio.Collections.Pair<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFace>> a4) { }
    internal static void acge(BinaryFile* a0) { }
    internal static void acij(ATTRIB* a0, ENTITY_LIST* a1, ATTRIB* a2, pointer_map* a3, int a4, SCAN_TYPE a5) { }
    internal static COEDGE* acjk(WIRE* a0) { return default; }
    internal static void acou(TessFace* a0, TessFace* a1, std.vs* a2) { }
    internal static TessFace* acpp(TessFace* a0, ulong a1, std.vs* a2) { return default; }
    internal static void acqp(TessFace* a0, TessFace* a1, TessFace* a2, std.vs* a3) { }
    internal static WIRE* addg(SHELL* a0) { return default; }
    internal static TrimmedCurveConnection* adky(std.bix* a0) { return default; }
    internal static TrimmedCurveConnection** adlt(TrimmedCurveConnection** a0) { return default; }
    internal static void adxu(ai.SC_global_mesh_owner* a0, ulong a1) { }
    internal static void adxv(ai.SC_global_mesh_owner* a0) { }
    internal static void adzr(MeshPointDist3Dd* a0) { }
    internal static void adzs(MeshPointDist2Dd* a0) { }
    internal static void aefr(AxisComparer* a0, AxisComparer* a1, std.cao* a2) { }
    internal static void aefs(ThreadData* a0, ThreadData* a1, std.cay* a2) { }
    internal static AxisComparer* aege(AxisComparer* a0, ulong a1, std.cao* a2) { return default; }
    internal static ThreadData* aegf(ThreadData* a0, ulong a1, std.cay* a2) { return default; }
    internal static vertexComparer* aegj(std.cat* a0) { return default; }
    internal static edgeComparer* aegk(std.cau* a0) { return default; }
    internal static void aegw(ThreadData* a0, ThreadData* a1, ThreadData* a2, std.cay* a3) { }
    internal static void* aelw(bs3CurveLoopKnotFinder.quadSide* a0) { return default; }
    internal static void aewf(MeshPointDist2Df* a0) { }
    internal static void afli(ENTITY* a0, ENTITY_LIST* a1, ENTITY* a2, pointer_map* a3, int a4, SCAN_TYPE a5) { }
    internal static void afnm(SubDivisionControlCageFace** a0, SubDivisionControlCageFace** a1, std.dxc* a2) { }
    internal static void afnn(SubDivisionControlCageEdge** a0, SubDivisionControlCageEdge** a1, std.dxd* a2) { }
    internal static void afno(SubDivisionControlCageVertex** a0, SubDivisionControlCageVertex** a1, std.dxe* a2) { }
    internal static SubDivisionControlCageFace** afny(SubDivisionControlCageFace** a0, ulong a1, std.dxc* a2) { return default; }
    internal static SubDivisionControlCageEdge** afnz(SubDivisionControlCageEdge** a0, ulong a1, std.dxd* a2) { return default; }
    internal static SubDivisionControlCageVertex** afoa(SubDivisionControlCageVertex** a0, ulong a1, std.dxe* a2) { return default; }
    internal static VolumeFaces*** alor(std.adt* a0) { return default; }
    internal static TrimmedCurveConnection* alpg(std.bix* a0) { return default; }
    internal static long evf;
    internal static long evg;
    internal static ATTRIB_NONMANIFOLD* find_attrib(ENTITY* a0, int a1, int a2, int a3, int a4) { return default; }
    internal static int kma;
    internal static string sho(ERROR_ENTITY* a0, string a1, System.Collections.Generic.List<OblaLio.Modeler.ITopology> a2) { return default; }
    internal static bool shp(ENTITY* a0, bool a1, System.Collections.Generic.IList<OblaLio.CheckMessage> a2) { return default; }
    internal static bool shr(ENTITY* a0, bool a1, System.Collections.Generic.IList<OblaLio.CheckMessage> a2) { return default; }
    internal static void sjj(System.Collections.Generic.IDictionary<int, OblaLio.CheckMessageID> a0) { }
    internal static bool sxg(OblaLio.Modeler.IFace a0, OblaLio.Modeler.IFace a1, double a2, EntityInfoHelper a3) { return default; }
    internal static bool sxh(OblaLio.Modeler.IFace a0, OblaLio.Geometry.Point3D a1, double a2) { return default; }
    internal static bool sxl(OblaLio.Modeler.IEdge a0, OblaLio.Geometry.Point3D a1, double a2) { return default; }
    internal static BODY* taf(OblaLio.Geometry.IPlane a0, double a1, double a2, double a3, double a4) { return default; }
    internal static BODY* tal(OblaLio.Geometry.ICylinder a0, double a1, double a2, double a3, double a4) { return default; }
    internal static BODY* tam(OblaLio.Geometry.ICone a0, double a1, double a2, double a3, double a4) { return default; }
    internal static BODY* tan(OblaLio.Geometry.ISphere a0, double a1, double a2, double a3, double a4) { return default; }
    internal static BODY* tao(OblaLio.Geometry.ITorus a0, double a1, double a2, double a3, double a4) { return default; }
    internal static bool tbs(OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan a0, OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan a1, ref OblaLio.Geometry.Point3D a2, ref OblaLio.Geometry.Point3D a3, ref double a4) { return default; }
    internal static bool tbs(OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan a0, OblaLio.Geometry.Matrix a1, OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan a2, OblaLio.Geometry.Matrix a3, ref OblaLio.Geometry.Point3D a4, ref OblaLio.Geometry.Point3D a5, ref double a6) { return default; }
    internal static void tfm(ATTRIB_OBLALIO_LAYER_OBJECT* a0, ENTITY_LIST* a1) { }
    internal static void ueb(std.adm* a0, VolumeFaces** a1) { }
    internal static OblaLio.Geometry.ITrimmedCurve uxh(OblaLio.Geometry.ITrimmedCurve a0, OblaLio.Geometry.IPlane a1, bool a2) { return default; }
    internal static OblaLio.Geometry.ITrimmedCurve uxh(OblaLio.Geometry.ITrimmedCurve a0, OblaLio.Geometry.ISurface a1, bool a2) { return default; }
    internal static System.Collections.Generic.ICollection<OblaLio.Geometry.ITrimmedCurve> uxi(OblaLio.Geometry.ITrimmedCurve a0, OblaLio.Geometry.ISurface a1, bool a2, bool a3, System.Collections.Generic.ICollection<OblaLio.Geometry.BoxUV> a4) { return default; }
    internal static bool uxp(TrimmedCurveConnection* a0, TrimmedCurveConnection* a1, TrimmedCurveConnection* a2) { return default; }
    internal static bool uxu(Edge a0, int a1, FACE** a2, SURFACE** a3, int* a4, int* a5, AcisOptions* a6) { return default; }
    internal static long uzn(std.bis* a0, TrimmedCurveConnection** a1) { return default; }
    internal static void uzx(std.bis* a0, std.bja* a1, bool a2, TrimmedCurveConnection** a3, std._Not_a_node_tag a4) { }
    internal static std.biu* vap(std.biw* a0, std.biu* a1, TrimmedCurveConnection** a2) { return default; }
    internal static void wrx(BowyerWatson.Triangle* a0) { }
    internal static void wta(ThrdCoordFrame* a0) { }
    internal static bool wvw(int a0, d.rc* a1, double* a2, double* a3, double* a4, double* a5) { return default; }
    internal static void xdj(std.cql* a0, std.cqw* a1, bs3CurveLoopKnotFinder.quadSide* a2) { }
    internal static long xdk(std.cql* a0, bs3CurveLoopKnotFinder.quadSide* a1) { return default; }
    // 003's own list and tree members that share their short names with 100's natives (Module1.RenderingHandles.cs calls them).
    internal static void wev(std.jp* a0, std.jp* a1, std.jp._Copy_tag a2) { }
    internal static void wfh(std.bza* a0, std.bzi* a1, bool a2, void* a3, std._Not_a_node_tag a4) { }
    internal static void wgd(std.bzg* a0) { }
    internal static std.la* whd(std.agq* a0, long a1, void* a2) { return default; }
    internal static std.bzh* whj(std.bzc* a0, long a1, std.byz* a2) { return default; }
    internal static void whw(HyperFaceCoedge* a0) { }
    internal static void wia(HyperFace* a0) { }
    internal static void wjf(std.bzq* a0) { }
    internal static std.bzo* wjy(std.bzq* a0, CURVE** a1) { return default; }
    internal static void wke(std.bzn* a0, std.caa* a1, CURVE** a2) { }
    // The curve remade within tol (the two-argument form passes no parameter list): no kernel here, so no new curve.
    internal static curve* ylu(curve* a0, System.Collections.Generic.IList<double> a1, double a2) { return default; }
}
