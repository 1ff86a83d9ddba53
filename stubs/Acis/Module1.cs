// Stand-in for the ACIS modeler kernel's functions and data that the decompiled glue calls. The kernel is not here:
// each answers the plainest value, so an operation fails or finds nothing (nothing done, a null pointer, zero,
// false).

internal unsafe partial class Module1
{
    // ENTITY_LIST's assignment (appends the source's entries) and destructor: the list is opaque and keeps nothing.
    internal static void AppendEntityList(ENTITY_LIST* a0, ENTITY_LIST* a1) { }
    internal static void ClearEntityList(ENTITY_LIST* a0) { }
    // outcome's assignment (merges the source's error info into the target) and destructor: the outcome is opaque.
    internal static void MergeOutcomes(outcome* a0, outcome* a1) { }
    internal static void ClearOutcome(outcome* a0) { }
    internal static void AddCap(COEDGE* a0, SHELL* a1, double a2) { }
    internal static curve* CreateCurveFromBs3Curve(bs3_curve_def* a0, bool a1) { return default; }
    internal static bool EmbedFaceLoop(BODY* a0, ENTITY_LIST* a1, LOOP* a2) { return default; }
    internal static int SUR_is_exact_spline(surface* a0) { return default; }
    internal static int* __imp_ATTRIB_ANNOTATION_TYPE;
    internal static int* __imp_ATTRIB_SYS_TYPE;
    internal static long* __imp_NULL_REF;
    internal static void abli(ENTITY_LIST* a0, ENTITY* a1, int a2) { }
    internal static BODY* abmj(LUMP* a0) { return default; }
    internal static EDGE* abmk(COEDGE* a0) { return default; }
    internal static FACE* abml(CFACE* a0) { return default; }
    internal static FACE* abmm(LOOP* a0) { return default; }
    internal static EDGE* abmn(VERTEX* a0) { return default; }
    internal static void abni(SPAposition* a0, SPAposition* a1) { }
    internal static void abni(SPAposition* a0, double a1, double a2, double a3) { }
    internal static void abmx(ENTITY_LIST* a0, ENTITY* a1) { }
    internal static ENTITY* abnk(ENTITY_LIST* a0) { return default; }
    internal static void abnl(ENTITY_LIST* a0) { }
    internal static EDGE* abnm(ENTITY_LIST* a0, int a1) { return default; }
    internal static int abnn(ENTITY_LIST* a0) { return default; }
    internal static int abno(ENTITY_LIST* a0) { return default; }
    internal static void abov(ellipse* a0) { }
    internal static nint abpf(ATTRIB_TAG* a0) { return default; }
    internal static void* abpq(spline* a0) { return default; }
    internal static HISTORY_STREAM* abqu(ENTITY* a0) { return default; }
    internal static int abqv(option_header* a0) { return default; }
    internal static void* abra(EDGE* a0) { return default; }
    internal static int abrd(ENTITY* a0, int a1) { return default; }
    internal static int abre(ENTITY_LIST* a0, ENTITY* a1) { return default; }
    internal static int absw(HISTORY_STREAM* a0) { return default; }
    internal static BODY** abwj(BODY** a0) { return default; }
    internal static LUMP* abyh(SHELL* a0) { return default; }
    internal static SHELL* abyv(FACE* a0) { return default; }
    internal static double* abyy(SPAposition* a0) { return default; }
    internal static double* abyz(SPAposition* a0) { return default; }
    internal static double* abza(SPAposition* a0) { return default; }
    internal static void abzw(void* a0, SPAposition* a1) { }
    internal static int acao(option_header* a0) { return default; }
    internal static sbyte* acap(option_header* a0) { return default; }
    internal static option_type acaq(option_header* a0) { return default; }
    internal static int acar(option_header* a0) { return default; }
    internal static option_header* acas(option_header* a0) { return default; }
    internal static COEDGE* acat(COEDGE* a0) { return default; }
    internal static COEDGE* acau(EDGE* a0) { return default; }
    internal static LOOP* acav(LOOP* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static LOOP* acaw(COEDGE* a0) { return default; }
    internal static LUMP* acax(BODY* a0) { return default; }
    internal static SHELL* acay(LUMP* a0) { return default; }
    internal static FACE* acaz(void* a0) { return default; }
    internal static LOOP* acba(FACE* a0) { return default; }
    internal static COEDGE* acbb(LOOP* a0) { return default; }
    internal static void* acbp(EDGE* a0) { return default; }
    internal static void* acbq(EDGE* a0) { return default; }
    internal static sbyte* acce(option_header* a0) { return default; }
    internal static double accr(option_header* a0) { return default; }
    internal static void* acdc(HISTORY_STREAM** a0) { return default; }
    internal static void acfh(pcurve* a0) { }
    internal static void acfn(FACE* a0, int a1, int a2) { }
    internal static int acfo(FACE* a0) { return default; }
    internal static bs3_surf_def* acgg(void* a0) { return default; }
    internal static LUMP* acgt(LUMP* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static void achj(modeler_state* a0) { }
    internal static void acif(ATTRIB* a0, ATTRIB* a1) { }
    internal static void acih(ATTRIB* a0, ENTITY** a1, SCAN_TYPE a2) { }
    internal static void acii(ATTRIB* a0, ENTITY_LIST* a1, SCAN_TYPE a2, int a3) { }
    internal static int acik(ATTRIB* a0) { return default; }
    internal static void acil(ATTRIB* a0) { }
    internal static void acin(ATTRIB* a0, _iobuf* a1) { }
    internal static void aciq(ATTRIB* a0) { }
    internal static void acir(ATTRIB* a0, ATTRIB* a1) { }
    internal static void acis(ENTITY* a0, ENTITY_LIST* a1) { }
    internal static void acit(ENTITY* a0, int a1) { }
    internal static int aciu(ATTRIB* a0, int a1) { return default; }
    internal static COEDGE* acjj(COEDGE* a0) { return default; }
    internal static FACE* acmp(FACE* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static int acmr(COEDGE* a0) { return default; }
    internal static nint acms(COEDGE* a0) { return default; }
    internal static nint acmt(COEDGE* a0) { return default; }
    internal static COEDGE* acso(COEDGE* a0) { return default; }
    internal static void acsv(FACE* a0, void* a1, int a2) { }
    internal static ENTITY* acuf(ATTRIB_ANNOTATION* a0) { return default; }
    internal static ATTRIB_TAG* acuj(PATTERN_ANNOTATION* a0) { return default; }
    internal static void adcv(FACE* a0, int a1, int a2) { }
    internal static int adea(law* a0, int a1) { return default; }
    internal static void adeb(law* a0) { }
    internal static EDGE** adfx(EDGE** a0) { return default; }
    internal static void admt(FACE* a0, int a1, int a2) { }
    internal static void* adpb(bs3_curve_def** a0) { return default; }
    internal static void adwc(LOOP* a0, void* a1, int a2) { }
    internal static void adwf(MESH_MANAGER* a0) { }
    internal static CURVE** aedy(CURVE** a0) { return default; }
    internal static void aeeq(skin_options* a0) { }
    internal static VERTEX** aego(VERTEX** a0) { return default; }
    internal static void aehw(curve_curve_int* a0) { }
    internal static void* aekb(EDGE** a0) { return default; }
    internal static void afce(LOOP* a0, loop_type a1) { }
    internal static void afcz(bs3_surf_def* a0) { }
    internal static ENTITY* afdh(HISTORY_STREAM* a0, int a1, long a2) { return default; }
    internal static void* afdz(FACE** a0) { return default; }
    internal static ENTITY** afjp(ENTITY** a0) { return default; }
    internal static void afkl(acovr_options* a0, ENTITY* a1, double a2) { }
    internal static void afkl(acovr_options* a0, ENTITY* a1) { }
    internal static void aflc(ENTITY* a0) { }
    internal static void afld(ENTITY* a0, ENTITY* a1) { }
    internal static void aflg(ENTITY* a0, ENTITY** a1, SCAN_TYPE a2) { }
    internal static void aflh(ENTITY* a0, ENTITY_LIST* a1, SCAN_TYPE a2, int a3) { }
    internal static int aflj(ENTITY* a0) { return default; }
    internal static void aflk(ENTITY* a0) { }
    internal static void aflo(ENTITY* a0, _iobuf* a1) { }
    internal static void aflp(ENTITY* a0, ENTITY* a1) { }
    internal static int aflr(ENTITY* a0, int a1) { return default; }
    internal static int bs3_surface_degree_u(bs3_surf_def* a0) { return default; }
    internal static int bs3_surface_degree_v(bs3_surf_def* a0) { return default; }
    internal static ATTRIB_ANNOTATION* find_next_attrib(ATTRIB* a0, int a1, int a2, int a3, int a4) { return default; }
    internal static HISTORY_STREAM* get_default_stream(int a0) { return default; }
    internal static void set_default_stream(HISTORY_STREAM* a0) { }
    internal static void* get_entity_type_string(ENTITY* a0) { return default; }
    internal static int get_major_version() { return default; }
    internal static int get_minor_version() { return default; }
    internal static option_header* get_option_list() { return default; }
    internal static int get_point_version() { return default; }
    internal static int is_BODY(ENTITY* a0) { return default; }
    internal static int is_CFACE(ENTITY* a0) { return default; }
    internal static int is_COEDGE(ENTITY* a0) { return default; }
    internal static int is_EDGE(ENTITY* a0) { return default; }
    internal static int is_ERROR_ENTITY(ENTITY* a0) { return default; }
    internal static int is_FACE(ENTITY* a0) { return default; }
    internal static int is_LOOP(ENTITY* a0) { return default; }
    internal static int is_LUMP(ENTITY* a0) { return default; }
    internal static int is_SHELL(ENTITY* a0) { return default; }
    internal static int is_TCOEDGE(ENTITY* a0) { return default; }
    internal static int is_TVERTEX(ENTITY* a0) { return default; }
    internal static int is_VERTEX(ENTITY* a0) { return default; }
    internal static int is_circular_edge(ENTITY* a0) { return default; }
    internal static int is_linear_edge(ENTITY* a0) { return default; }
    internal static void reset_boxes(ENTITY* a0) { }
    internal static void reverse_face(FACE* a0) { }
    internal static void shu(rgb_color* a0, double a1, double a2, double a3) { }
    internal static void swn(FACE* a0, SURFACE* a1, int a2) { }
    internal static void tdf(ENTITY* a0) { }
    internal static bool tgn(LUMP* a0) { return default; }
    internal static bool uxt(Edge a0, ENTITY_LIST* a1) { return default; }
    internal static int ykq(ENTITY* a0) { return default; }
    // The kernel's topology walk (a body's lumps, a lump's shells, a shell's faces, a face's loops, a loop's
    // coedges; an edge's coedges, vertices and wire; the entity list's iteration): with no kernel there is no
    // topology, so each walk finds nothing (null, 0).
    internal static LUMP* body_parts(BODY* a0) { return default; }
    internal static LUMP* lump_parts(LUMP* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static SHELL* lump_shells(LUMP* a0) { return default; }
    internal static SHELL* shell_parts(SHELL* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static FACE* shell_faces(SHELL* a0) { return default; }
    internal static FACE* face_parts(FACE* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static LOOP* face_loops(FACE* a0) { return default; }
    internal static LOOP* loop_parts(LOOP* a0, PAT_NEXT_TYPE a1) { return default; }
    internal static COEDGE* loop_start(LOOP* a0) { return default; }
    internal static EDGE* coedge_edge(COEDGE* a0) { return default; }
    internal static COEDGE* coedge_next_of_loop(COEDGE* a0) { return default; }
    internal static COEDGE* coedge_partner(COEDGE* a0) { return default; }
    internal static LOOP* coedge_loop(COEDGE* a0) { return default; }
    internal static FACE* loop_face(LOOP* a0) { return default; }
    internal static SENSE coedge_direction(COEDGE* a0) { return default; }
    internal static COEDGE* edge_coedge(EDGE* a0) { return default; }
    internal static void* edge_wire_edge(EDGE* a0) { return default; }
    internal static VERTEX* GetStartVertex(EDGE* a0) { return default; }
    internal static VERTEX* GetEndVertex(EDGE* a0) { return default; }
    internal static void ent_list_iterator(ENTITY_LIST* a0) { }
    internal static ENTITY* ent_list_step(ENTITY_LIST* a0) { return default; }
    internal static int ent_list_member(ENTITY_LIST* a0, ENTITY* a1) { return -1; }
    internal static int ent_list_length(ENTITY_LIST* a0) { return default; }
    internal static void list_add_entity(ENTITY_LIST* a0, ENTITY* a1) { }
    internal static ENTITY* GetNMVOwnerOf(ENTITY* a0) { return default; }
    // The vertex's point written as x, y, z: no kernel, nothing written.
    internal static void GetVertexPosition(VERTEX* a0, double* a1) { }
}
