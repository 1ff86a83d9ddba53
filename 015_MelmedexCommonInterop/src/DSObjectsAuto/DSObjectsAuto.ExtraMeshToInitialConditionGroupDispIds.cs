/*
 * Declares a set of integer enums, one per kind of object, and each member ties a name to a fixed
 * number. Nothing here runs, so the values are the whole content. A member with an initializer
 * takes that value. A member without one takes the previous member's value plus one, so for those
 * members the line order sets the number. Each enum is its own value space, so the same number,
 * such as 10, appears in most of them and names a different member in each. Gaps leave numbers
 * unassigned. No enum here has a member equal to 0, so a default-initialized value matches no
 * name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// Every member carries an explicit value, and they run from 11 through 35 without a gap, so
    /// moving lines around leaves each number unchanged. A member appended at the end without an
    /// initializer would take 36.
    /// </summary>
    public enum kDispId_ExtraMesh {
        DISPID_ExtraMeshImages = 11,
        DISPID_ExtraMeshAddImage = 12,
        DISPID_ExtraMeshComments = 13,
        DISPID_ExtraMeshAddComment = 14,
        DISPID_ExtraMeshFigures = 15,
        DISPID_ExtraMeshAddFigure = 16,
        DISPID_ExtraMeshSuppressed = 17,
        DISPID_ExtraMeshSourceFile = 18,
        DISPID_ExtraMeshConfigurationId = 19,
        DISPID_ExtraMeshClean = 20,
        DISPID_ExtraMeshGenerate = 21,
        DISPID_ExtraMeshType = 22,
        DISPID_ExtraMeshGeometryDefineBy = 23,
        DISPID_ExtraMeshGeometrySelection = 24,
        DISPID_ExtraMeshComponentSelection = 25,
        DISPID_ExtraMeshCyclicNumSectors = 26,
        DISPID_ExtraMeshCyclicStartingSector = 27,
        DISPID_ExtraMeshNodes = 28,
        DISPID_ExtraMeshElements = 29,
        DISPID_ExtraMeshAddComponent = 30,
        DISPID_ExtraMeshImportSolverComponentsFromResultFile = 31,
        DISPID_ExtraMeshImportSolverComponentsFromResultFileByIndices = 32,
        DISPID_ExtraMeshGenerateWithProgress = 33,
        DISPID_ExtraMeshHasValidGeoSelection = 34,
        DISPID_ExtraMeshFEBodyGroupId = 35,
    }

    /// <summary>
    /// Only the first six members and AddComment are pinned. The members after AddComment count up
    /// from its 20: AddLoadCase is 21, AddResult 22, DeleteLoadCase 23, Images 24, AddImage 25 and
    /// CalculateResults 26. Inserting a line anywhere after AddComment shifts every later member up
    /// by one.
    /// </summary>
    public enum kDispId_FatigueCombination {
        DISPID_FatigueCombinationComments = 10,
        DISPID_FatigueCombinationNumTools = 11,
        DISPID_FatigueCombinationToolInUse = 12,
        DISPID_FatigueCombinationEnvironmentId = 13,
        DISPID_FatigueCombinationToolId = 14,
        DISPID_FatigueCombinationScaleFactor = 15,
        /// <summary>
        /// The jump from 15 to 20 leaves 16 through 19 unassigned, so a pinned member could go
        /// there without disturbing the implicit run that starts here.
        /// </summary>
        DISPID_FatigueCombinationAddComment = 20,
        DISPID_FatigueCombinationAddLoadCase,
        DISPID_FatigueCombinationAddResult,
        DISPID_FatigueCombinationDeleteLoadCase,
        DISPID_FatigueCombinationImages,
        DISPID_FatigueCombinationAddImage,
        DISPID_FatigueCombinationCalculateResults,
    }

    /// <summary>
    /// All values are explicit. They run from 10 to 27 and then from 35 to 63, leaving 28 through
    /// 34 unused, and the line order has no effect on any number.
    /// </summary>
    public enum kDispId_FatigueTool {
        DISPID_FatigueToolEnduranceFactor = 10,
        DISPID_FatigueToolLoadingType = 11,
        DISPID_FatigueToolLoadingRatio = 12,
        DISPID_FatigueToolAnalysisType = 13,
        DISPID_FatigueToolTemperatureEffects = 14,
        DISPID_FatigueToolStressComponent = 15,
        DISPID_FatigueToolLoadingHistoryItem = 16,
        DISPID_FatigueToolHistoryFileName = 17,
        DISPID_FatigueToolNumBins = 18,
        DISPID_FatigueToolUseQuickCounting = 19,
        DISPID_FatigueToolInfiniteLife = 20,
        DISPID_FatigueToolScaleFactor = 21,
        DISPID_FatigueToolComment = 22,
        DISPID_FatigueToolResult = 23,
        DISPID_FatigueToolLoadingHistorySize = 24,
        DISPID_FatigueToolAddResult = 25,
        DISPID_FatigueToolAddComment = 26,
        DISPID_FatigueToolAddImage = 27,
        /// <summary>
        /// A new member needs its own initializer. One added right after ResultCharts without it
        /// would get 36 and share InputType's value, and C# accepts duplicate enum values without
        /// any error.
        /// </summary>
        DISPID_FatigueToolResultCharts = 35,
        DISPID_FatigueToolInputType = 36,
        DISPID_FatigueToolStressOrStrainInput = 37,
        DISPID_FatigueToolUserDefinedLifeUnitsValue = 38,
        DISPID_FatigueToolUserDefinedLifeUnitsText = 39,
        DISPID_FatigueToolUserDefinedLifeUnitsSelected = 40,
        DISPID_FatigueToolUserDefinedLifeUnitsUserStringText = 41,
        DISPID_FatigueToolImages = 42,
        DISPID_FatigueToolMaximumDataPoints = 43,
        DISPID_FatigueToolUnitTypeByDispid = 44,
        DISPID_FatigueToolUnitStringByDispid = 45,
        DISPID_FatigueToolTransientDisplayTime = 46,
        DISPID_FatigueToolParamNameByDispid = 47,
        DISPID_FatigueToolResultsInputType = 48,
        DISPID_FatigueToolDomainType = 49,
        DISPID_FatigueToolMethodSelection = 50,
        DISPID_FatigueToolExposureDuration = 51,
        DISPID_FatigueToolHarmonicFrequency = 52,
        DISPID_FatigueToolPhaseAngle = 53,
        DISPID_FatigueToolCoordinateSystem = 54,
        DISPID_FatigueToolFrequencySelection = 55,
        DISPID_FatigueToolUserDefinedFrequencies = 56,
        DISPID_FatigueToolAddUserDefinedFrequency = 57,
        DISPID_FatigueToolRemoveUserDefinedFrequency = 58,
        DISPID_FatigueToolSweepRate = 59,
        DISPID_FatigueToolModifyUserDefinedExpDuration = 60,
        DISPID_FatigueToolModifyUserDefinedScaleFactor = 61,
        DISPID_FatigueToolUserDefinedDependentVar = 62,
        DISPID_FatigueToolModifyUserDefinedDependentVar = 63,
    }

    /// <summary>
    /// The members are declared out of numeric order. Comments is 10, a block runs 61 to 71, then
    /// come 74 and 75, then back down to 20, 29 to 33, 40, 77 to 79 and 82. Because every member is
    /// pinned, declaration order changes nothing. A new member should take a free number
    /// explicitly, for example 72, 73 or 76.
    /// </summary>
    public enum kDispId_FeatureDetection {
        DISPID_FeatureDetectionComments = 10,
        DISPID_FeatureDetectionMeshTreatment = 61,
        DISPID_FeatureDetectionMinBound = 62,
        DISPID_FeatureDetectionMaxBound = 63,
        DISPID_FeatureDetectionAngle = 64,
        DISPID_FeatureDetectionFilletType = 65,
        DISPID_FeatureDetectionHoleType = 66,
        DISPID_FeatureDetectionCriteria = 67,
        DISPID_FeatureDetectionOperator = 68,
        DISPID_FeatureDetectionCriteriaValue = 69,
        DISPID_FeatureDetectionNumFeatureDetections = 70,
        DISPID_FeatureDetectionFrequency = 71,
        DISPID_FeatureDetectionType = 74,
        DISPID_FeatureDetectionName = 75,
        DISPID_FeatureDetectionAddComment = 20,
        DISPID_FeatureDetectionImages = 29,
        DISPID_FeatureDetectionAddImage = 30,
        DISPID_FeatureDetectionGeometryDefineBy = 31,
        DISPID_FeatureDetectionComponentSelection = 32,
        DISPID_FeatureDetectionGeometrySelection = 33,
        DISPID_FeatureDetectionSolutionDetectFeatures = 40,
        DISPID_FeatureDetectionAddFeatureDetection = 77,
        DISPID_FeatureDetectionDeleteFeatureDetection = 78,
        DISPID_FeatureDetectionWorksheetType = 79,
        DISPID_FeatureDetectionRefresh = 82,
    }

    /// <summary>
    /// Text is 10, and AddComment and GroupComments follow implicitly as 11 and 12.
    /// </summary>
    public enum kDispId_Figure {
        DISPID_FigureText = 10,
        DISPID_FigureAddComment,
        DISPID_FigureGroupComments,
    }

    /// <summary>
    /// Only AddCrack has an initializer, and the other fourteen members count up from its 10, so
    /// RemeshHexToTet ends at 24. Reordering or inserting any line renumbers every member after
    /// that point.
    /// </summary>
    public enum kDispId_FractureGroup {
        DISPID_FractureGroupAddCrack = 10,
        DISPID_FractureGroupGenerateCrackMesh,
        DISPID_FractureGroupImages,
        DISPID_FractureGroupAddImage,
        DISPID_FractureGroupAddComment,
        DISPID_FractureGroupAddFigure,
        DISPID_FractureGroupComments,
        DISPID_FractureGroupFigures,
        DISPID_FractureGroupCracks,
        DISPID_FractureGroupRefreshComponentGroup,
        DISPID_FractureGroupAddDelamination,
        DISPID_FractureGroupAddDebonding,
        DISPID_FractureGroupHasNativeCracks,
        DISPID_FractureGroupAddCrackGrowth,
        DISPID_FractureGroupRemeshHexToTet,
    }

    /// <summary>
    /// All fourteen members are numbered by position from 10, so ScopeType is 17 and
    /// MultipleCracksSelection ends at 23.
    /// </summary>
    public enum kDispId_FractureTool {
        DISPID_FractureToolComments = 10,
        DISPID_FractureToolFigures,
        DISPID_FractureToolAddComment,
        DISPID_FractureToolAddFigure,
        DISPID_FractureToolImages,
        DISPID_FractureToolAddImage,
        DISPID_FractureToolAddResult,
        DISPID_FractureToolScopeType,
        DISPID_FractureToolCrackSelection,
        DISPID_FractureToolSuppressed,
        DISPID_FractureToolAddResultProbe,
        DISPID_FractureToolHasSMARTCrackGrowth,
        DISPID_FractureToolCrackSelectionMode,
        DISPID_FractureToolMultipleCracksSelection,
    }

    /// <summary>
    /// Sixteen members are numbered by position from 10 to 25. For example, AddAlert is the
    /// eleventh member and so gets 20.
    /// </summary>
    public enum kDispId_FrequencyGroup {
        DISPID_FrequencyGroupNumberRequested = 10,
        DISPID_FrequencyGroupRangeLimitOn,
        DISPID_FrequencyGroupMinFrequency,
        DISPID_FrequencyGroupMaxFrequency,
        DISPID_FrequencyGroupComment,
        DISPID_FrequencyGroupFigure,
        DISPID_FrequencyGroupResult,
        DISPID_FrequencyGroupAlert,
        DISPID_FrequencyGroupAnalysisType,
        DISPID_FrequencyGroupSaveFilesForPSD,
        DISPID_FrequencyGroupAddAlert,
        DISPID_FrequencyGroupAddComment,
        DISPID_FrequencyGroupAddFigure,
        DISPID_FrequencyGroupAddResult,
        DISPID_FrequencyGroupImages,
        DISPID_FrequencyGroupAddImage,
    }

    /// <summary>
    /// Ten positional members run from 10 to 19, with AddImage last at 19.
    /// </summary>
    public enum kDispId_GapSize {
        DISPID_GapSizeGeometrySelection = 10,
        DISPID_GapSizeSuppressed,
        DISPID_GapSizeActive,
        DISPID_GapSizeAddComment,
        DISPID_GapSizeComment,
        DISPID_GapSizeAddFigure,
        DISPID_GapSizeFigures,
        DISPID_GapSizeStandardMeshControl,
        DISPID_GapSizeImages,
        DISPID_GapSizeAddImage,
    }

    /// <summary>
    /// This enum mixes explicit and implicit values, so the numbers do not follow the line order.
    /// SetStateAll, InvertStateAll and DeleteAll are 10 to 12, and Suppressed is pinned at 17.
    /// AddComment then restarts the count at 13, so Comment, AddFigure and Figures fill 14 to 16,
    /// just below Suppressed.
    /// </summary>
    public enum kDispId_GapTool {
        DISPID_GapToolSetStateAll = 10,
        DISPID_GapToolInvertStateAll,
        DISPID_GapToolDeleteAll,
        DISPID_GapToolSuppressed = 17,
        /// <summary>
        /// Restarting at 13 fills the numbers that Suppressed skipped over. An extra implicit
        /// member after Figures would take 17 and quietly share Suppressed's value.
        /// </summary>
        DISPID_GapToolAddComment = 13,
        DISPID_GapToolComment,
        DISPID_GapToolAddFigure,
        DISPID_GapToolFigures,
        /// <summary>
        /// GapBetween is pinned to 18, the first number after Suppressed's 17.
        /// </summary>
        DISPID_GapBetween = 18,
        /// <summary>
        /// The count restarts at 40, leaving 19 through 39 unused. The implicit members after this
        /// one run on to 53, for example MinimumGap is 43, AddGapSize 50 and AddImage 53.
        /// </summary>
        DISPID_GapDefinedBy = 40,
        DISPID_GapDistanceMinParameter,
        DISPID_GapDistanceMaxParameter,
        DISPID_MinimumGap,
        DISPID_MaximumGap,
        DISPID_GapAspectRatio,
        DISPID_GapDensity,
        DISPID_GapRefresh,
        DISPID_GapToolAutoGapSize,
        DISPID_RefreshedGapSizes,
        DISPID_AddGapSize,
        DISPID_ValidParameters,
        DISPID_GapToolImages,
        DISPID_GapToolAddImage,
    }

    /// <summary>
    /// Six positional members run from 10 to 15, so FaceSweepShape is 15.
    /// </summary>
    public enum kDispId_Gasket {
        DISPID_MeshMethod = 10,
        DISPID_GasketSourceGeometrySelection,
        DISPID_GasketTargetGeometrySelection,
        DISPID_ElementOrderSelection,
        DISPID_GasketSourceTargetSelection,
        DISPID_GasketFaceSweepShape,
    }

    /// <summary>
    /// Twenty-three implicit members run from 10 to 32, for example Suppressed is 20, Images 29 and
    /// ParamNameByDispid 32. Any line inserted among them renumbers the rest of that run.
    /// </summary>
    public enum kDispId_GenPlaneStrain {
        DISPID_GenPlaneStrainGeometrySelection = 10,
        DISPID_GenPlaneStrainXCoordRefPoint,
        DISPID_GenPlaneStrainYCoordRefPoint,
        DISPID_GenPlaneStrainCoordinateSystemSelection,
        DISPID_GenPlaneStrainBoundCondAlongFiber,
        DISPID_GenPlaneStrainMagnitudeAlongFiber,
        DISPID_GenPlaneStrainBoundCondRotationX,
        DISPID_GenPlaneStrainMagnitudeRotationX,
        DISPID_GenPlaneStrainBoundCondRotationY,
        DISPID_GenPlaneStrainMagnitudeRotationY,
        DISPID_GenPlaneStrainSuppressed,
        DISPID_GenPlaneStrainComment,
        DISPID_GenPlaneStrainFigure,
        DISPID_GenPlaneStrainFiberLengthChange,
        DISPID_GenPlaneStrainRotationComponentX,
        DISPID_GenPlaneStrainRotationComponentY,
        DISPID_GenPlaneStrainReactionForce,
        DISPID_GenPlaneStrainMomentComponentX,
        DISPID_GenPlaneStrainMomentComponentY,
        DISPID_GenPlaneStrainImages,
        DISPID_GenPlaneStrainUnitTypeByDispid,
        DISPID_GenPlaneStrainUnitStringByDispid,
        DISPID_GenPlaneStrainParamNameByDispid,
        /// <summary>
        /// The Add members restart at 50, leaving 33 through 49 free. AddComment and AddImage then
        /// follow as 51 and 52, so growth in the run above does not reach them until it passes 49.
        /// </summary>
        DISPID_GenPlaneStrainAddFigure = 50,
        DISPID_GenPlaneStrainAddComment,
        DISPID_GenPlaneStrainAddImage,
    }

    /// <summary>
    /// Fifteen positional members run from 10 to 24, for example AddComment is 17,
    /// NodalPlanesVisible 22 and EndPlane 24.
    /// </summary>
    public enum kDispId_GeneralAxisymmetric {
        DISPID_GeneralAxisymmetricGeometryDefineBy = 10,
        DISPID_GeneralAxisymmetricGeometrySelection,
        DISPID_GeneralAxisymmetricNodalPlanes,
        DISPID_GeneralAxisymmetricCoordinateSystem,
        DISPID_GeneralAxisymmetricAxisSelection,
        DISPID_GeneralAxisymmetricSuppressed,
        DISPID_GeneralAxisymmetricComments,
        DISPID_GeneralAxisymmetricAddComment,
        DISPID_GeneralAxisymmetricFigures,
        DISPID_GeneralAxisymmetricAddFigure,
        DISPID_GeneralAxisymmetricImages,
        DISPID_GeneralAxisymmetricAddImage,
        DISPID_GeneralAxisymmetricNodalPlanesVisible,
        DISPID_GeneralAxisymmetricStartPlane,
        DISPID_GeneralAxisymmetricEndPlane,
    }

    /// <summary>
    /// Only the first member has an initializer, so all 62 values, from 21 to 82, depend on line
    /// order. Moving or inserting any line renumbers everything below it, including the numbered
    /// entry members.
    /// </summary>
    public enum kDispId_GeneralLoad {
        DISPID_GeneralLoadNumEntries = 21,
        DISPID_GeneralLoadGeometrySelection,
        DISPID_GeneralLoadSuppressed,
        DISPID_GeneralLoadClearEntries,
        DISPID_GeneralLoadAddEntry,
        DISPID_GeneralLoadEntries,
        /// <summary>
        /// Entry0 through Entry9 take 27 to 36, so entry n for n below 10 is 27 + n. For example,
        /// Entry4 is 31.
        /// </summary>
        DISPID_GeneralLoadEntry0,
        DISPID_GeneralLoadEntry1,
        DISPID_GeneralLoadEntry2,
        DISPID_GeneralLoadEntry3,
        DISPID_GeneralLoadEntry4,
        DISPID_GeneralLoadEntry5,
        DISPID_GeneralLoadEntry6,
        DISPID_GeneralLoadEntry7,
        DISPID_GeneralLoadEntry8,
        DISPID_GeneralLoadEntry9,
        DISPID_GeneralLoadColor,
        DISPID_GeneralLoadGeometryNum,
        DISPID_GeneralLoadGeometryDefineBy,
        DISPID_GeneralLoadComponentSelection,
        DISPID_GeneralLoadCoordinateSystemSelection,
        DISPID_GeneralLoadLinkedFile,
        DISPID_GeneralLoadHasLinkedFile,
        DISPID_GeneralLoadHasCoordinateSystem,
        DISPID_GeneralLoadExternalObject,
        DISPID_GeneralLoadType,
        /// <summary>
        /// Entry10 through Entry19 pick up at 47, after the ten members from Color (37) to Type
        /// (46). For these the value is 37 + n, so Entry15 is 52. No single offset from Entry0
        /// covers all twenty entries.
        /// </summary>
        DISPID_GeneralLoadEntry10,
        DISPID_GeneralLoadEntry11,
        DISPID_GeneralLoadEntry12,
        DISPID_GeneralLoadEntry13,
        DISPID_GeneralLoadEntry14,
        DISPID_GeneralLoadEntry15,
        DISPID_GeneralLoadEntry16,
        DISPID_GeneralLoadEntry17,
        DISPID_GeneralLoadEntry18,
        DISPID_GeneralLoadEntry19,
        /// <summary>
        /// WithWorksheet is 57, and the count continues through AddComment at 76 and AddImage at 78
        /// to ACTName at 82.
        /// </summary>
        DISPID_GeneralLoadWithWorksheet,
        DISPID_GeneralLoadWorksheetHTMLPage,
        DISPID_GeneralLoadIsSupport,
        DISPID_GeneralLoadIsLoad,
        DISPID_GeneralLoadResetLoadVariations,
        DISPID_GeneralLoadInitializeAnsBC,
        DISPID_GeneralLoadIs2DModel,
        DISPID_GeneralLoadAnsBCType,
        DISPID_GeneralLoadLoadVariation,
        DISPID_GeneralLoadDataViewType,
        DISPID_GeneralLoadAnsBC,
        DISPID_GeneralLoadOnButtonClick,
        DISPID_GeneralLoadOnActivateProperty,
        DISPID_GeneralLoadImport,
        DISPID_GeneralLoadClean,
        DISPID_GeneralLoadImportFailed,
        DISPID_GeneralLoadCanGenerateData,
        DISPID_GeneralLoadCanOneChildGenerateData,
        DISPID_GeneralLoadImportAsResult,
        DISPID_GeneralLoadAddComment,
        DISPID_GeneralLoadAddFigure,
        DISPID_GeneralLoadAddImage,
        DISPID_GeneralLoadIsExternalObjectBased,
        DISPID_GeneralLoadChangeGeometryDefineByWithoutNotification,
        DISPID_GeneralLoadAffectsSolution,
        DISPID_GeneralLoadACTName,
    }

    /// <summary>
    /// This enum starts at 1 rather than 10, so Name, UnitType, Value and UnitSystem are 1 to 4 in
    /// line order.
    /// </summary>
    public enum kDispId_GeneralLoadEntry {
        DISPID_GeneralLoadName = 1,
        DISPID_GeneralLoadUnitType,
        DISPID_GeneralLoadValue,
        DISPID_GeneralLoadUnitSystem,
    }

    /// <summary>
    /// Twenty-two positional members run from 10 to 31. For example, ReferenceId is 19, QueryString
    /// 26 and RemoveSelectedItems 31.
    /// </summary>
    public enum kDispId_GeometryAssocCollection {
        DISPID_GeometryAssocCollectionVisible = 10,
        DISPID_GeometryAssocCollectionReassociateSelectedItems,
        DISPID_GeometryAssocCollectionEditMode,
        DISPID_GeometryAssocCollectionReassociateObjects,
        DISPID_GeometryAssocCollectionAnnotationDisplayType,
        DISPID_GeometryAssocCollectionGeometryAssociativityStateForIndex,
        DISPID_GeometryAssocCollectionClearGeometryAssociativityState,
        DISPID_GeometryAssocCollectionCollectDetailDataForSelectedRow,
        DISPID_GeometryAssocCollectionDetailedReferenceCount,
        DISPID_GeometryAssocCollectionReferenceId,
        DISPID_GeometryAssocCollectionPartId,
        DISPID_GeometryAssocCollectionBodyIds,
        DISPID_GeometryAssocCollectionNumberofMatches,
        DISPID_GeometryAssocCollectionIsRelinked,
        DISPID_GeometryAssocCollectionIsPartValid,
        DISPID_GeometryAssocCollectionReferenceTypeForSelectedItem,
        DISPID_GeometryAssocCollectionQueryString,
        DISPID_GeometryAssocCollectionShowBoundingBox,
        DISPID_GeometryAssocCollectionState,
        DISPID_GeometryAssocCollectionRowIndicesForDSId,
        DISPID_GeometryAssocCollectionShowGeomTessellation,
        DISPID_GeometryAssocCollectionRemoveSelectedItems,
    }

    /// <summary>
    /// StlSuppressed through TranslateZ take 12 to 18 by position. StlImages is then pinned to 22,
    /// leaving 19 to 21 unused, and the rest follow implicitly up to ExportStl at 38.
    /// </summary>
    public enum kDispId_GeometryFileContainer {
        DISPID_StlSuppressed = 12,
        DISPID_StlFileName,
        DISPID_StlShowAlways,
        DISPID_StlLengthUnitSystem,
        DISPID_TranslateX,
        DISPID_TranslateY,
        DISPID_TranslateZ,
        /// <summary>
        /// A member inserted just above this line without an initializer would take 19 and land in
        /// the unused gap. One inserted below it would shift every later value by one.
        /// </summary>
        DISPID_StlImages = 22,
        DISPID_StlFigures,
        DISPID_StlComments,
        DISPID_StlAddComment,
        DISPID_StlAddFigure,
        DISPID_StlAddImage,
        DISPID_StlColor,
        DISPID_StlStatistics,
        DISPID_UpdateStlFile,
        DISPID_GeometryFileData,
        DISPID_StlUpdateStlFileFailed,
        DISPID_SmoothingInput,
        DISPID_GeometryFileContainerObsoleteObject,
        DISPID_SmoothingExportModel,
        DISPID_SmoothingModelExportPath,
        DISPID_GeometryFileContainerGloballyAvailable,
        DISPID_GeometryFileContainerExportStl,
    }

    /// <summary>
    /// Start at 100 and End at 138 bracket the other members, which take 101 to 137 by position.
    /// The initializers at 118, 120, 123 and 130 equal what the count would give anyway, so today
    /// they change nothing. An unpinned line inserted above one of them would push the member
    /// before it onto that same number, creating a duplicate.
    /// </summary>
    public enum kDispId_GeometryImportAuto {
        DISPID_GeometryImportAuto_Start = 100,
        DISPID_GeometryImportAuto_Comments,
        DISPID_GeometryImportAuto_Figures,
        DISPID_GeometryImportAuto_Images,
        DISPID_GeometryImportAuto_IsPrimarySource,
        DISPID_GeometryImportAuto_HasValidGeometry,
        DISPID_GeometryImportAuto_PrototypeIds,
        DISPID_GeometryImportAuto_GeometryURI,
        DISPID_GeometryImportAuto_GeometryType,
        DISPID_GeometryImportAuto_ImportSolids,
        DISPID_GeometryImportAuto_ImportSheets,
        DISPID_GeometryImportAuto_ImportWires,
        DISPID_GeometryImportAuto_UseCADAssociativity,
        DISPID_GeometryImportAuto_UseParamProcessing,
        DISPID_GeometryImportAuto_ParameterKey,
        DISPID_GeometryImportAuto_UseCADAttribTrans,
        DISPID_GeometryImportAuto_CADAttribPrefixes,
        DISPID_GeometryImportAuto_MaterialPropTrans,
        /// <summary>
        /// MaterialPropTrans is 117, so this 118 matches the implicit count. UseCADNamedSelTrans
        /// becomes 119 and lines up with the 120 pinned next.
        /// </summary>
        DISPID_GeometryImportAuto_ReaderSaveFile = 118,
        DISPID_GeometryImportAuto_UseCADNamedSelTrans,
        DISPID_GeometryImportAuto_CADNamedSelPrefixes = 120,
        DISPID_GeometryImportAuto_DoSmartUpdate,
        DISPID_GeometryImportAuto_AnalysisType,
        DISPID_GeometryImportAuto_SecondaryImportPref = 123,
        DISPID_GeometryImportAuto_ImportCoordinateSystems,
        DISPID_GeometryImportAuto_UseInstances,
        DISPID_GeometryImportAuto_ImportEnclosureAndSymmetry,
        DISPID_GeometryImportAuto_DecomposeDisjointFaces,
        DISPID_GeometryImportAuto_ComparePartsOnUpdate,
        DISPID_GeometryImportAuto_ComparePartsTolerance,
        /// <summary>
        /// 130 again matches ComparePartsTolerance at 129 plus one. From here, CleanBodiesOnImport
        /// is 131 and the run continues to AddImage at 137.
        /// </summary>
        DISPID_GeometryImportAuto_CoordinateSystemKey = 130,
        DISPID_GeometryImportAuto_CleanBodiesOnImport,
        DISPID_GeometryImportAuto_StitchSurfacesOnImport,
        DISPID_GeometryImportAuto_StitchTolerance,
        DISPID_GeometryImportAuto_ImportFacetQuality,
        DISPID_GeometryImportAuto_AddComment,
        DISPID_GeometryImportAuto_AddFigure,
        DISPID_GeometryImportAuto_AddImage,
        /// <summary>
        /// End is 138, one past AddImage. A member added before End moves End up by one, so End
        /// always sits just past the last member between the markers.
        /// </summary>
        DISPID_GeometryImportAuto_End,
    }

    /// <summary>
    /// This uses the same Start and End bracket at 100. The six members between them take 101 to
    /// 106, and End is 107.
    /// </summary>
    public enum kDispId_GeometryImportGroupAuto {
        DISPID_GeometryImportGroupAuto_Start = 100,
        DISPID_GeometryImportGroupAuto_Comments,
        DISPID_GeometryImportGroupAuto_Figures,
        DISPID_GeometryImportGroupAuto_Images,
        DISPID_GeometryImportGroupAuto_AddComment,
        DISPID_GeometryImportGroupAuto_AddFigure,
        DISPID_GeometryImportGroupAuto_AddImage,
        DISPID_GeometryImportGroupAuto_End,
    }

    /// <summary>
    /// Twenty-eight positional members run from 10 to 37. For example, AddComment is 16,
    /// BetaDampingDefineBy 25, Images 33 and ParamNameByDispid 37.
    /// </summary>
    public enum kDispId_HarmonicTool {
        DISPID_HarmonicToolForcingFrequencyMin = 10,
        DISPID_HarmonicToolForcingFrequencyMax,
        DISPID_HarmonicToolSolutionIntervals,
        DISPID_HarmonicToolClusterResults,
        DISPID_HarmonicToolConstantDampingValue,
        DISPID_HarmonicToolStepLoading,
        DISPID_HarmonicToolAddComment,
        DISPID_HarmonicToolAddResult,
        DISPID_HarmonicToolSolutionMethod,
        DISPID_HarmonicToolAddFigure,
        DISPID_HarmonicToolComment,
        DISPID_HarmonicToolFigure,
        DISPID_HarmonicToolResult,
        DISPID_HarmonicToolResultChart,
        DISPID_HarmonicToolAddResultChart,
        DISPID_HarmonicToolBetaDampingDefineBy,
        DISPID_HarmonicToolBetaDampingBeta,
        DISPID_HarmonicToolBetaDampingFrequency,
        DISPID_HarmonicToolBetaDampingMeasure,
        DISPID_HarmonicToolSolutionIntervalsWithClustering,
        DISPID_HarmonicToolUseModalFrequencyRangeType,
        DISPID_HarmonicToolUseModalFrequencyRangeMinValue,
        DISPID_HarmonicToolUseModalFrequencyRangeMaxValue,
        DISPID_HarmonicToolImages,
        DISPID_HarmonicToolAddImage,
        DISPID_HarmonicToolUnitTypeByDispid,
        DISPID_HarmonicToolUnitStringByDispid,
        DISPID_HarmonicToolParamNameByDispid,
    }

    /// <summary>
    /// This enum and most of the imported-collection enums below pin their first member to 10. A
    /// second member added without an initializer would take 11.
    /// </summary>
    public enum kDispId_ImportedBoltPretensionCollection {
        DISPID_ImportedBPCollIndependentPointManagerId = 10,
    }

    public enum kDispId_ImportedConstraintEquationCollection {
        DISPID_ImportedCECollIndependentPointManagerId = 10,
    }

    public enum kDispId_ImportedContactCollection {
        DISPID_ImportedContactCollectionConnectionGrpId = 10,
    }

    public enum kDispId_ImportedElementOrientationCollection {
        DISPID_ImportedEOCollCoordinateSystemId = 10,
    }

    public enum kDispId_ImportedFlexibleRemoteConnectorCollection {
        DISPID_ImportedFRCCollIndependentPointManagerId = 10,
    }

    /// <summary>
    /// The explicit values run from 10 to 18 without a gap, so line order does not affect them.
    /// </summary>
    public enum kDispId_ImportedLoadCollection {
        DISPID_ImportedLoadCollIndependentPointManagerId = 10,
        DISPID_ImportedLoadCollLoadType = 11,
        DISPID_ImportedLoadCollBCTypes = 12,
        DISPID_ImportedLoadCollAddBC = 13,
        DISPID_ImportedLoadCollRemoveBC = 14,
        DISPID_ImportedLoadCollLoadVariationModified = 15,
        DISPID_ImportedLoadCollConvectionMethod = 16,
        DISPID_ImportedLoadCollConvectionMatrix = 17,
        DISPID_ImportedLoadCollNodalLoadMethod = 18,
    }

    /// <summary>
    /// This enum starts at 9, one below most enums here, and runs explicitly to 15.
    /// </summary>
    public enum kDispId_ImportedLoadCollectionGroup {
        DISPID_ImportedLoadCollectionGroupAddComment = 9,
        DISPID_ImportedLoadCollectionGroupAddFigure = 10,
        DISPID_ImportedLoadCollectionGroupFigures = 11,
        DISPID_ImportedLoadCollectionGroupComments = 12,
        DISPID_ImportedLoadCollectionGroupImages = 13,
        DISPID_ImportedLoadCollectionGroupAddImage = 14,
        DISPID_ImportedLoadCollectionGroupAddImportedLoadCollection = 15,
    }

    /// <summary>
    /// Five members run from 10 to 14 by position, with TotalNumberOfLayers last at 14.
    /// </summary>
    public enum kDispId_ImportedPliesCollection {
        DISPID_ImportedPliesCollIndependentPointManagerId = 10,
        DISPID_ImportedPliesCollLoadVariationModified,
        DISPID_ImportedPliesCollMaterialEnumsIdMap,
        DISPID_ImportedPliesNumberOfSections,
        DISPID_ImportedPliesTotalNumberOfLayers,
    }

    public enum kDispId_ImportedPointMassCollection {
        DISPID_ImportedPMCollCollectionCoordinateSystemId = 10,
    }

    public enum kDispId_ImportedPremeshedBoltPretensionCollection {
        DISPID_ImportedPBPCollIndependentPointManagerId = 10,
    }

    public enum kDispId_ImportedRigidRemoteConnectorCollection {
        DISPID_ImportedRRCCollIndependentPointManagerId = 10,
    }

    /// <summary>
    /// Four explicit values run from 10 to 13 in order.
    /// </summary>
    public enum kDispId_ImportedSpringConnectorCollection {
        DISPID_ImportedSCCollIndependentPointManagerId = 10,
        DISPID_ImportedSCCollCoordinateSystemId = 11,
        DISPID_ImportedSCCollActiveNonlinearCell = 12,
        DISPID_ImportedSCCollCellSelected = 13,
    }

    /// <summary>
    /// Six explicit values start at 20 rather than 10 and run without a gap to AddImage at 25.
    /// </summary>
    public enum kDispId_InitialConditionGroup {
        DISPID_InitialConditionGroupComments = 20,
        DISPID_InitialConditionGroupAddComment = 21,
        DISPID_InitialConditionGroupFigures = 22,
        DISPID_InitialConditionGroupAddFigure = 23,
        DISPID_InitialConditionGroupImages = 24,
        DISPID_InitialConditionGroupAddImage = 25,
    }
}
