/*
 * Assigns a fixed int to each named member of one enum, and declares nothing else. Members are not
 * listed in numeric order: 25 through 28 sit among the 60s and 70s, and 111 sits after 69. Each
 * value is written out, so the value, not the position of a line, decides each number. Values 29
 * to 39, 50 to 60 and 75 to 79 are unused, and no two members share a value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// No member has value 0, so default(kDispId_ExternalLoad) is an unnamed value: Enum.IsDefined
    /// returns false for it and ToString returns "0".
    /// </summary>
    public enum kDispId_ExternalLoad
    {
        DISPID_ExternalLoadComments = 10,
        DISPID_ExternalLoadFigures = 11,
        DISPID_ExternalLoadSuppressed = 12,
        DISPID_ExternalLoadType = 13,
        DISPID_ExternalLoadGeometryDefineBy = 14,
        DISPID_ExternalLoadGeometrySelection = 15,
        DISPID_ExternalLoadComponentSelection = 16,
        DISPID_ExternalLoadSourceLoad = 17,
        DISPID_ExternalLoadSourceOrientation = 18,
        DISPID_ExternalLoadNumSequenceEntries = 19,
        DISPID_ExternalLoadSequenceInfoCollExternalSourceReferenceByIndex = 20,
        DISPID_ExternalLoadSequenceInfoCollSourceTimeByIndex = 21,
        DISPID_ExternalLoadSequenceInfoCollScaleValueByIndex = 22,
        DISPID_ExternalLoadSequenceInfoCollOffsetValueByIndex = 23,
        DISPID_ExternalLoadExternalResultFileString = 24,
        DISPID_ExternalLoadSequenceInfoCollScale2ValueByIndex = 40,
        DISPID_ExternalLoadSequenceInfoCollOffset2ValueByIndex = 41,
        DISPID_ExternalLoadUVTargetAlignmentVertexSelectionA = 42,
        DISPID_ExternalLoadUVTargetAlignmentVertexSelectionB = 43,
        DISPID_ExternalLoadUVTargetAlignmentVertexSelectionC = 44,
        DISPID_ExternalLoadUVTargetAlignmentVertexSelectionD = 45,
        DISPID_ExternalLoadScopingType = 46,
        DISPID_ExternalLoadIsSubmodelingAnalysis = 47,
        DISPID_ExternalLoadSubmodelingKey = 48,
        DISPID_ExternalLoadSequenceInfoForIndices = 49,
        DISPID_ExternalLoadAddComment = 61,
        DISPID_ExternalLoadAddFigure = 62,
        DISPID_ExternalLoadImport = 63,
        DISPID_ExternalLoadAddSequenceEntry = 64,
        DISPID_ExternalLoadDeleteSequenceEntry = 65,
        DISPID_ExternalLoadClean = 66,
        /// <summary>
        /// Declared out of numeric order, but the explicit 25 keeps its value the same wherever
        /// this line sits.
        /// </summary>
        DISPID_ExternalLoadSequenceInfoCollExternalSourceRefNameByIndex = 25,
        DISPID_ExternalLoadSequenceInfoFor = 67,
        DISPID_ExternalLoadActiveSequence = 68,
        DISPID_ExternalLoadDefineActiveSequenceBy = 69,
        /// <summary>
        /// The explicit 111 is needed: without it this member would take 70, the previous value
        /// plus one, and share a value with DISPID_ExternalLoadUnitStringByDispid.
        /// </summary>
        DISPID_ExternalLoadActiveSequenceByValue = 111,
        DISPID_ExternalLoadSequenceInfoCollAnalysisTimeByIndex = 26,
        DISPID_ExternalLoadUnitStringByDispid = 70,
        DISPID_ExternalLoadSequenceInfoCollSourceTimeStepByIndex = 27,
        DISPID_ExternalLoadHandleMigration = 71,
        /// <summary>
        /// A member added right after this one without an initializer would get 29, which is free.
        /// Added after DISPID_ExternalLoadAttachToAllBodies, it would get 73 and duplicate
        /// DISPID_ExternalLoadImportFailed, which C# accepts without error.
        /// </summary>
        DISPID_ExternalLoadSequenceInfoCollActiveByIndex = 28,
        DISPID_ExternalLoadAttachToAllBodies = 72,
        DISPID_ExternalLoadImportFailed = 73,
        DISPID_ExternalLoadGetOutputFile = 74,
        /// <summary>
        /// This member and DISPID_ExternalThicknessIsAttachedToFace lack the ExternalLoad prefix,
        /// but they belong to this enum and are referenced as
        /// kDispId_ExternalLoad.DISPID_ShowBodyWireframe; (int) of this member is 80.
        /// </summary>
        DISPID_ShowBodyWireframe = 80,
        DISPID_ExternalLoadImages = 81,
        DISPID_ExternalLoadAddImage = 82,
        DISPID_ExternalThicknessIsAttachedToFace = 83,
        DISPID_ExternalLoadAddMappingValidation = 84,
        DISPID_ExternalLoadLoadVariationChange = 85,
        DISPID_ExternalLoadCreateTabbedFile = 86,
        DISPID_ExternalLoadShellFaceEnum = 87,
        DISPID_ExternalLoadShellThicknessFactor = 88,
        DISPID_ExternalLoadUnitTypeByDispid = 89,
        DISPID_ExternalLoadParamNameByDispid = 90,
        DISPID_ExternalLoadOverrideConstraints = 91,
        DISPID_ExternalLoadDisplayDataType = 92,
        DISPID_ExternalLoadShowVariableLoadToolbar = 93,
        DISPID_ExternalLoadDisplayDataConversionType = 94,
        DISPID_ExternalLoadDisplayRealImaginaryDataType = 95,
        DISPID_ExternalLoadDisplayComponentType = 96,
        DISPID_ExternalLoadDisplayShellFace = 97,
        DISPID_ExternalLoadDisplayLayer = 98,
        DISPID_ExternalLoadSubType = 99,
        DISPID_ExternalLoadSteppingType = 100,
        DISPID_ExternalLoadGeometrySelectionFilter = 101,
        DISPID_ExternalLoadIncludePartialElement = 102,
        DISPID_ExternalLoadGenerateRemoteLoads = 103,
        DISPID_ExternalLoadDisplayMaterialField = 104,
        DISPID_ExternalLoadFluidFlow = 105,
        DISPID_ExternalLoadFluidFlowBodyScopingDefineBy = 106,
        DISPID_ExternalLoadFluidFlowBodyGeometrySelection = 107,
        DISPID_ExternalLoadFluidFlowBodyNamedSelection = 108,
        DISPID_ExternalLoadIsOnGeneralAxisymmetricBody = 109,
        DISPID_ExternalLoadApplicationType = 110,
        /// <summary>
        /// Value 111 is skipped in this run because DISPID_ExternalLoadActiveSequenceByValue
        /// already holds it, so numbering continues from 110 to 112.
        /// </summary>
        DISPID_ExternalLoadDisplayConnectionLines = 112,
        DISPID_ExternalLoadLoadedAreaType = 113,
        DISPID_ExternalLoadAppliedBy = 114,
        DISPID_ExternalLoadSharedRefBody = 115,
        DISPID_ExternalLoadUpdateSharedRef = 116,
        DISPID_ExternalLoadDisplacementType = 117,
        DISPID_ExternalLoadApplyToInitialMesh = 118,
        DISPID_ExternalLoadRigidTransformationCSChange = 119,
        DISPID_ExternalLoadCoordinateSystemChange = 120,
    }
}
