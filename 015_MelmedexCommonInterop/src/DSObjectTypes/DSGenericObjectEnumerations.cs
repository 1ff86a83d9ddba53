/*
 * Declares plain enumerations with no behaviour, covering result scoping, constraint, prestress
 * and spectrum options, object states, chart, orientation and image choices, and property and
 * dispatch ids. Some enums give every member an explicit value. Others use implicit numbering,
 * which starts at zero and rises by one in declaration order. For those, a member's position fixes
 * its integer, and inserting a member renumbers every one after it.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum ResultRelativityType
    {
        kAbsolute,
        kRelative,
    }

    public enum ResultScopeByType
    {
        /// <summary>
        /// Implicit values: k1Sigma is 0, k2Sigma 1, k3Sigma 2 and kUserDefined 3.
        /// </summary>
        k1Sigma,
        k2Sigma,
        k3Sigma,
        kUserDefined
    }

    public enum FixedOrFree
    {
        kFixed = 0,
        kFree = 1,
        kMixedConstraints = 2
    }

    public enum PrestressMode
    {
        kMaterialState = 0,
        kDisplacements = 1
    }

    public enum SD_SynthesisMethod
    {
        FFT = 0,
        HARMO = 1
    }

    public enum ModesCombinationType
    {
        kMODES_COMBINATION_NONE,
        kMODES_COMBINATION_SRSS,
        kMODES_COMBINATION_CQC,
        kMODES_COMBINATION_ROSE
    }

    public enum SpectrumType
    {
        kSPECTRUM_NONE = 0,
        kSPECTRUM_SINGLE = 1,
        kSPECTRUM_MULTIPLE = 2
    }

    public enum RigidResponseEffectType
    {
        kRIGID_RESPONSE_EFFECT_NONE,
        kRIGID_RESPONSE_EFFECT_GUPTA,
        kRIGID_RESPONSE_EFFECT_LINDLEY
    }

    public enum InterfacePropIds
    {
        INTERFACEPROPID_CAD = 987,
        INTERFACEPROPID_CommandEditor = 988,
        INTERFACEPROPID_EDA = 989,
        INTERFACEPROPID_ContactReactions = 990,
        INTERFACEPROPID_ResultTable = 991
    }

    public enum ansVirtualCellType
    {
        automatic,
        manual,
        repair
    };

    public enum WB2_CellType
    {
        kCellUnknown = 0,
        kCellModel = 1,
        kCellSetup = 2,
        kCellSolution = 3,
        kCellResults = 4
    };

    public enum PressureInit
    {
        kFromDeformedState = 0,
        kFromStressTrace = 1
    };

    public enum LoadAppliedByType
    {
        kSurfaceEffect = 0x0,
        kDirect = 0x1
    }

    public enum SolveBranchWaitType
    {
        kReturnWhenOperationComplete = 0,
        kReturnImmediately = 1,
        kLetUserPreferencesDecide = 2
    }

    public enum eObjectState
    {
        /// <summary>
        /// kNoState is 0, so it is also default(eObjectState); the values run without gaps up to
        /// kLocked = 18.
        /// </summary>
        kNoState = 0,
        kFullyDefined = 1,
        kUnderDefined = 2,
        kSuppressed = 3,
        kNotSolved = 4,
        kSolved = 5,
        kObsolete = 6,
        kError = 7,
        kLicenseConflict = 8,
        kIgnored = 9,
        kHidden = 10,
        kSolving = 11,
        kSolvedNotLoaded = 12,
        kSolveFailed = 13,
        kSolveFailedNotLoaded = 14,
        kPartialSolved = 15,
        kMeshed = 16,
        kWaitForValidation = 17,
        kLocked = 18
    }

    public enum eChartModalType
    {
        /// <summary>
        /// Numbering starts at 1, so default(eChartModalType) is 0, which matches no named member.
        /// </summary>
        kChartModalBar = 1,
        kChartModalRootLocus = 2
    }

    public enum ShearMomentDiagramOrientationType
    {
        kV = 0,
        kM = 1,
        kU = 2
    }

    public enum eChartReportType
    {
        /// <summary>
        /// kChartReportChartAndTabularData (0x3) equals kChartReportTabularDataOnly |
        /// kChartReportChartOnly (0x1 | 0x2); kChartReportNone is 0x4 rather than 0, and 0 itself
        /// has no name.
        /// </summary>
        kChartReportTabularDataOnly = 0x1,
        kChartReportChartOnly = 0x2,
        kChartReportChartAndTabularData = 0x3,
        kChartReportNone = 0x4
    }

    public enum kDispId_CommonProperties
    {
        DISPID_ObjectName = 1,
        DISPID_ObjectId = 2,
        DISPID_ObjectClass = 3,
        DISPID_ObjectParent = 4,
        DISPID_ObjectChildren = 5,
        DISPID_ObjectParameters = 6,
        DISPID_ObjectState = 7,
        DISPID_ObjectParameterSet = 8,
        DISPID_ObjectCellId = 10000,
        DISPID_ObjectDisplayName = 10001,
        DISPID_ObjectTagCount = 10002,
        DISPID_ObjectAddTag = 10003,
        DISPID_ObjectRemoveTag = 10004,
        DISPID_ObjectIsTagInUse = 10005,
        DISPID_ObjectTag = 10006,
        DISPID_TreeGroupingFolderAdd = 10007,
        DISPID_ImportableObjectSource = 10008,
        DISPID_ImportableObjectReadOnly = 10009
    }

    public enum kPropId_ModelAssemblyAlignmentWorksheet
    {
        /// <summary>
        /// Only this member has an explicit value, so the rest follow as 2, 3, 4 and 5, for example
        /// PROPID_AlignmentStatus = 4; reordering them changes their ids.
        /// </summary>
        PROPID_SourceCopyNumber = 1,
        PROPID_AlignmentSourceCoordinateSystem,
        PROPID_AlignmentTargetCoordinateSystem,
        PROPID_AlignmentStatus,
        PROPID_TransformOriginal
    }

    public enum kLoadVariationType
    {
        kVariationConstant,
        kVariationData,
        kVariationHeatInsulated,
        kVariationConvTempData,
        kVariationPressureCFX
    }

    public enum GeometryType
    {
        kNone,
        kPartGeom,
        kSurfaceGeom,
        kEdgeGeom,
        kVertexGeom
    };

    public enum MaterialDampingType
    {
        /// <summary>
        /// Each named nonzero value is a distinct bit and kMDT_Unknown is 0; without a Flags
        /// attribute, ToString of a combination such as 0x06 yields the number.
        /// </summary>
        kMDT_Unknown = 0,
        kMDT_None = 0x01,
        kMDT_DMPROnly = 0x02,
        kMDT_DMPSOnly = 0x04
    }

    public enum GravityOrientationType
    {
        /// <summary>
        /// The values follow 2 × axis + sign, with X, Y and Z as axes 0, 1 and 2 and sign 0 for
        /// positive, 1 for negative; for example gNegWorldYAxis = 2 × 1 + 1 = 3.
        /// </summary>
        gPosWorldXAxis = 0,
        gNegWorldXAxis = 1,
        gPosWorldYAxis = 2,
        gNegWorldYAxis = 3,
        gPosWorldZAxis = 4,
        gNegWorldZAxis = 5
    };

    public enum NormalOrientationType
    {
        /// <summary>
        /// kWorldNormalOrientationNone is -99 rather than 0, so default(NormalOrientationType) is
        /// kWorldXAxis, not the none value.
        /// </summary>
        kWorldNormalOrientationNone = -99,
        kWorldXAxis                 =  0,
        kWorldYAxis                 =  1,
        kWorldZAxis                 =  2,
        kWorldXYAxis                =  3,
        kWorldXZAxis                =  4,
        kWorldYZAxis                =  5,
        kWorldXYZAxis               =  6,
        kWorldTotal                 =  7
    }

    public enum ProtoPropertiesImportMode
    {
        kImport,
        kResume
    }

    public enum ShearOrientationType
    {
        kWorldXYPlane,
        kWorldYZPlane,
        kWorldXZPlane
    }

    public enum ImageType
    {
        kJPEG = 0,
        kTIFF = 1,
        kBMP = 2,
        kPCX = 3,
        kTARGA = 4
    }

}
