/*
 * Defines the plain data shared with the B-rep interop classes: one sequential struct and a set of
 * enums whose numbers cross the COM boundary as integers, so each value must stay equal to the
 * native one. Some enums are bit sets, such as the detail levels, the frame and use classes and
 * the topology types, and several add aliases that reuse an existing number under another name.
 * Others are plain codes, such as curve and surface types, fault codes and error codes.
 * eABrTopoType and eAnsABrTopoType give different numbers to like names, so a value converts
 * between them only by name, never by a numeric cast.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    
    /// <summary>
    /// Sequential layout keeps the fields in declared order: three 4-byte uints, 12 bytes in all.
    /// Native code reading this struct sees index0, index1 and index2 in that order, so reordering
    /// or adding fields changes what it reads.
    /// </summary>
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct AnsFacetIndex
    {
        public uint index0;
        public uint index1;
        public uint index2;
    }
    
    /// <summary>
    /// Values 0 to 2 pass to native code as plain integers, so renumbering them changes which
    /// traversal a caller gets.
    /// </summary>
    public enum AnsBRepTraversalType
    {
        kAnsActiveBRep = 0,
        kAnsAllBRep = 1,
        kOriginalBRep = 2,
    }
    
    /// <summary>
    /// Detail levels nest as bits. Topology is 1, BoxDisplay (3) adds bit 2, FullDisplay (7) adds
    /// bit 4, Geometry (9) is Topology plus bit 8, and Complete (15) is FullDisplay | Geometry. So
    /// (level &amp; required) == required tests whether one level includes another: 15 &amp; 9 = 9,
    /// but 7 &amp; 9 = 1.
    /// </summary>
    public enum eABrBRepDetail
    {
        kABrBRepDetail_Empty = 0,
        kABrBRepDetail_Topology = 1,
        kABrBRepDetail_BoxDisplay = 3,
        kABrBRepDetail_FullDisplay = 7,
        kABrBRepDetail_Geometry = 9,
        kABrBRepDetail_Complete = 15,
    }
    
    public enum eABrBRepDoneOptions
    {
        kABrBRepDoneNone = 0,
        kABrBRepDoneSeamAllignment = 1,
        kABrBRepDoneReTesselation = 2,
        /// <summary>
        /// Default (3) equals SeamAllignment | ReTesselation, so it asks for both. Retessellate |
        /// Finalize gives 6.
        /// </summary>
        kABrBRepDoneDefault = 3,
    // SyreNor's names: retessellate is ReTesselation; finalize is its own bit, combined with retessellate.
    kABrBRepDoneRetessellate = kABrBRepDoneReTesselation,
    kABrBRepDoneFinalize = 4,
    }
    
    /// <summary>
    /// Class numbers are grouped by tens, with Entity at 0: the 10s are vertex kinds, the 20s edge
    /// kinds, the 30s face kinds (VirtualHardEntityRemoval, 34, included), and 41 is the body.
    /// Integer division by 10 gives the group, e.g. EdgeOnFace 24 / 10 = 2.
    /// </summary>
    public enum eABrCellClass
    {
        kABrCellClass_Entity = 0,
        kABrCellClass_Vertex = 11,
        kABrCellClass_HardVertex = 12,
        kABrCellClass_HardPoint = 13,
        kABrCellClass_VVertex = 14,
        kABrCellClass_Edge = 21,
        kABrCellClass_VEdge = 22,
        kABrCellClass_EdgeOnEdge = 23,
        kABrCellClass_EdgeOnFace = 24,
        kABrCellClass_Face = 31,
        kABrCellClass_VFace = 32,
        kABrCellClass_FaceOnFace = 33,
        kABrCellClass_VirtualHardEntityRemoval = 34,
        kABrCellClass_Body = 41,
    }
    
    /// <summary>
    /// Unknown is -1, so the underlying type must stay signed. Active is 0, which is also the
    /// default value of an unset eABrCellStatus field.
    /// </summary>
    public enum eABrCellStatus
    {
        kABrCellUnknown = -1,
        kABrCellActive = 0,
        kABrCellDisabled = 1,
        kABrCellSuppressed = 2,
    }
    
    /// <summary>
    /// No member is 0, so default(eABrCurveForm) is a value outside the named ones.
    /// </summary>
    public enum eABrCurveForm
    {
        kABrCurveForm_NURB = 1,
        kABrCurveForm_NotNURB = 2,
    }
    
    /// <summary>
    /// Codes run from 0 to 10 with no gaps, and CreateCurve and ReCreateCurve take them as cType.
    /// Unknown (0) is also the default of an unset field.
    /// </summary>
    public enum eABrCurveType
    {
        kABrCurveUnknown = 0,
        kABrCurveLine = 1,
        kABrCurveLineSegment = 2,
        kABrCurveCircle = 3,
        kABrCurveCircularArc = 4,
        kABrCurveEllipseFull = 5,
        kABrCurveEllipticalArc = 6,
        kABrCurveBSpline = 7,
        kABrCurveFaceted = 8,
        kABrCurveNoGeometry = 9,
        kABrCurveExternal = 10,
    }
    
    /// <summary>
    /// 0 means no fault. Codes 1 to 69 report topology structure faults grouped by cell level: 1 to
    /// 4 top cell use, 5 to 11 volume cell frame, 12 to 15 volume cell use, 16 to 24 volume cell
    /// bound, 25 to 31 face cell frame, 32 to 39 face cell use, 40 to 47 face cell bound, 48 to 55
    /// edge cell use, 56 to 62 edge cell bound and 63 to 69 vertex cell use.
    /// </summary>
    public enum eABrFaultType
    {
        kABrFaultType_None = 0,
        kABrFaultType_MissingTopCellUse = 1,
        kABrFaultType_MissingChildForTopCellUse = 2,
        kABrFaultType_DisabledChildForTopCellUse = 3,
        kABrFaultType_InCorrectChildTypeForTopCellUse = 4,
        kABrFaultType_MissingVolumeCellFrame = 5,
        kABrFaultType_MissingParentForVolumeCellFrame = 6,
        kABrFaultType_DisabledParentForVolumeCellFrame = 7,
        kABrFaultType_InCorrectParentTypeForVolumeCellFrame = 8,
        kABrFaultType_InCorrectBoundOrderInVolumeCellFrame = 9,
        kABrFaultType_MissngBoundInVolumeCellFrame = 10,
        kABrFaultType_MissngLatBoundInVolumeCellFrame = 11,
        kABrFaultType_MissingVolumeCellUse = 12,
        kABrFaultType_MissingChildForVolumeCellUse = 13,
        kABrFaultType_DisabledChildForVolumeCellUse = 14,
        kABrFaultType_InCorrectChildTypeForVolumeCellUse = 15,
        kABrFaultType_MissingVolumeCellBound = 16,
        kABrFaultType_MissingChildForVolumeCellBound = 17,
        kABrFaultType_DisabledChildForVolumeCellBound = 18,
        kABrFaultType_InCorrectChildTypeForVolumeCellBound = 19,
        kABrFaultType_MissingParentForVolumeCellBound = 20,
        kABrFaultType_DisabledParentForVolumeCellBound = 21,
        kABrFaultType_InCorrectParentTypeForVolumeCellBound = 22,
        kABrFaultType_MissingFrameForVolumeCellBound = 23,
        kABrFaultType_InValidFrameForVolumeCellBound = 24,
        kABrFaultType_MissingFaceCellFrame = 25,
        kABrFaultType_MissingParentForFaceCellFrame = 26,
        kABrFaultType_DisabledParentForFaceCellFrame = 27,
        kABrFaultType_InCorrectParentTypeForFaceCellFrame = 28,
        kABrFaultType_InCorrectBoundOrderInFaceCellFrame = 29,
        kABrFaultType_MissngBoundInFaceCellFrame = 30,
        kABrFaultType_MissngLatBoundInFaceCellFrame = 31,
        kABrFaultType_MissingFaceCellUse = 32,
        kABrFaultType_MissingChildForFaceCellUse = 33,
        kABrFaultType_DisabledChildForFaceCellUse = 34,
        kABrFaultType_InCorrectChildTypeForFaceCellUse = 35,
        kABrFaultType_MissingParentForFaceCellUse = 36,
        kABrFaultType_DisabledParentForFaceCellUse = 37,
        kABrFaultType_InCorrectParentTypeForFaceCellUse = 38,
        kABrFaultType_MissingFrameForFaceCellUse = 39,
        kABrFaultType_MissingFaceCellBound = 40,
        kABrFaultType_MissingChildForFaceCellBound = 41,
        kABrFaultType_DisabledChildForFaceCellBound = 42,
        kABrFaultType_InCorrectChildTypeForFaceCellBound = 43,
        kABrFaultType_MissingParentForFaceCellBound = 44,
        kABrFaultType_DisabledParentForFaceCellBound = 45,
        kABrFaultType_InCorrectParentTypeForFaceCellBound = 46,
        kABrFaultType_InValidFrameForFaceCellBound = 47,
        kABrFaultType_MissingEdgeCellUse = 48,
        kABrFaultType_MissingChildForEdgeCellUse = 49,
        kABrFaultType_DisabledChildForEdgeCellUse = 50,
        kABrFaultType_InCorrectChildTypeForEdgeCellUse = 51,
        kABrFaultType_MissingParentForEdgeCellUse = 52,
        kABrFaultType_DisabledParentForEdgeCellUse = 53,
        kABrFaultType_InCorrectParentTypeForEdgeCellUse = 54,
        kABrFaultType_MissingFrameForEdgeCellUse = 55,
        kABrFaultType_MissingEdgeCellBound = 56,
        kABrFaultType_MissingChildForEdgeCellBound = 57,
        kABrFaultType_DisabledChildForEdgeCellBound = 58,
        kABrFaultType_InCorrectChildTypeForEdgeCellBound = 59,
        kABrFaultType_MissingParentForEdgeCellBound = 60,
        kABrFaultType_DisabledParentForEdgeCellBound = 61,
        kABrFaultType_InCorrectParentTypeForEdgeCellBound = 62,
        kABrFaultType_MissingVertexCellUse = 63,
        kABrFaultType_MissingChildForVertexCellUse = 64,
        kABrFaultType_DisabledChildForVertexCellUse = 65,
        kABrFaultType_InCorrectChildTypeForVertexCellUse = 66,
        kABrFaultType_MissingParentForVertexCellUse = 67,
        kABrFaultType_DisabledParentForVertexCellUse = 68,
        kABrFaultType_InCorrectParentTypeForVertexCellUse = 69,
        /// <summary>
        /// 70 and 71 cover facets and 72 to 79 general geometry checks. 80 to 96 are curve size and
        /// data checks per curve kind, 97 to 109 the surface checks, and 110 is the last code.
        /// </summary>
        kABrFaultType_NoFacets = 70,
        kABrFaultType_InvalidFacetIndices = 71,
        kABrFaultType_NoGeometry = 72,
        kABrFaultType_InvalidGeometry = 73,
        kABrFaultType_InvalidGeometryType = 74,
        kABrFaultType_InvalidBoundingBox = 75,
        kABrFaultType_InvalidCurveParameters = 76,
        kABrFaultType_InvalidSurfaceUParameter = 77,
        kABrFaultType_InvalidSurfaceVParameter = 78,
        kABrFaultType_InvalidCoordSystem = 79,
        kABrFaultType_TooShortLineEdge = 80,
        kABrFaultType_TooSmallCircleRadius = 81,
        kABrFaultType_TooSmallCircleLength = 82,
        kABrFaultType_TooSmallArcRadius = 83,
        kABrFaultType_TooSmallArcAngle = 84,
        kABrFaultType_TooSmallArcLength = 85,
        kABrFaultType_TooSmallEllipseMajorRadius = 86,
        kABrFaultType_TooSmallEllipseMinorRadius = 87,
        kABrFaultType_TooSmallEllipseLength = 88,
        kABrFaultType_MissingEllipseParmCurveProject = 89,
        kABrFaultType_TooSmallNurbCurveLength = 90,
        kABrFaultType_MissingNurbsParmCurveProject = 91,
        kABrFaultType_TooSmallFacetedCurveLength = 92,
        kABrFaultType_TooSmallCalCurveLength = 93,
        kABrFaultType_MissingCalCurveNurbsData = 94,
        kABrFaultType_MissingCalCurveData = 95,
        kABrFaultType_MissingExternalGeomEvaluator = 96,
        kABrFaultType_TooSmallCylinderRadius = 97,
        kABrFaultType_TooSmallCylinderheight = 98,
        kABrFaultType_TooSmallEliCylinderMajorRadius = 99,
        kABrFaultType_TooSmallEliCylinderMinorRadius = 100,
        kABrFaultType_TooSmallConeRadii = 101,
        kABrFaultType_TooSmallConeheight = 102,
        kABrFaultType_TooSmallEliConeMajorRadii = 103,
        kABrFaultType_TooSmallEliConeMinorRadii = 104,
        kABrFaultType_TooSmallSphereRadius = 105,
        kABrFaultType_TooSmallTorusMajorRadius = 106,
        kABrFaultType_TooSmallTorusMinorRadius = 107,
        kABrFaultType_MissingCalSurfNurbsData = 108,
        kABrFaultType_MissingCalSurfData = 109,
        kABrFaultType_IncorrectEdgeOrientation = 110,
    }

    /// <summary>
    /// Every non-zero member, aliases included, is a single bit, so a class can be tested with
    /// (frame &amp; bit) != 0. Unknown is 0, which that test never matches, so it is checked by
    /// equality.
    /// </summary>
    public enum eABrFrameClass
    {
        kABrFrameClass_Unknown = 0,
        kABrFrameClass_Internal = 1,
        kABrFrameClass_External = 2,
        kABrFrameClass_Sheet = 4,
        kABrFrameClass_Winding = 8,
        kABrFrameClass_InnerSing = 32,
        kABrFrameClass_Degen = 64,
        // Other names of the classes above: an outer loop is external, an inner loop internal,
        // an open frame a sheet.
        kABrFrameClassOuterLoop = kABrFrameClass_External,
        kABrFrameClassInnerLoop = kABrFrameClass_Internal,
        kABrFrameClassOpen = kABrFrameClass_Sheet,
        kABrFrameClassDegenerate = kABrFrameClass_Degen,
        // The frames CyroTra (035) also opens: one holding a lone vertex (a vertex use on a shell or
        // face) and a beam's shell; free bits above Degen (16 stays unassigned).
        cABrFrameVertex = 128,
        cABrFrameShell = 256,
    }
    
    /// <summary>
    /// Zero means success, the cap errors run from 51 to 54, and 1 to 50 are unused.
    /// ReCreateSurface2 returns these values through its out parameter.
    /// </summary>
    public enum eABrGeometryCreationError
    {
        kABrGeometry_NoError = 0,
        kABrCapErr_UNKNOWN_ERROR = 51,
        kABrCapErr_MESHING_ERROR = 52,
        kABrCapErr_LOOPS_OVERLAP = 53,
        kABrCapErr_NON_CONVEX_LOOP = 54,
    }
    
    /// <summary>
    /// Closed and not-closed loops take bits 1 and 2, and NURB and not-NURB take bits 4 and 8, so
    /// one member from each pair ORs without clash, e.g. ClosedUVLoops | NURB = 5. No member is 0,
    /// so the default value is unnamed.
    /// </summary>
    public enum eABrSurfaceForm
    {
        kABrSurfaceForm_ClosedUVLoops = 1,
        kABrSurfaceForm_NotClosedUVLoops = 2,
        kABrSurfaceForm_NURB = 4,
        kABrSurfaceForm_NotNURB = 8,
    }
    
    /// <summary>
    /// Codes run from 0 to 12 with no gaps. CreateSurface, ReCreateSurface and ReCreateSurface2
    /// take them as sType.
    /// </summary>
    public enum eABrSurfaceType
    {
        kABrSurfaceUnknown = 0,
        kABrSurfacePlane = 1,
        kABrSurfaceCylinder = 2,
        kABrSurfaceEllipticalCylinder = 3,
        kABrSurfaceCone = 4,
        kABrSurfaceEllipticalCone = 5,
        kABrSurfaceTorus = 6,
        kABrSurfaceSphere = 7,
        kABrSurfaceBSpline = 8,
        kABrSurfaceFaceted = 9,
        kABrSurfaceNoGeometry = 10,
        kABrSurfaceExternal = 11,
        kABrCapSurface = 12,
    }
    
    /// <summary>
    /// From Vertex to FacetedSurface, each member is one bit except Wire (17 = Sheet | Vertex) and
    /// UntrimmedNurbSurf (1025 = NurbSurf | Vertex). A bit test for Sheet or NurbSurf therefore
    /// also matches those two, e.g. 17 &amp; 16 = 16, and only equality tells them apart.
    /// OrphanGeometryType returns this enum.
    /// </summary>
    public enum eABrTopoType
    {
        kABrUnknown = 0,
        kABrVertex = 1,
        kABrEdge = 2,
        kABrFace = 4,
        kABrVolume = 8,
        kABrSheet = 16,
        kABrWire = 17,
        kABrPlane = 32,
        kABrCirCyl = 64,
        kABrCirCone = 128,
        kABrSphere = 256,
        kABrTorus = 512,
        kABrNurbSurf = 1024,
        kABrUntrimmedNurbSurf = 1025,
        kABrLine = 2048,
        kABrCircle = 4096,
        kABrEllipse = 8192,
        kABrNurbCurve = 16384,
        kABrFacetedSurface = 32768,
        kABrFacetedCurve = 90112,
        kABrNoGeometrySurface = 12800,
        kABrNoGeometryCurve = 25600,
        kABrExternalSurface = 4736,
        kABrExternalCurve = 9568,
        // The body types under other names: a solid is a volume.
        kABrTopoTypeSolid = kABrVolume,
        kABrTopoTypeSheet = kABrSheet,
        kABrTopoTypeWire = kABrWire,
        // CyroTra (035) marks an edge whose data gave no topology type: no cell is made for it. A value
        // the kernel never gives.
        eABrTopoType_Invalid = -1,
    }
    
    /// <summary>
    /// Every non-zero member, aliases included, is a distinct single bit, so use classes OR
    /// together without clash, e.g. Face | Edge = 768 and Start | Inner = 12.
    /// </summary>
    public enum eABrUseClass
    {
        kABrUseClass_Unknown = 0,
        kABrUseClass_Vertex = 16,
        kABrUseClass_HVertex = 64,
        kABrUseClass_HardPoint = 128,
        kABrUseClass_Face = 256,
        kABrUseClass_Edge = 512,
        // The use classes the B-rep creator passes: a face used in its frame (Real), an edge
        // used by a wire body (Wire), and the vertex uses Start, Inner and Embedding. They take
        // the free bits 1, 2, 4, 8 and 0x20.
        kABrUseClassReal = 1,
        kABrUseClassWire = 2,
        kABrUseClassStart = 4,
        kABrUseClassInner = 8,
        kABrUseClassEmbedding = 0x20,
    }
    
    /// <summary>
    /// kABrCellUseOT is 0, and the Enabled, Disabled and Suppressed members take bits 1, 2 and 4.
    /// Those three can be tested bit by bit, while OT matches only by equality.
    /// </summary>
    public enum eABrUseType
    {
        kABrCellUseOT = 0,
        kABrCellUseVTEnabled = 1,
        kABrCellUseVTDisabled = 2,
        kABrCellUseVTSuppressed = 4,
    }
    
    public enum eABrVT_AGParam
    {
        kABrVT_Tolerance = 0,
        kABrVT_Shared = 1,
        kABrVT_Variance = 2,
        kABrVT_VariancePartial = 3,
        kABrVT_GaussMap = 4,
        kABrVT_GaussWeight = 5,
        kABrVT_AreaThreshold = 6,
        kABrVT_AreaWeight = 7,
        kABrVT_VarWeight = 8,
        kABrVT_SmallEdge = 9,
        /// <summary>
        /// Parameters are indexed 0 to 9, so this last member, 10, equals their count and can bound
        /// a loop over them or size an array of their values.
        /// </summary>
        kABrVT_LastParamDontEditBelowThisValue = 10,
    }
    
    /// <summary>
    /// Unlike eABrTopoType, Face here is 5 (4 | 1, sharing the Vertex bit), and Wire, FacetedCurve
    /// and the later members move to higher single bits, e.g. Wire is 2097152 here against 17
    /// there. Every other member up to Solid (bit 23) is one bit.
    /// </summary>
    public enum eAnsABrTopoType
    {
        kAnsABrUnknown = 0,
        kAnsABrVertex = 1,
        kAnsABrEdge = 2,
        kAnsABrFace = 5,
        kAnsABrVolume = 8,
        kAnsABrSheet = 16,
        kAnsABrPlane = 32,
        kAnsABrCirCyl = 64,
        kAnsABrCirCone = 128,
        kAnsABrSphere = 256,
        kAnsABrTorus = 512,
        kAnsABrNurbSurf = 1024,
        kAnsABrLine = 2048,
        kAnsABrCircle = 4096,
        kAnsABrEllipse = 8192,
        kAnsABrNurbCurve = 16384,
        kAnsABrFacetedSurface = 32768,
        kAnsABrFacetedCurve = 65536,
        kAnsABrNoGeometrySurface = 131072,
        kAnsABrNoGeometryCurve = 262144,
        kAnsABrExternalSurface = 524288,
        kAnsABrExternalCurve = 1048576,
        kAnsABrWire = 2097152,
        kAnsABrUntrimmedNurbSurf = 4194304,
        kAnsABrSolid = 8388608,
        // The geometry flags CyroTra's topology query (035) also tests, on bits above Solid: five
        // kinds of one bit each, then the ephemeral (derived) geometries and geometry evaluated later
        // on the three top bits. The query tests them in the order listed with (type & flag) == flag
        // and takes the first match, so no flag here holds an earlier-tested one.
        GEOM_REVOLVE_1 = 0x01000000,
        GEOM_CURVE_COMPOSITE_1 = 0x02000000,
        GEOM_SPLIT_1 = 0x04000000,
        GEOM_REFLECT_1 = 0x08000000,
        GEOM_ISO_PARAMETRIC_1 = 0x10000000,
        /// <summary>
        /// The enum's underlying type is int, so values above int.MaxValue need unchecked casts and
        /// are stored as negative numbers. Skin sets all three top bits and contains every later
        /// flag. For example, a value of 0x60000000 fails the Skin test (0x60000000 &amp;
        /// 0xE0000000 = 0x60000000, not 0xE0000000) and first matches Swept.
        /// </summary>
        GEOM_EPHEMERAL_SKIN = unchecked((int)0xE0000000),
        GEOM_EPHEMERAL_SWEPT = 0x60000000,
        GEOM_EPHEMERAL_LOFT = unchecked((int)0xA0000000),
        GEOM_EPHEMERAL_SURFACE = unchecked((int)0xC0000000),
        GEOM_EPHEMERAL_INTERSECTONS = 0x20000000,
        GEOM_EPHEMERAL_CONTACT_RGN = 0x40000000,
        GEOM_EVALUATE_LATER = unchecked((int)0x80000000),
    }
    
    /// <summary>
    /// Error codes are grouped: 0 is no error, 10 to 19 general failures, 41 to 49 face operations,
    /// 71 to 76 edge operations, and 81 a vertex not on a face. The numbers between these groups
    /// are unused.
    /// </summary>
    public enum eVTError
    {
        kABrVTErr_NoError = 0,
        kABrVTErr_GenSelection = 10,
        kABrVTErr_VCellInVCell = 11,
        kABrVTErr_WrongEntity = 12,
        kABrVTErr_OldDatabase = 13,
        kABrVTErr_VCellOnWires = 14,
        kABrVTErr_IncorrectHost = 15,
        kABrVTErr_UnexpectedInput = 16,
        kABrVTErr_OperationNotPossible = 17,
        kABrVTErr_TopoChangeInUpdate = 18,
        kABrVTErr_FacetOpFailed = 19,
        kABrVTErr_NeedTwoFaces = 41,
        kABrVTErr_OnlyOneVFace = 42,
        kABrVTErr_FacesInSameShell = 43,
        kABrVTErr_FacesConnected = 44,
        kABrVTErr_FaceNormalError = 45,
        kABrVTErr_VarianceTooGreat = 46,
        kABrVTErr_CorruptTopo = 47,
        kABrVTErr_SharedFaces = 48,
        kABrVTErr_SplitEdgeOnBndry = 49,
        kABrVTErr_NeedTwoEdges = 71,
        kABrVTErr_OnlyOneVEdege = 72,
        kABrVTErr_EdgesInSameLoop = 73,
        kABrVTErr_EdgesInSingleChain = 74,
        kABrVTErr_EdgeCurveError = 75,
        kABrVTErr_EdgeTopoError = 76,
        kABrVTErr_VertexNotOnFace = 81,
    }
}
