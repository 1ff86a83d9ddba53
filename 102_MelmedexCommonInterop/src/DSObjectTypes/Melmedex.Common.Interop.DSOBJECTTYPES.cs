/*
 * Declares the integer-backed enumerations that the interop interfaces pass to and from native
 * code, where only each member's numeric value counts; NormalOrientationType and eObjectState
 * appear as parameter types of IDSAcceleration below. Enumerations without explicit values number
 * from zero in declaration order, so inserting or reordering their members changes the codes
 * exchanged. Enumerations with explicit values may list their members in any order.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// The values are implicit, so kJPEG is 0 and kTARGA is 4, and new members belong at the end.
    /// </summary>
    public enum ImageType
    {
        kJPEG,
        kTIFF,
        kBMP,
        kPCX,
        kTARGA
    }

    /// <summary>
    /// The values run consecutively from 0x3db (987) to 0x3df (991);
    /// INTERFACEPROPID_ContactReactions is written in decimal as 990 but fills the gap between
    /// 0x3dd and 0x3df.
    /// </summary>
    public enum InterfacePropIds
    {
        INTERFACEPROPID_CAD = 0x3db,
        INTERFACEPROPID_CommandEditor = 0x3dc,
        INTERFACEPROPID_EDA = 0x3dd,
        INTERFACEPROPID_ContactReactions = 990,
        INTERFACEPROPID_ResultTable = 0x3df
    }

    public enum LoadAppliedByType
    {
        kSurfaceEffect,
        kDirect
    }

    public enum ModesCombinationType
    {
        kMODES_COMBINATION_NONE,
        kMODES_COMBINATION_SRSS,
        kMODES_COMBINATION_CQC,
        kMODES_COMBINATION_ROSE
    }

    /// <summary>
    /// The single-axis and axis-pair values occupy 0 through 6, kWorldTotal is 7, one past the
    /// highest, and kWorldNormalOrientationNone sits apart at -99.
    /// </summary>
    public enum NormalOrientationType
    {
        kWorldNormalOrientationNone = -99,
        kWorldTotal = 7,
        kWorldXAxis = 0,
        kWorldXYAxis = 3,
        kWorldXYZAxis = 6,
        kWorldXZAxis = 4,
        kWorldYAxis = 1,
        kWorldYZAxis = 5,
        kWorldZAxis = 2
    }

    public enum PressureInit
    {
        kFromDeformedState,
        kFromStressTrace
    }

    public enum PrestressMode
    {
        kMaterialState,
        kDisplacements
    }

    public enum ProtoPropertiesImportMode
    {
        kImport,
        kResume
    }

    public enum ResultRelativityType
    {
        kAbsolute,
        kRelative
    }

    public enum ResultScopeByType
    {
        k1Sigma,
        k2Sigma,
        k3Sigma,
        kUserDefined
    }

    public enum RigidResponseEffectType
    {
        kRIGID_RESPONSE_EFFECT_GUPTA = 1,
        kRIGID_RESPONSE_EFFECT_LINDLEY = 2,
        kRIGID_RESPONSE_EFFECT_NONE = 0
    }

    public enum ShearMomentDiagramOrientationType
    {
        kM = 1,
        kU = 2,
        kV = 0
    }

    public enum ShearOrientationType
    {
        kWorldXYPlane,
        kWorldYZPlane,
        kWorldXZPlane
    }

    public enum SolveBranchWaitType
    {
        kReturnWhenOperationComplete,
        kReturnImmediately,
        kLetUserPreferencesDecide
    }

    public enum SpectrumType
    {
        kSPECTRUM_NONE,
        kSPECTRUM_SINGLE,
        kSPECTRUM_MULTIPLE
    }

    public enum WB2_CellType
    {
        kCellUnknown,
        kCellModel,
        kCellSetup,
        kCellSolution,
        kCellResults
    }

    public enum ansVirtualCellType
    {
        automatic,
        manual,
        repair
    }

    public enum eChartModalType
    {
        kChartModalBar = 1,
        kChartModalRootLocus = 2
    }

    public enum eChartReportType
    {
        kChartReportChartAndTabularData = 3,
        kChartReportChartOnly = 2,
        kChartReportNone = 4,
        kChartReportTabularDataOnly = 1
    }

    /// <summary>
    /// Members are listed alphabetically, not by value; together they cover every integer from 0 to
    /// 17, with kMeshed at 0x10 (16) and kWaitForValidation at 0x11 (17).
    /// </summary>
    public enum eObjectState
    {
        kError = 7,
        kFullyDefined = 1,
        kHidden = 10,
        kIgnored = 9,
        kLicenseConflict = 8,
        kMeshed = 0x10,
        kNoState = 0,
        kNotSolved = 4,
        kObsolete = 6,
        kPartialSolved = 15,
        kSolved = 5,
        kSolvedNotLoaded = 12,
        kSolveFailed = 13,
        kSolveFailedNotLoaded = 14,
        kSolving = 11,
        kSuppressed = 3,
        kUnderDefined = 2,
        kWaitForValidation = 0x11
    }

    /// <summary>
    /// kEditable, kNotEditable, kActive and kNotActive are the single bits 1, 2, 4 and 8, and kAll
    /// is -1, which in two's complement has every bit set.
    /// </summary>
    public enum eParameterFilter
    {
        kActive = 4,
        kAll = -1,
        kEditable = 1,
        kNotActive = 8,
        kNotEditable = 2
    }

    /// <summary>
    /// The identifiers fall in two bands: 1 through 8, and 0x2710 (10000) through 0x2719 (10009).
    /// </summary>
    public enum kDispId_CommonProperties
    {
        DISPID_ImportableObjectReadOnly = 0x2719,
        DISPID_ImportableObjectSource = 0x2718,
        DISPID_ObjectAddTag = 0x2713,
        DISPID_ObjectCellId = 0x2710,
        DISPID_ObjectChildren = 5,
        DISPID_ObjectClass = 3,
        DISPID_ObjectDisplayName = 0x2711,
        DISPID_ObjectId = 2,
        DISPID_ObjectIsTagInUse = 0x2715,
        DISPID_ObjectName = 1,
        DISPID_ObjectParameters = 6,
        DISPID_ObjectParameterSet = 8,
        DISPID_ObjectParent = 4,
        DISPID_ObjectRemoveTag = 0x2714,
        DISPID_ObjectState = 7,
        DISPID_ObjectTag = 0x2716,
        DISPID_ObjectTagCount = 0x2712,
        DISPID_TreeGroupingFolderAdd = 0x2717
    }

    public enum kLoadVariationType
    {
        kVariationConstant = 0,
        kVariationConvTempData = 3,
        kVariationData = 1,
        kVariationHeatInsulated = 2,
        kVariationPressureCFX = 4
    }

    public enum kPropId_ModelAssemblyAlignmentWorksheet
    {
        PROPID_AlignmentSourceCoordinateSystem = 2,
        PROPID_AlignmentStatus = 4,
        PROPID_AlignmentTargetCoordinateSystem = 3,
        PROPID_SourceCopyNumber = 1,
        PROPID_TransformOriginal = 5
    }
}
