// Stand-in for the Polygonica mesh modeler SDK's entry points that the decompiled glue (129) calls. The engine is not
// here: it starts and stops with a zero (success) status, holds no entity, so every property reads zero, false or null
// and every write is dropped; no journal stream is opened.

internal unsafe partial class Module1
{
    // The engine starts, stops and takes threads with the success status 0.
    internal static uint PFInitialise(sbyte* p0, PTInitialiseOpts* p1) { return 0u; }
    internal static uint PFTerminate() { return 0u; }
    internal static uint PFThreadRegister() { return 0u; }
    internal static uint PFThreadUnregister() { return 0u; }

    // No environment, solid or query is made: creation leaves the handle as the caller set it (zero) and answers the
    // success status; destroying one is nothing to do.
    internal static uint PFEnvironmentCreate(PTEnvironmentOpts* p0, ulong* p1) { return 0u; }
    internal static uint PFEnvironmentDestroy(ulong p0) { return 0u; }
    internal static uint PFSolidDestroy(ulong p0) { return 0u; }
    internal static uint PFDirectSolidQueryDestroy(ulong p0) { return 0u; }

    // No entity is held: properties read as zero, false or null, and a written property is not kept.
    internal static int PFEntityGetBooleanProperty(ulong p0, uint p1) { return 0; }
    internal static double PFEntityGetDoubleProperty(ulong p0, uint p1) { return 0.0; }
    internal static ulong PFEntityGetEntityProperty(ulong p0, uint p1) { return 0ul; }
    internal static uint PFEntityGetNat32Property(ulong p0, uint p1) { return 0u; }
    internal static void* PFEntityGetPointerProperty(ulong p0, uint p1) { return null; }
    internal static void PFEntitySetEntityProperty(ulong p0, uint p1, ulong p2) { }

