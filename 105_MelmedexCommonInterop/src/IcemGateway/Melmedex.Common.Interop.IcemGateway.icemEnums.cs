/*
 * Declares the integer enumerations shared with the native mesher across COM: server activation
 * contexts, element and topology kinds, hexa blocking states and face kinds, quality metrics,
 * error and warning codes, and mesher choice. Only their numeric values cross the boundary, so
 * every value must stay exactly as written.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    public enum eAnsBlockServerType
    {
        /// <summary>
        /// These values equal the Windows CLSCTX flags of the same names (INPROC 1, LOCAL 4, REMOTE
        /// 0x10), so a member cast to uint fits the clsctx parameter of CreateIcemHexaBlocking.
        /// </summary>
        kMELMEDEX_CLSCTX_INPROC_SERVER = 1, kMELMEDEX_CLSCTX_LOCAL_SERVER = 4, kMELMEDEX_CLSCTX_REMOTE_SERVER = 0x10
    }

    /// <summary>IGES finite element model element types 
    /// </summary>
    public enum eIGElemTypes
    {
        /// <summary>
        /// The first members are single bits (1, 2, 4, 8), but the volume types reuse low bits.
        /// PYRA 0x11 equals TETRA 0x10 combined with NODE 1, and HEXA 0x14 equals TETRA combined
        /// with TRI 4, so these values cannot be OR-ed together and then tested as flags.
        /// </summary>
        kIGElemTypes_NULL = 0, kIGElemTypes_NODE = 1, kIGElemTypes_BAR = 2, kIGElemTypes_TRI = 4, kIGElemTypes_QUAD = 8, kIGElemTypes_TETRA = 0x10, kIGElemTypes_PYRA = 0x11, kIGElemTypes_WEDGE = 0x12, kIGElemTypes_HEXA = 0x14
    }

    /// <summary>IGES finite element model topology types 
    /// </summary>
    public enum eIGTopoType
    {
        /// <summary>
        /// Each nonzero member is a separate bit, so unlike eIGElemTypes these values can be
        /// combined without collisions.
        /// </summary>
        kIGTopoType_NULL = 0, kIGTopoType_NODE = 1, kIGTopoType_EDGE = 2, kIGTopoType_FACE = 4, kIGTopoType_CELL = 8
    }

    public enum eIcemElemDim
    {
        kIcemElemDim_LINEAR = 0, kIcemElemDim_QUADRATIC = 1
    }

    public enum eIcemElemMax
    {
        /// <summary>
        /// The largest limits, 27 nodes per element and 9 per face, equal the node counts in the
        /// names kIcemElemTypes_HEXA_27 and kIcemElemTypes_QUAD_9.
        /// </summary>
        kIcemElemMax_NODES_FACE = 9, kIcemElemMax_NODES_ELEMENT = 27, kIcemElemMax_EDGES_ELEMENT = 12, kIcemElemMax_FACES_ELEMENT = 6, kIcemElemMax_FACES_SIDES = 10
    }

    public enum eIcemElemTypes
    {
        /// <summary>
        /// Values run from 0 to 24 with no gaps. kIcemElemTypes_N_ELEMENT_TYPES (25) is a count
        /// rather than a type, and it matches the 25-slot numElementsPerType array in
        /// _sIcemHexaMeshInfo. Members are in numeric order, not grouped by shape, so PYRA_13 (24)
        /// comes after POLYGON.
        /// </summary>
        kIcemElemTypes_MIXED = 0, kIcemElemTypes_NODE = 1, kIcemElemTypes_BAR_2 = 2, kIcemElemTypes_BAR_3 = 3, kIcemElemTypes_TETRA_4 = 4, kIcemElemTypes_TETRA_10 = 5, kIcemElemTypes_HEXA_8 = 6, kIcemElemTypes_HEXA_20 = 7, kIcemElemTypes_TRI_3 = 8, kIcemElemTypes_TRI_3_X = 9, kIcemElemTypes_TRI_6 = 10, kIcemElemTypes_TRI_6_X = 11, kIcemElemTypes_PENTA_6 = 12, kIcemElemTypes_PENTA_15 = 13, kIcemElemTypes_QUAD_4 = 14, kIcemElemTypes_QUAD_4_X = 15, kIcemElemTypes_QUAD_8 = 16, kIcemElemTypes_QUAD_8_X = 17, kIcemElemTypes_PYRA_5 = 18, kIcemElemTypes_QUAD_9 = 19, kIcemElemTypes_HEXA_27 = 20, kIcemElemTypes_PENTA_18 = 21, kIcemElemTypes_PYRA_14 = 22, kIcemElemTypes_POLYGON = 23, kIcemElemTypes_PYRA_13 = 24, kIcemElemTypes_N_ELEMENT_TYPES = 25
    }

    public enum eIcemElementChunk
    {
        /// <summary>
        /// 0x200 is 512, the same as the fixed length of _sIcemHexaFaceElementArray.elems.
        /// </summary>
        kIcemElementChunkSize = 0x200
    }

    public enum eIcemFamType
    {
        /// <summary>
        /// kNoICWBFam is -1, the only negative member, which keeps it apart from the family kinds
        /// numbered 0 to 4.
        /// </summary>
        kNoICWBFam = -1, kEntityFam = 0, kIntWallFam = 1, kInterfaceFam = 2, kProtectedFam = 3, kSharedFam = 4
    }

    public enum eIcemHexaActionType
    {
        kActionDefault = 0, kActionUse2dBlocking = 1
    }

    public enum eIcemHexaBasicType
    {
        kBasicTypeBlocking = 0, kBasicTypeMesh = 1, kBasicTypeGeneral = 2
    }

    public enum eIcemHexaEdgeCurveType
    {
        kEdgeLinear = 0, kEdgeSmooth = 1, kEdgeInterpolate = 2, kEdgeBspline = 3
    }

    public enum eIcemHexaEdgeShapeType
    {
        kEdgeProjected = 0, kEdgeCurve = 1, kEdgeMeshed = 2, kEdgeMixed = 3
    }

    public enum eIcemHexaErrWarnMessageType
    {
        /// <summary>
        /// Used by _sIcemMsg.msg and _sIcemHexaMeshingFailureInfo.hexaErrWarnType. Zero is
        /// kErrorNoError, so a zero-initialized struct reads as having no error.
        /// </summary>
        kErrorNoError = 0, kErrorNotSpecified = 1, kErrorGenericMZoneBlocking = 2, kErrorMappedSideFaceFailed = 3, kErrorMatchEdgeIntervalsFailed = 4, kErrorCouldNotMatchSBlockInputFaceMesh = 5, kErrorMeshingCurveEdgeNodes = 6, kErrorSweptBodyFreeBlockFace = 7, kErrorSweptBodyCreation = 8, kErrorAutoSourceSelection = 9, kErrorInflationBlocking = 10, kErrorMZ2DTo3DFailed = 11, kErrorSweptBodyAutoSourceFreeBlock = 12, kErrorManualSourceSelection = 13, kErrorMZoneProblematicBodies = 14, kErrWarnMessageSeriousBlocking = 15, kErrWarnMessageBlockingTopology = 16, kErrWarnMessagePeriodicBlocking = 17, kErrWarnMessageSurfaceProblem = 18, kErrWarnMessageHardSizingOnLowSurface = 19, kErrWarnMessageHardSizingOnInflEdge = 20, kErrorSweptMultiShellNotSupported = 21, kErrWarnMessageTopologyConnectivityProblem = 22, kErrorNoMesh = 23, kErrorMissingBodyMesh = 24, kErrorHasInvalidMesh = 25, kErrorHasTooManyElems = 26, kErrWarnMessageBiasSwitched = 27
    }

    public enum eIcemHexaFaceType
    {
        /// <summary>
        /// The nonzero members are distinct bits (1, 2, 4, 8), so one value can carry several face
        /// kinds at once; kFaceDefault (0) has no bit set.
        /// </summary>
        kFaceDefault = 0, kSmallFace = 1, kMeshedFace = 2, kBoundaryFace = 4, kSBlockTop = 8
    }

    public enum eIcemHexaMeshedState
    {
        kUNMESHED = 0, kBLOCK_MESHED = 1, kBLOCK_MESH_FAILED = 2
    }

    public enum eIcemHexaQualityType
    {
        /// <summary>
        /// Values jump from 6 to 110, 147 and 148, so a member's number cannot be worked out from
        /// its position.
        /// </summary>
        kDETERMINANT = 0, kELEM_ANGLE = 1, kVOLUME = 2, kDETERMINANT_27 = 3, kWARPAGE = 4, kERIKSSON = 5, kASPECT_RATIO = 6, kSKEWNESS = 110, kELEMENT_QUALITY = 147, kORTHOGONAL_QUALITY = 148
    }

    public enum eIcemMesherType
    {
        /// <summary>
        /// Passed to MeshPartMgrByPart as mesherType; default(eIcemMesherType) is kIcemNoMesher.
        /// </summary>
        kIcemNoMesher = 0, kMapBasedQuadMesher = 1, kMapBasedQuadMesherAggressive = 2, kTetraMesher = 3, kQuadMesher = 4, kExplicitTetraMesher = 5, kPrismMesher = 6, k2dInflationMesher = 7, kMultiZoneMesher = 8, kBFCartMesher = 9
    }
}
