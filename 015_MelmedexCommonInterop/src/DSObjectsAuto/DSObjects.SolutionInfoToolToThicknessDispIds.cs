/*
 * Declares one int-based enum per object kind, and each member is a fixed numeric identifier for a
 * named property or operation of that kind. Most enums give their first member an explicit value,
 * usually 10, and C# numbers each unassigned member one above the member before it. Explicit
 * values further down restart the count where the numbering jumps. Because unassigned numbers come
 * from position, member order is part of the value: inserting, deleting or moving one renumbers
 * every later member up to the next explicit value. The same number means different things in
 * different enums, since 10 opens most of them.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Thirty-nine consecutive members with a single explicit start, so they run from 10 to 48 with
    /// no gap; for example Refresh is the ninth member and gets 10 + 8 = 18, and ShowHeatResiduals
    /// is 10 + 38 = 48.
    /// </summary>
    public enum kDispId_SolutionInfoTool
    {
        /// <summary>
        /// 0xa is hex for 10, the starting value every later member in this enum counts up from.
        /// </summary>
        DISPID_SolutionInfoToolAddFigure = 0xa,
        DISPID_SolutionInfoToolAddComment,
        DISPID_SolutionInfoToolComments,
        DISPID_SolutionInfoToolFigures,
        DISPID_SolutionInfoToolAddResult,
        DISPID_SolutionInfoToolSolutionOutputType,
        DISPID_SolutionInfoToolNumNRResiduals,
        DISPID_SolutionInfoToolResults,
        DISPID_SolutionInfoToolRefresh,
        DISPID_SolutionInfoToolUpdateInterval,
        DISPID_SolutionInfoToolResultCharts,
        DISPID_SolutionInfoToolCalculateAllContactTrackers,
        DISPID_SolutionInfoToolDisplayPoints,
        DISPID_SolutionInfoToolImages,
        DISPID_SolutionInfoToolAddImage,
        DISPID_SolutionInfoToolDisplayFilterDuringSolve,
        DISPID_SolutionInfoToolImportResultTrackersFromFile,
        DISPID_SolutionInfoToolFEConnectionStepSelect,
        DISPID_SolutionInfoToolFEConnectionStepNumber,
        DISPID_SolutionInfoToolFEConnectionDisplayOpt,
        DISPID_SolutionInfoToolFEConnectionColorOpt,
        DISPID_SolutionInfoToolFEConnectionLineColor,
        DISPID_SolutionInfoToolFEConnectionResultShow,
        DISPID_SolutionInfoToolFEConnectionLineThick,
        /// <summary>
        /// This member keeps its slot at 34, so FEConnectionDisplayType stays at 35; removing the
        /// line would lower it and every later member in this enum by one.
        /// </summary>
        DISPID_SolutionInfoToolFEConnectionCreateFile_defunct,
        DISPID_SolutionInfoToolFEConnectionDisplayType,
        DISPID_SolutionInfoToolComponentSelection,
        DISPID_SolutionInfoToolPFactorResultType,
        DISPID_SolutionInfoToolIdentifyElementViolations,
        DISPID_SolutionInfoToolAddPlotTrackerResult,
        DISPID_SolutionInfoToolUpdatePlotTrackers,
        DISPID_SolutionInfoToolResponseSequenceSelectionMode,
        DISPID_SolutionInfoToolResponseSequenceNumber,
        DISPID_SolutionInfoToolModeNumber,
        DISPID_SolutionInfoToolResponseConstraint,
        DISPID_SolutionInfoToolConstraintComponent,
        DISPID_SolutionInfoToolEnvironmentSelection,
        DISPID_SolutionInfoToolShowMomentResiduals,
        DISPID_SolutionInfoToolShowHeatResiduals,
    }

    /// <summary>
    /// Two runs: Comments through Images take 10 to 20, then the Add members restart at 30 and take
    /// 30 to 34, leaving 21 to 29 unused.
    /// </summary>
    public enum kDispId_SolutionStep
    {
        DISPID_SolutionStepComments = 0xa,
        DISPID_SolutionStepEnvironmentId,
        DISPID_SolutionStepResults,
        DISPID_SolutionStepUseAutoTimeStepping,
        DISPID_SolutionStepInitialSteps,
        DISPID_SolutionStepMaximumSteps,
        DISPID_SolutionStepMinimumSteps,
        DISPID_SolutionStepNumberOfSteps,
        DISPID_SolutionStepLineSearch,
        DISPID_SolutionStepSolverType,
        DISPID_SolutionStepImages,
        /// <summary>
        /// The explicit 30 pins the Add members regardless of what comes before. C# does not reject
        /// duplicate enum values, so adding ten or more unassigned members above this line would
        /// give the tenth the value 30, silently shared with AddComment.
        /// </summary>
        DISPID_SolutionStepAddComment = 30,
        DISPID_SolutionStepAddResult,
        DISPID_SolutionStepAddStressSafetyTool,
        DISPID_SolutionStepAddContactTool,
        DISPID_SolutionStepAddImage
    }

    /// <summary>
    /// Comments through Images take 10 to 21, and the Add members take 30 to 34. This is one slot
    /// longer than the step enum's first run because of the extra NumSolutionSteps-style members.
    /// </summary>
    public enum kDispId_SolutionStepsGroup
    {
        DISPID_SolutionStepsGroupComments = 0xa,
        DISPID_SolutionStepsGroupNumSolutionSteps,
        DISPID_SolutionStepsGroupEnvironmentId,
        DISPID_SolutionStepsGroupSolutionStepId,
        DISPID_SolutionStepsGroupResultCharts,
        DISPID_SolutionStepsGroupUseWeakSprings,
        DISPID_SolutionStepsGroupUseLargeDeformation,
        DISPID_SolutionStepsGroupAnalysisType,
        DISPID_SolutionStepsGroupNonLinear,
        DISPID_SolutionStepsGroupWorkingDir,
        DISPID_SolutionStepsGroupSolverMessages,
        DISPID_SolutionStepsGroupImages,
        /// <summary>
        /// The restart at 30 leaves 22 to 29 unused, so at most eight unassigned members fit after
        /// Images before one lands on 30 and duplicates AddComment.
        /// </summary>
        DISPID_SolutionStepsGroupAddComment = 30,
        DISPID_SolutionStepsGroupAddSolutionStep,
        DISPID_SolutionStepsGroupDeleteSolutionStep,
        DISPID_SolutionStepsGroupAddResultChart,
        DISPID_SolutionStepsGroupAddImage
    }

    /// <summary>
    /// Twenty-three members with one explicit start, numbered 10 to 32 in declaration order. For
    /// example, NumAvailableModes is the twelfth member and gets 21, and CollectDataByType, the
    /// last, gets 32.
    /// </summary>
    public enum kDispId_SolutionSummary
    {
        DISPID_SolutionSummaryFilename = 0xa,
        DISPID_SolutionSummaryText,
        DISPID_SolutionSummaryType,
        DISPID_SolutionSummarySize,
        DISPID_SolutionSummaryXVal,
        DISPID_SolutionSummaryYVal,
        DISPID_SolutionSummaryY2Val,
        DISPID_SolutionSummaryUnitsForSolveData,
        DISPID_SolutionSummaryYValCol,
        DISPID_SolutionSummaryNumYValCols,
        DISPID_SolutionSummaryParticipationFactor,
        DISPID_SolutionSummaryNumAvailableModes,
        DISPID_SolutionSummarySolverUnitString,
        DISPID_SolutionSummaryTopoOptUpstreamEnvironmentType,
        DISPID_SolutionSummaryDoesDataExistForType,
        DISPID_SolutionSummaryTopoOptFeederSimulationType,
        DISPID_SolutionSummaryY3Val,
        DISPID_SolutionSummaryResponseConstraintDefineBy,
        DISPID_SolutionSummaryPreciseTotalMass,
        DISPID_SolutionSummaryLabelCol,
        DISPID_SolutionSummaryUnit,
        DISPID_SolutionSummaryRefresh,
        DISPID_SolutionSummaryCollectDataByType,
    }

    /// <summary>
    /// A counted run from 10 to 37, ending at ParamNameByDispid, followed by a second run from 100
    /// to 112 in which every member carries its own explicit value.
    /// </summary>
    public enum kDispId_SpotWeldConnection
    {
        DISPID_SpotWeldConnectionAddComment = 0xa,
        DISPID_SpotWeldConnectionComments,
        DISPID_SpotWeldConnectionUpdateInterval,
        DISPID_SpotWeldConnectionImages,
        DISPID_SpotWeldConnectionAddImage,
        DISPID_SpotWeldConnectionSourceGeometry,
        DISPID_SpotWeldConnectionSourceName,
        DISPID_SpotWeldConnectionTargetGeometry,
        DISPID_SpotWeldConnectionTargetName,
        DISPID_SpotWeldConnectionWeldType,
        DISPID_SpotWeldConnectionMaterialName,
        DISPID_SpotWeldConnectionRadius,
        DISPID_SpotWeldConnectionShellThicknessEffect,
        DISPID_SpotWeldConnectionSuppressed,
        DISPID_SpotWeldConnectionPenetrationTol,
        DISPID_SpotWeldConnectionNumWeldPoints,
        DISPID_SpotWeldConnectionWeldLocations,
        DISPID_SpotWeldConnectionUnitSystem,
        DISPID_SpotWeldConnectionStiffnessBehavior,
        DISPID_SpotWeldConnectionSearchDistance,
        DISPID_SpotWeldConnectionAngleTol,
        DISPID_SpotWeldConnectionNumLayers,
        DISPID_SpotWeldConnectionConnectionBehavior,
        DISPID_SpotWeldConnectionSnapToEdgeTol,
        DISPID_SpotWeldConnectionCanParameterize,
        DISPID_SpotWeldConnectionUnitTypeByDispid,
        DISPID_SpotWeldConnectionUnitStringByDispid,
        DISPID_SpotWeldConnectionParamNameByDispid,
        /// <summary>
        /// From here each value is written out, so reordering these lines does not change their
        /// numbers. Values 38 to 99 are unused, which leaves room for unassigned members above
        /// without reaching 100.
        /// </summary>
        DISPID_SpotWeldConnectionGetSpotWeldIds = 100,
        DISPID_SpotWeldConnectionGetSpotWeldLocations = 101,
        DISPID_SpotWeldConnectionAddNewSpotWeld = 102,
        DISPID_SpotWeldConnectionSetPointLocationValue = 103,
        DISPID_SpotWeldConnectionDoesSpotWeldExist = 104,
        DISPID_SpotWeldConnectionRemoveSpotWeld = 105,
        DISPID_SpotWeldConnectionCurrentItemsInWorksheet = 106,
        DISPID_SpotWeldConnectionExportToCSVFile = 107,
        DISPID_SpotWeldConnectionOnHitPointAdded = 108,
        DISPID_SpotWeldConnectionNotifyHitPointEvent = 109,
        DISPID_SpotWeldConnectionOnPointPicked = 110,
        DISPID_SpotWeldConnectionNotifyPointPicked = 111,
        DISPID_SpotWeldConnectionPartID = 112
    }

    /// <summary>
    /// Thirty-one counted members from 10 to 40, ending at ImportFromFile, then 100 and 101 written
    /// explicitly. The members without Group in their names, such as DISPID_SpotWeldType, are still
    /// counted in this run and take 15 to 18.
    /// </summary>
    public enum kDispId_SpotWeldGroup
    {
        DISPID_SpotWeldGroupAddComment = 0xa,
        DISPID_SpotWeldGroupComments,
        DISPID_SpotWeldGroupUpdateInterval,
        DISPID_SpotWeldGroupImages,
        DISPID_SpotWeldGroupAddImage,
        DISPID_SpotWeldType,
        DISPID_SpotWeldInputUnits,
        DISPID_SpotWeldAddSpotWeldConnectionObject,
        DISPID_SpotWeldInputFile,
        DISPID_SpotWeldGroupWeldRadius,
        DISPID_SpotWeldGroupSearchDistance,
        DISPID_SpotWeldGroupGroupBy,
        DISPID_SpotWeldGroupGenerateOnRefresh,
        DISPID_SpotWeldGroupMaterialName,
        DISPID_SpotWeldGroupStiffnessBehavior,
        DISPID_SpotWeldGroupShellThicknessEffect,
        DISPID_SpotWeldGroupPenetrationTol,
        DISPID_SpotWeldGroupSuppressed,
        DISPID_SpotWeldGroupAngleTol,
        DISPID_SpotWeldGroupNumLayers,
        DISPID_SpotWeldGroupConnectionBehavior,
        DISPID_SpotWeldGroupSnapToEdgeTol,
        DISPID_SpotWeldGroupNumConnections,
        DISPID_SpotWeldGroupNumWeldPoints,
        DISPID_SpotWeldGroupCanParameterize,
        DISPID_SpotWeldGroupUnitTypeByDispid,
        DISPID_SpotWeldGroupUnitStringByDispid,
        DISPID_SpotWeldGroupParamNameByDispid,
        DISPID_SpotWeldGroupChildrenCreationMethod,
        DISPID_SpotWeldGroupExportToFile,
        DISPID_SpotWeldGroupImportFromFile,
        /// <summary>
        /// The explicit 100 leaves 41 to 99 unused after ImportFromFile at 40.
        /// </summary>
        DISPID_SpotWeldGroupGetLargestSpotWeldID = 100,
        DISPID_SpotWeldGroupSetLargestSpotWeldID = 101
    }

    /// <summary>
    /// Three counted runs, each opened by an explicit value: Type through Images take 10 to 39,
    /// ReferenceBehavior through Hidden take 42 to 65, and Behavior through ElementName take 68 to
    /// 87.
    /// </summary>
    public enum kDispId_Spring
    {
        DISPID_SpringType = 0xa,
        DISPID_SpringSuppressed,
        DISPID_SpringReferenceSet,
        DISPID_SpringMobileSet,
        DISPID_SpringReferenceCoordinateSystemSelection,
        DISPID_SpringMobileCoordinateSystemSelection,
        DISPID_SpringReferenceSetString,
        DISPID_SpringMobileSetString,
        DISPID_SpringReferenceBodyName,
        DISPID_SpringMobileBodyName,
        DISPID_SpringComments,
        DISPID_SpringFigures,
        DISPID_SpringPrototypes,
        DISPID_SpringScopingType,
        DISPID_SpringLongStiffness,
        DISPID_SpringTorsStiffness,
        DISPID_SpringLongDamping,
        DISPID_SpringTorsDamping,
        DISPID_SpringGeometryDefineBy,
        DISPID_SpringReferenceComponent,
        DISPID_SpringMobileComponent,
        DISPID_SpringReferenceLocationX,
        DISPID_SpringReferenceLocationY,
        DISPID_SpringReferenceLocationZ,
        DISPID_SpringReferenceLocationSelection,
        DISPID_SpringMobileLocationX,
        DISPID_SpringMobileLocationY,
        DISPID_SpringMobileLocationZ,
        DISPID_SpringMobileLocationSelection,
        DISPID_SpringImages,
        /// <summary>
        /// The explicit 42 follows Images at 39, so 40 and 41 belong to no member, and this run
        /// counts up from 42.
        /// </summary>
        DISPID_SpringReferenceBehavior = 42,
        DISPID_SpringMobileBehavior,
        DISPID_SpringReferencePinballSize,
        DISPID_SpringMobilePinballSize,
        DISPID_SpringElementReference,
        DISPID_SpringCommandEditors,
        DISPID_SpringPreloadType,
        DISPID_SpringPreloadLoad,
        DISPID_SpringPreloadTorque,
        DISPID_SpringPreloadLength,
        DISPID_SpringPreloadRotation,
        DISPID_SpringReferenceRemotePointSelection,
        DISPID_SpringMobileRemotePointSelection,
        DISPID_SpringUnitTypeByDispid,
        DISPID_SpringUnitStringByDispid,
        DISPID_SpringParamNameByDispid,
        DISPID_SpringReferenceGeometryDefineBy,
        DISPID_SpringMobileGeometryDefineBy,
        DISPID_SpringAddComment,
        DISPID_SpringAddFigure,
        DISPID_SpringAddImage,
        DISPID_SpringAddCommandEditor,
        DISPID_SpringFlipReferenceMobileSurfaces,
        DISPID_SpringHidden,
        /// <summary>
        /// 0x44 is hex for 68, and Hidden above ends at 65, so 66 and 67 are skipped. Adding three
        /// or more members before this line would make the third share 68 with Behavior.
        /// </summary>
        DISPID_SpringBehavior = 0x44,
        DISPID_SpringLength,
        DISPID_SpringSuppressedForSolve,
        DISPID_SpringNumReference,
        DISPID_SpringNumMobile,
        DISPID_SpringNonlLongStiffness,
        DISPID_SpringAnsBCType,
        DISPID_SpringLoadVariation,
        DISPID_SpringDataViewType,
        DISPID_SpringReferenceAppliedBy,
        DISPID_SpringMobileAppliedBy,
        DISPID_SpringPrototypesForSubset,
        DISPID_SpringReferenceBeamMaterialName,
        DISPID_SpringReferenceBeamRadius,
        DISPID_SpringMobileBeamMaterialName,
        DISPID_SpringMobileBeamRadius,
        DISPID_SpringUncheckRemotePointRelatedParameters,
        DISPID_SpringMaterialName,
        DISPID_SpringEDAMaterialTransferId,
        DISPID_SpringElementName
    }

    /// <summary>
    /// Sixteen consecutive members counted from 10, so the last, AddImage, is 25 and StageName, the
    /// tenth, is 19.
    /// </summary>
    public enum kDispId_Stage
    {
        DISPID_StageGeometryDefineBy = 0xa,
        DISPID_StageGeometrySelection,
        DISPID_StageComponentSelection,
        DISPID_StageSuppressed,
        DISPID_StageStageBehavior,
        DISPID_StageCyclicRegion,
        DISPID_StageCyclicSectorsNumber,
        DISPID_StageHarmonicIndexNumberForEnvironment,
        DISPID_StageHarmonicIndexForEnvironmentByIndex,
        DISPID_StageStageName,
        DISPID_StageComments,
        DISPID_StageFigures,
        DISPID_StageImages,
        DISPID_StageAddComment,
        DISPID_StageAddFigure,
        DISPID_StageAddImage
    }

    /// <summary>
    /// Comments through Images take 10 to 21, and the explicit 30 starts a second run of seven
    /// members that ends at ParamNameByDispid with 36.
    /// </summary>
    public enum kDispId_StressSafetyTool
    {
        DISPID_StressSafetyToolComments = 0xa,
        DISPID_StressSafetyToolFigures,
        DISPID_StressSafetyToolResults,
        DISPID_StressSafetyToolSafetyTheory,
        DISPID_StressSafetyToolLimitFactor,
        DISPID_StressSafetyToolStressLimit,
        DISPID_StressSafetyToolTensileLimit,
        DISPID_StressSafetyToolCompressiveLimit,
        DISPID_StressSafetyToolStressLimitType,
        DISPID_StressSafetyToolTensileLimitType,
        DISPID_StressSafetyToolCompressiveLimitType,
        DISPID_StressSafetyToolImages,
        /// <summary>
        /// The restart at 30 leaves 22 to 29 unused. The two members after AddImage are spelled as
        /// shown and get 34 and 35, so callers must use those exact names to reach those values.
        /// </summary>
        DISPID_StressSafetyToolAddComment = 30,
        DISPID_StressSafetyToolAddFigure,
        DISPID_StressSafetyToolAddResult,
        DISPID_StressSafetyToolAddImage,
        DISPID_StessSafetyToolUnitTypeByDispid,
        DISPID_StessSafetyToolUnitStringByDispid,
        DISPID_StressSafetyToolParamNameByDispid
    }

    /// <summary>
    /// Twenty consecutive members from 10 to 29, with one explicit start. For example, NodeForPart
    /// is the sixth member and gets 15, and ReactionAddFigure gets 29.
    /// </summary>
    public enum kDispId_Support
    {
        DISPID_SupportGeometryNum = 0xa,
        DISPID_SupportGeometrySelection,
        DISPID_SupportNodeCount,
        DISPID_SupportNode,
        DISPID_SupportNodeCountForPart,
        DISPID_SupportNodeForPart,
        DISPID_SupportPrototypes,
        DISPID_SupportReactionComponent,
        DISPID_SupportSupportType,
        DISPID_SupportReactionMagnitude,
        DISPID_SupportReactionComponentX,
        DISPID_SupportReactionComponentY,
        DISPID_SupportReactionComponentZ,
        DISPID_SupportComments,
        DISPID_SupportFigures,
        DISPID_SupportSuppressed,
        DISPID_SupportReaction,
        DISPID_SupportAttachedNodes,
        DISPID_SupportReactionAddComment,
        DISPID_SupportReactionAddFigure
    }

    /// <summary>
    /// Unlike most enums here, nothing takes 10. The first three values 11 to 13 are explicit,
    /// Comments restarts at 22 to begin a run ending with Environment at 28, and the Add members
    /// restart at 60 to take 60 to 63. Values 14 to 21 and 29 to 59 are unused.
    /// </summary>
    public enum kDispId_Surface
    {
        DISPID_SurfaceSuppressed = 11,
        DISPID_SurfaceCoordinateSystemSelection = 12,
        DISPID_SurfaceCylindricalCSysRadius = 13,
        DISPID_SurfaceComments = 22,
        DISPID_SurfaceFigures,
        DISPID_SurfaceImages,
        DISPID_SurfaceUnitTypeByDispid,
        DISPID_SurfaceUnitStringByDispid,
        DISPID_SurfaceParamNameByDispid,
        DISPID_SurfaceEnvironment,
        DISPID_SurfaceAddComment = 60,
        DISPID_SurfaceAddFigure,
        DISPID_SurfaceAddImage,
        DISPID_SurfaceCreateTabbedFile
    }

    /// <summary>
    /// The single explicit start is 20, and the Add members come first, so the seventeen members
    /// run from 20 to 36 with no gaps. For example, Thickness is the thirteenth member and gets 32.
    /// </summary>
    public enum kDispId_SurfaceCoating
    {
        DISPID_SurfaceCoatingAddComment = 20,
        DISPID_SurfaceCoatingAddFigure,
        DISPID_SurfaceCoatingAddImage,
        DISPID_SurfaceCoatingComments,
        DISPID_SurfaceCoatingFigures,
        DISPID_SurfaceCoatingImages,
        DISPID_SurfaceCoatingGeometryDefineBy,
        DISPID_SurfaceCoatingGeometrySelection,
        DISPID_SurfaceCoatingComponentSelection,
        DISPID_SurfaceCoatingStiffnessBehavior,
        DISPID_SurfaceCoatingMaterialName,
        DISPID_SurfaceCoatingCoordinateSystemSelection,
        DISPID_SurfaceCoatingThickness,
        DISPID_SurfaceCoatingSuppressed,
        DISPID_SurfaceCoatingUnitTypeByDispid,
        DISPID_SurfaceCoatingUnitStringByDispid,
        DISPID_SurfaceCoatingParamNameByDispid
    }

    /// <summary>
    /// Twenty-seven consecutive members counted from 10, ending at SymmetryBehavior with 36. For
    /// example, SymmetryType is the tenth member and gets 19.
    /// </summary>
    public enum kDispId_SymmetryGeneral
    {
        DISPID_SymmetryGeneralGeometrySelection = 0xa,
        DISPID_SymmetryGeneralHasValidGeoSelection,
        DISPID_SymmetryGeneralComponentSelection,
        DISPID_SymmetryGeneralSuppressed,
        DISPID_SymmetryGeneralComments,
        DISPID_SymmetryGeneralFigures,
        DISPID_SymmetryGeneralAddFigure,
        DISPID_SymmetryGeneralAddComment,
        DISPID_SymmetryGeneralGeometryDefineBy,
        DISPID_SymmetryGeneralSymmetryType,
        DISPID_SymmetryGeneralAutoSymmetry,
        DISPID_SymmetryGeneralLocalCoordinates,
        DISPID_SymmetryGeneralNormalDirection,
        DISPID_SymmetryGeneralComponentSelection2,
        DISPID_SymmetryGeneralSourceGeometry,
        DISPID_SymmetryGeneralTargetGeometry,
        DISPID_SymmetryGeneralImages,
        DISPID_SymmetryGeneralAddImage,
        DISPID_SymmetryGeneralFlipHighLow,
        DISPID_SymmetryGeneralPeriodicLinearShift,
        DISPID_SymmetryGeneralUnitTypeByDispid,
        DISPID_SymmetryGeneralUnitStringByDispid,
        DISPID_SymmetryGeneralParamNameByDispid,
        DISPID_SymmetryGeneralNumSectors,
        DISPID_SymmetryGeneralDistanceTolerance,
        DISPID_SymmetryGeneralDOFOrientation,
        DISPID_SymmetryGeneralSymmetryBehavior
    }

    /// <summary>
    /// Type through VisualSectors take 10 to 19. After a restart at 21, AddImage, three
    /// seven-member expansion blocks, and four trailing members follow.
    /// </summary>
    public enum kDispId_SymmetryGroup
    {
        DISPID_SymmetryGroupType = 10,
        DISPID_SymmetryGroupSymmetryRegion,
        DISPID_SymmetryGroupAddSymmetryRegion,
        DISPID_SymmetryGroupSuppressed,
        DISPID_SymmetryGroupComments,
        DISPID_SymmetryGroupFigures,
        DISPID_SymmetryGroupAddFigure,
        DISPID_SymmetryGroupAddComment,
        DISPID_SymmetryGroupVisualExpansion,
        DISPID_SymmetryGroupVisualSectors,
        /// <summary>
        /// The explicit 21 skips 20, which no member here uses, and AddImage then gets 22.
        /// </summary>
        DISPID_SymmetryGroupImages = 21,
        DISPID_SymmetryGroupAddImage,
        /// <summary>
        /// Each expansion block holds seven members in the same order, so block k starts at 23 + 7
        /// × (k − 1): NumRepeat_1 is 23, NumRepeat_2 is 30 and NumRepeat_3 is 37, and CSYS_3 ends
        /// the blocks at 43. Adding a member inside one block shifts every later block and breaks
        /// that stride.
        /// </summary>
        DISPID_SymmetryGroupExpansionNumRepeat_1,
        DISPID_SymmetryGroupExpansionType_1,
        DISPID_SymmetryGroupExpansionMethod_1,
        DISPID_SymmetryGroupExpansionDelX_1,
        DISPID_SymmetryGroupExpansionDelY_1,
        DISPID_SymmetryGroupExpansionDelZ_1,
        DISPID_SymmetryGroupExpansionCSYS_1,
        DISPID_SymmetryGroupExpansionNumRepeat_2,
        DISPID_SymmetryGroupExpansionType_2,
        DISPID_SymmetryGroupExpansionMethod_2,
        DISPID_SymmetryGroupExpansionDelX_2,
        DISPID_SymmetryGroupExpansionDelY_2,
        DISPID_SymmetryGroupExpansionDelZ_2,
        DISPID_SymmetryGroupExpansionCSYS_2,
        DISPID_SymmetryGroupExpansionNumRepeat_3,
        DISPID_SymmetryGroupExpansionType_3,
        DISPID_SymmetryGroupExpansionMethod_3,
        DISPID_SymmetryGroupExpansionDelX_3,
        DISPID_SymmetryGroupExpansionDelY_3,
        DISPID_SymmetryGroupExpansionDelZ_3,
        DISPID_SymmetryGroupExpansionCSYS_3,
        /// <summary>
        /// Counting continues straight from CSYS_3, so these four members take 44 to 47.
        /// </summary>
        DISPID_SymmetryGroupExportCyclicNodeMaps,
        DISPID_SymmetryGroupAddGeneralAxisymmetric,
        DISPID_SymmetryGroupAddStage,
        DISPID_SymmetryGroupIsMultiStage
    }

    /// <summary>
    /// Every member is written out, so the values do not depend on order. The run starts at 9, one
    /// below the usual 10, and covers 9 to 20; then 0x62 and 0x63 (98 and 99), decimal 100 and 0x65
    /// (101) form a second contiguous run, leaving 21 to 97 unused.
    /// </summary>
    public enum kDispId_Template
    {
        DISPID_TemplateOutputName = 9,
        DISPID_TemplateOutput = 10,
        DISPID_TemplateFileName = 11,
        DISPID_TemplateFileStatus = 12,
        DISPID_TemplateText = 13,
        DISPID_TemplateComment = 14,
        DISPID_TemplateLinkTo = 15,
        DISPID_TemplateSaveTo = 16,
        DISPID_TemplateSave = 17,
        DISPID_TemplateRefresh = 18,
        DISPID_TemplateAddComment = 19,
        DISPID_TemplateAddOutput = 20,
        DISPID_TemplateImages = 0x62,
        DISPID_TemplateAddImage = 0x63,
        DISPID_TemplateAddUserObject = 100,
        DISPID_TemplateClearUserObjects = 0x65,
    }

    /// <summary>
    /// All values are explicit and contiguous from 10 to 22. The hex entries 0x10 to 0x13 are 16 to
    /// 19, so decimal and hex are mixed without any gap.
    /// </summary>
    public enum kDispId_TemplateOutput
    {
        DISPID_TemplateOutputFileName = 0xa,
        DISPID_TemplateOutputFileStatus = 11,
        DISPID_TemplateOutputText = 12,
        DISPID_TemplateOutputComment = 13,
        DISPID_TemplateOutputSaveTo = 14,
        DISPID_TemplateOutputSave = 15,
        DISPID_TemplateOutputRefresh = 0x10,
        DISPID_TemplateOutputAddComment = 0x11,
        DISPID_TemplateOutputDirValid = 0x12,
        DISPID_TemplateOutputStatusCode = 0x13,
        DISPID_TemplateOutputUserMessage = 20,
        DISPID_TemplateOutputImages = 21,
        DISPID_TemplateOutputAddImage = 22
    }

    /// <summary>
    /// Every value is explicit and grouped in bands: 10 to 13, 20 to 23, 30, 36 to 42 and 50 to 55.
    /// The numbers 14 to 19, 24 to 29, 31 to 35 and 43 to 49 are unused.
    /// </summary>
    public enum kDispId_ThermalCondition
    {
        DISPID_ThermalConditionThermalConditionType = 10,
        DISPID_ThermalConditionUniformTemperature = 11,
        DISPID_ThermalConditionThermalEnvironment = 12,
        DISPID_ThermalConditionThermalEnvironmentTime = 13,
        DISPID_ThermalConditionSuppressed = 20,
        DISPID_ThermalConditionComment = 21,
        DISPID_ThermalConditionFigures = 22,
        DISPID_ThermalConditionImages = 23,
        DISPID_ThermalConditionNumSequenceEntries = 30,
        DISPID_ThermalConditionUnitTypeByDispid = 36,
        DISPID_ThermalConditionUnitStringByDispid = 37,
        /// <summary>
        /// The four ByIndex members take 38 to 41, between the unit entries at 36 and 37 and
        /// ParamNameByDispid at 42.
        /// </summary>
        DISPID_ThermalConditionThermalConditionTypeByIndex = 38,
        DISPID_ThermalConditionUniformTemperatureByIndex = 39,
        DISPID_ThermalConditionThermalEnvironmentByIndex = 40,
        DISPID_ThermalConditionThermalEnvironmentTimeByIndex = 41,
        DISPID_ThermalConditionParamNameByDispid = 42,
        DISPID_ThermalConditionAddFigure = 50,
        DISPID_ThermalConditionAddComment = 51,
        DISPID_ThermalConditionAddSequenceEntry = 52,
        DISPID_ThermalConditionAddImage = 53,
        DISPID_ThermalConditionThermalConditionData = 54,
        DISPID_ThermalConditionDeleteSequenceEntry = 55
    }

    /// <summary>
    /// Every value is explicit, running 10 to 40, then 42 to 56, then 58 and 59. No member takes 41
    /// or 57, and because nothing is counted implicitly, moving a line here changes no number.
    /// </summary>
    public enum kDispId_Thickness
    {
        DISPID_ThicknessAnsBCType = 10,
        DISPID_ThicknessLoadVariation = 11,
        DISPID_ThicknessDataViewType = 12,
        DISPID_ThicknessVariationType = 13,
        DISPID_ThicknessVariationData = 14,
        DISPID_ThicknessUnitTypeByDispid = 15,
        DISPID_ThicknessUnitStringByDispid = 16,
        DISPID_ThicknessGeometryDefineBy = 17,
        DISPID_ThicknessGeometrySelection = 18,
        DISPID_ThicknessComponentSelection = 19,
        DISPID_ThicknessThickness = 20,
        DISPID_ThicknessTabularDataIndependentVariable = 21,
        DISPID_ThicknessPrimaryCoordinateSysIDForXYZ = 22,
        DISPID_ThicknessFunctionUnitSystem = 23,
        DISPID_ThicknessFunctionAngleMeasure = 24,
        DISPID_ThicknessFunctionNumberOfSegments = 25,
        DISPID_ThicknessFunctionRangeMin = 26,
        DISPID_ThicknessFunctionRangeMax = 27,
        DISPID_ThicknessHasValidGeoSelection = 28,
        DISPID_ThicknessSuppressed = 29,
        DISPID_ThicknessScopeMode = 30,
        DISPID_ThicknessAddComment = 31,
        DISPID_ThicknessAddFigure = 32,
        DISPID_ThicknessAddImage = 33,
        DISPID_ThicknessComment = 34,
        DISPID_ThicknessFigure = 35,
        DISPID_ThicknessImages = 36,
        DISPID_ThicknessIsAttachedToReference = 37,
        DISPID_ThicknessShellOffsetType = 38,
        DISPID_ThicknessMembraneOffset = 39,
        DISPID_ThicknessCoordinateSystemSelection = 40,
        /// <summary>
        /// 42 follows CoordinateSystemSelection at 40, so 41 belongs to no member of this enum.
        /// </summary>
        DISPID_ThicknessLayersDefinition = 42,
        DISPID_ThicknessLayerToDisplay = 43,
        DISPID_ThicknessGetThicknessType = 44,
        DISPID_ThicknessTotalThickness = 45,
        DISPID_ThicknessTotalMass = 46,
        DISPID_ThicknessLayerInfoThicknessByIndex = 47,
        DISPID_ThicknessLayerInfoAngleByIndex = 48,
        DISPID_ThicknessLayerInfoMaterialByIndex = 49,
        DISPID_ThicknessAddLayer = 50,
        DISPID_ThicknessRemoveLayer = 51,
        DISPID_ThicknessInsertLayer = 52,
        DISPID_ThicknessNumberLayers = 53,
        DISPID_ThicknessParamNameByDispid = 54,
        DISPID_ThicknessNonlinearMaterialEffects = 55,
        DISPID_ThicknessThermalStrainCalculation = 56,
        /// <summary>
        /// 0x3a and 0x3b are hex for 58 and 59, one past a skipped 57, since
        /// NonlinearMaterialEffects and ThermalStrainCalculation above end at 56.
        /// </summary>
        DISPID_ThicknessLayerInfoMaterialGUIDByIndex = 0x3a,
        DISPID_ThicknessAddLayerbyGUID = 0x3b
    }

}