    // No file stream is opened: the stream handle is left as the caller set it (zero).
    internal static uint PFStreamFileOpen(void* p0, PTFileType p1, PTStreamFileOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFStreamClose(ulong p0) { return 0u; }

    // Error reports go nowhere; no interrupt is ever requested by the engine.
    internal static void PFReportStdError(uint p0, sbyte* p1) { }
    internal static int PFUserIsInterruptRequested() { return 0; }

    // Building, copying and changing a solid, its checks and repairs, booleans, offsets, sections, remeshing,
    // simplifying, point clouds, curves, lattices, writing: nothing is built or changed; each answers the success
    // status 0, and a made solid, list, curve or result is left as the caller set it (zero), so the glue goes on with
    // no solid and empty results.
    internal static uint PFCurveAddLine(ulong p0, double* p1, PTCurveEdgeOpts* p2) { return 0u; }
    internal static uint PFCurveBeginLoop(ulong p0, double* p1) { return 0u; }
    internal static uint PFCurveCreate(ulong p0, PTCurveCreateOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFCurveCreateImprintCurve(ulong p0, ulong p1, PTCurveCreateImprintOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFCurveDestroy(ulong p0) { return 0u; }
    internal static uint PFCurveEndLoop(ulong p0) { return 0u; }
    internal static uint PFEntityCreateEntityList(ulong p0, PTEntityType p1, PTCreateEntityListOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFEntityGroupCreate(ulong p0, ulong* p1) { return 0u; }
    internal static uint PFEntityGroupDestroy(ulong p0) { return 0u; }
    internal static uint PFEntityGroupDestroyEntities(ulong p0, PTDestroyEntitiesOpts* p1) { return 0u; }
    internal static uint PFEntityListDestroy(ulong p0, uint p1) { return 0u; }
    internal static uint PFLatticeDestroy(ulong p0) { return 0u; }
    internal static uint PFLatticeQueryDirectIndexed(ulong p0, PTLatticeQueryType p1, PTDataType p2, void* p3, uint p4, uint p5) { return 0u; }
    internal static uint PFPointCloudCreate(ulong p0, PTCreatePointCloudOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFPointCloudDestroy(ulong p0) { return 0u; }
    internal static uint PFPointCloudRegister(ulong p0, ulong p1, PTPointsRegisterOpts* p2) { return 0u; }
    internal static uint PFPointSetAddPoints(ulong p0, uint p1, void* p2, PTPointSetOpts* p3) { return 0u; }
    internal static uint PFPointSetCreate(ulong p0, a.ll* p1, PTCreatePointSetOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFSolidClashesWithSolid(ulong p0, ulong p1, PTClashOpts* p2, PTClashResult* p3) { return 0u; }
    internal static uint PFSolidClose(ulong p0, PTSolidCloseOpts* p1) { return 0u; }
    internal static uint PFSolidConcatenate(ulong p0, ulong p1, int p2, PTSolidConcatenateOpts* p3) { return 0u; }
    internal static uint PFSolidCopy(ulong p0, PTSolidCopyOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFSolidCreateBegin(ulong p0, PTSolidCreateType p1, PTBeginSolidOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFSolidCreateClippedLattice(ulong p0, ulong p1, PTSolidCreateLatticeOpts* p2, ulong* p3) { return 0u; }
    internal static uint PFSolidCreateEnd(ulong p0, PTEndSolidOpts* p1) { return 0u; }
    internal static uint PFSolidCreateFromMesh(ulong p0, uint p1, uint* p2, uint* p3, uint* p4, void* p5, PTMeshSolidOpts* p6, ulong* p7) { return 0u; }
    internal static uint PFSolidCreateFromPointCloud(ulong p0, PTPointCloudSolidOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFSolidCreateTriangle(ulong p0, void* p1, PTTriangleFaceOpts* p2) { return 0u; }
    internal static uint PFSolidFixOrientation(ulong p0, PTSolidFixOrientationOpts* p1) { return 0u; }
    internal static uint PFSolidFixSelfIntersections(ulong p0, PTSolidFixSelfIntsOpts* p1) { return 0u; }
    internal static uint PFSolidFixTopology(ulong p0, uint p1, PTSolidFixTopologyOpts* p2) { return 0u; }
    internal static uint PFSolidGetFoldovers(ulong p0, PTSolidGetFoldoversOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFSolidGetMesh(ulong p0, PTMeshType p1, PTGetMeshOpts* p2) { return 0u; }
    internal static uint PFSolidGetSelfIntersections(ulong p0, PTSolidGetSelfIntsOpts* p1, ulong* p2) { return 0u; }
    internal static uint PFSolidGetShortestPaths(ulong p0, PTShortestPathType p1, PTShortestPathQueryType p2, uint p3, a.br* p4, PTSolidShortestPathsOpts* p5, PTSolidShortestPathsResult* p6) { return 0u; }
    internal static uint PFSolidGlue(ulong p0, ulong p1, double p2, PTSolidGlueOpts* p3) { return 0u; }
    internal static uint PFSolidIntersect(ulong p0, ulong p1, PTSolidBooleanOpts* p2) { return 0u; }
    internal static uint PFSolidOffset(ulong p0, double p1, double p2, PTSolidOffsetOpts* p3) { return 0u; }
    internal static uint PFSolidPurgeInsignificantShells(ulong p0, PTSolidPurgeShellsOpts* p1) { return 0u; }
    internal static uint PFSolidQueryTopologyProperties(ulong p0, uint p1, uint* p2) { return 0u; }
    internal static uint PFSolidRemesh(ulong p0, PTSolidRemeshOpts* p1) { return 0u; }
    internal static uint PFSolidRemoveFoldovers(ulong p0, PTSolidRemoveFoldoversOpts* p1) { return 0u; }
    internal static uint PFSolidReverseOrientation(ulong p0, PTSolidReverseOpts* p1) { return 0u; }
    internal static uint PFSolidSection(ulong p0, double* p1, double* p2, PTSolidSectionOpts* p3) { return 0u; }
    internal static uint PFSolidSetPrecision(ulong p0, uint p1, PTSolidSetPrecisionOpts* p2) { return 0u; }
    internal static uint PFSolidSimplify(ulong p0, PTSolidSimplifyOpts* p1) { return 0u; }
    internal static uint PFSolidSubtract(ulong p0, ulong p1, PTSolidBooleanOpts* p2) { return 0u; }
    internal static uint PFSolidUnion(ulong p0, ulong p1, PTSolidBooleanOpts* p2) { return 0u; }
    internal static uint PFSolidWrite(ulong p0, PTSolidDataFormat p1, ulong p2, PTSolidWriteOpts* p3) { return 0u; }

    // The walks over an entity list and over a curve's loops and edges: a list or curve holds no entity, so the
    // first and the next are zero.
    internal static ulong PFCurveEdgeGetFinishVertex(ulong p0) { return 0ul; }
    internal static ulong PFCurveEdgeGetNextEdge(ulong p0) { return 0ul; }
    internal static ulong PFCurveEdgeGetStartVertex(ulong p0) { return 0ul; }
    internal static ulong PFCurveGetFirstLoop(ulong p0) { return 0ul; }
    internal static ulong PFCurveLoopGetFirstEdge(ulong p0) { return 0ul; }
    internal static ulong PFCurveLoopGetNextLoop(ulong p0) { return 0ul; }
    internal static ulong PFEntityListGetFirst(ulong p0) { return 0ul; }
    internal static ulong PFEntityListGetNext(ulong p0, ulong p1) { return 0ul; }

    // Writes to an entity are not kept; a point property reads as the origin.
    internal static void PFEntityGetPointProperty(ulong p0, uint p1, double* p2) { p2[0] = 0.0; p2[1] = 0.0; p2[2] = 0.0; }
    internal static void PFEntitySetBooleanProperty(ulong p0, uint p1, int p2) { }
}
