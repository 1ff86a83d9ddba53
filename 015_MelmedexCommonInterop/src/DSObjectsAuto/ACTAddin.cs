/*
 * Declares int-backed enumerations that give fixed integer values to named members, one
 * enumeration per group of settings and actions. Every member is given an explicit value, so the
 * number, not the position in the list, is what identifies it. Declaration order and member names
 * can change without changing any value, but renumbering a member changes what every caller sees.
 * Enum members are compile-time constants, so assemblies that use them hold the numbers directly
 * and must be rebuilt to pick up a change. The types hold no state and have no methods, so no call
 * order applies.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Values rise strictly in declaration order from 10 to 336, so no two members share a number,
    /// but many numbers are skipped. A cast such as (kDispId_MeshControlGroup)11 still compiles and
    /// runs. It matches no member, so Enum.IsDefined returns false for it and ToString returns
    /// "11". Code that turns raw integers into this type must check for unnamed values itself.
    /// </summary>
    public enum
        kDispId_MeshControlGroup : int
    {
        /// <summary>
        /// Numbering starts at 10, not 0, so default(kDispId_MeshControlGroup) is 0 and matches no
        /// member. A field of this type that is never assigned prints "0" and fails an
        /// Enum.IsDefined check.
        /// </summary>
        DISPID_MeshControlGroupRelevance = 10,
        DISPID_MeshControlGroupNodes = 13,
        DISPID_MeshControlGroupElements = 14,
        DISPID_MeshControlGroupMeshControls = 16,
        DISPID_MeshControlGroupComments = 17,
        DISPID_MeshControlGroupFigures = 18,
        DISPID_MeshControlHasMesh = 19,
        DISPID_MeshControlGroupAddMeshControl = 20,
        DISPID_MeshControlGroupAddComment = 21,
        DISPID_MeshControlGroupMeshParts = 22,
        DISPID_MeshControlGroupClearMeshQueue = 23,
        DISPID_MeshControlGroupAddPartToMeshQueue = 24,
        /// <summary>
        /// 25 is skipped between 24 and 26. A new member placed after
        /// DISPID_MeshControlGroupAddPartToMeshQueue without an initializer would take 25 from the
        /// previous value plus one. The same member placed one line earlier would take 24, which C#
        /// accepts silently as a duplicate.
        /// </summary>
        DISPID_McgScaffoldAbsoluteDistanceTol = 26,
        DISPID_MeshControlGroupAddFigure = 27,
        DISPID_MeshControlGroupPreviewDefeature = 28,
        DISPID_MeshControlGroupPreviewSweepable = 30,
        DISPID_MeshControlGroupSurfaceMeshParts = 33,
        DISPID_PinchUseSheetThickness = 34,
        DISPID_MeshControlGroupPreviewMeshControls = 35,
        DISPID_MeshControlGroupAddImage = 36,
        DISPID_CollisionAvoidance = 37,
        DISPID_FixFirstLayer = 38,
        DISPID_UsePostSmoothing = 39,
        DISPID_SmoothingIterations = 40,
        DISPID_InflationAspectRatio = 41,
        DISPID_InflationMaximumAngle = 42,
        DISPID_InflationFilletRatio = 43,
        DISPID_MeshControlGroupAutomaticInflation = 44,
        DISPID_MeshControlGroupComponentSelectionInflation = 45,
        DISPID_McgGlobalTargetQuality = 47,
        DISPID_McgGlobalTargetSkewness = 48,
        DISPID_McgGlobalTargetJacobianRatio = 49,
        DISPID_MeshControlGroupPostMeshing = 50,
        DISPID_MeshControlGroupSurfaceArea = 51,
        DISPID_MeshControlGroupVolume = 52,
        DISPID_MeshControlGroupPostMeshingList = 53,
        DISPID_MeshControlGroupNumSurfaces = 54,
        DISPID_MeshControlGroupMeshMetric = 55,
        DISPID_MeshControlGroupMeshMetricMin = 56,
        DISPID_MeshControlGroupMeshMetricMax = 57,
        DISPID_MeshControlGroupMeshMetricAverage = 58,
        DISPID_MeshControlGroupMeshMetricSTDV = 59,
        DISPID_MeshControlGroupXCentroid = 60,
        DISPID_MeshControlGroupYCentroid = 61,
        DISPID_MeshControlGroupZCentroid = 62,
        DISPID_MeshControlGroupIsMeshing = 63,
        DISPID_McgGlobalUseCustomTargetLimit = 64,
        /// <summary>
        /// The jump from 64 to 70 leaves 65 through 69 with no name in this enumeration.
        /// </summary>
        DISPID_MeshControlGroupElementSize = 70,
        DISPID_MeshControlGroupShapeChecking = 73,
        DISPID_MeshControlGroupElementOrder = 74,
        DISPID_PinchTolerance = 75,
        DISPID_PinchGenerateOnRefresh = 76,
        DISPID_MeshControlGroupInitialSizeSeed = 77,
        DISPID_MeshControlGroupMinEdgeSize = 78,
        DISPID_MeshControlGroupNumberOfRetries = 79,
        DISPID_MeshControlGroupMeshingFailed = 80,
        DISPID_MeshControlGroupStraightSideElement = 81,
        DISPID_MeshControlGroupAssemblyMesh = 82,
        DISPID_MeshControlGroupResolution = 83,
        DISPID_RefreshedGapSizeObjectChildren = 84,
        DISPID_MeshControlGroupUseAdaptiveSize = 85,
        DISPID_MeshControlGroupLoadFromFile = 86,
        DISPID_MeshControlGroupSaveToFile = 87,
        DISPID_MeshControlGroupImages = 88,
        DISPID_MeshControlGroupUpdateFromFile = 89,
        DISPID_MeshControlGroupWriteInputFile = 90,
        /// <summary>
        /// This stretch uses the prefixes DSIPId_ and DISPId_ beside DISPID_. Enum.Parse and
        /// Enum.TryParse without ignoreCase match names exactly, so text lookups must use each
        /// spelling as it is declared here.
        /// </summary>
        DSIPId_MeshControlGroupPhysicsPreference = 91,
        DSIPId_MeshControlGroupRelevanceCenter = 92,
        DSIPId_MeshControlGroupSmoothingOption = 93,
        DSIPId_MeshControlGroupTransitionOption = 94,
        DISPId_MeshControlGroupSpanAngleOption = 95,
        DISPId_MeshControlGroupSetMeshingState = 96,
        DISPId_MeshControlGroupWriteFluentInputFile = 97,
        /// <summary>
        /// The step from 97 to 103 leaves 98 through 102 unnamed. Enum.GetValues returns only
        /// declared members, so a loop over it never yields those numbers.
        /// </summary>
        DISPId_InvalidateState = 103,
        DISPID_MeshControlGroupAdvancedSizeFunction = 104,
        DISPID_MeshControlGroupSpanningAngleSF = 105,
        DISPID_MeshControlGroupMinSizeSF = 106,
        DISPID_MeshControlGroupTransitionSF = 107,
        DSIPId_MeshControlGroupSolverPreference = 108,
        DISPId_MeshControlGroupWritePolyFlowInputFile = 109,
        DISPID_MeshControlGroupList = 110,
        DISPID_MeshControlGroupInflationOption = 111,
        DISPID_MeshControlGroupFirstLayerHeight = 112,
        /// <summary>
        /// 113 is skipped before this member, and 116, 121 and 124 are skipped in the lines that
        /// follow.
        /// </summary>
        DISPID_MeshControlGroupMaximumLayers = 114,
        DISPID_MeshControlGroupNumLayers = 115,
        DISPID_MeshControlGroupExpansionFactor = 117,
        DISPID_MeshControlGroupMaximumThickness = 118,
        DISPID_MeshControlGroupExpansionType = 119,
        DISPID_MeshControlGroupMultiBodyOption = 120,
        DISPID_MeshControlGroupInflationAlgorithm = 122,
        DISPID_MeshControlGroupPreviewAutoInflation = 123,
        DISPID_InflationGapFactor = 125,
        DISPID_MeshControlGroupAdvancedInflationOptions = 126,
        DISPId_AutoPinch = 127,
        DISPID_MeshControlGroupRigidBodyBehavior = 128,
        DISPID_MeshControlGroupMeshMorphing = 129,
        DISPId_InitMeshMorph = 130,
        DISPId_ForceUpdateMeshStates = 131,
        DISPId_MeshControlGroupWriteCGNSInputFile = 132,
        DISPID_MeshControlGroupPreviewInflation = 133,
        DISPID_MeshControlGroupNumCellGapSF = 134,
        DISPID_MeshControlGroupMaxSizeSF = 135,
        DISPID_MeshControlGroupTransitionRatio = 136,
        DISPID_MeshControlGroupUsingWB2Filters = 137,
        DISPID_RigidBodyFaceMeshType = 138,
        DISPID_MaxFaceElementSize = 139,
        DISPID_GetMaxSizeEitherUserOrCalculated = 140,
        DISPID_MeshControlGroupAutoMeshLayersThinRegion = 141,
        DISPId_WriteICEMInputFiles = 142,
        DISPID_BodyOfInfluenceForPrototypes = 143,
        DISPID_MeshMetricGraph = 144,
        DISPID_AttachGraphListeners = 145,
        DISPID_CleanMeshMetrics = 146,
        DISPId_MeshControlGroupWriteTGridGeometryFile = 147,
        DISPId_HasOverlappingNamedSelections = 148,
        DISPId_DrawOverlappingNamedSelections = 149,
        DISPID_MeshControlGroupPrototypeIdsWithOneElementThickness = 150,
        DISPID_MeshControlGroupUnitTypeByDispid = 151,
        DISPID_MeshControlGroupUnitStringByDispid = 152,
        DISPID_MeshControlGroupParamNameByDispid = 153,
        DISPID_MeshControlGroupSetAddPinchControlGeom = 154,
        DISPID_MeshControlGroupPreviewHoleRemovable = 155,
        DISPID_MeshControlGroupSheetHoleRemoval = 156,
        DISPID_MeshControlGroupHoleTolerance = 157,
        DISPID_MeshControlGroupFirstAspectRatio = 158,
        DISPID_AssemblyMeshingMethod = 159,
        DISPID_FeatureCaptureOptionGoCart = 160,
        DISPID_FeatureAngleGoCart = 161,
        DISPID_SagToleranceGoCart = 162,
        DISPID_MeshControlGroupCleanPartOrBody = 163,
        /// <summary>
        /// 164 is unnamed, between DISPID_MeshControlGroupCleanPartOrBody at 163 and this member at
        /// 165.
        /// </summary>
        DISPID_TessellationRefinementOptionGoCart = 165,
        DISPID_MeshControlGroupCheckDataAfterResume = 166,
        DISPID_TGridRunModeGoCart = 167,
        DISPID_MeshControlGroupAutoMeshDefeatureTol = 168,
        DISPID_MeshControlGroupAutoMeshDefeaturing = 169,
        DISPID_MeshControlGroupPreviewMappable = 170,
        DISPID_CheckMixedMethods = 171,
        DISPID_MeshControlGroupAutoMissingTessellationVisited = 172,
        DISPID_MeshControlGroupAutoFindMissingTessellations = 173,
        DISPID_NumMissingTessellations = 174,
        DISPID_MeshControlGroupAutoAddMissingTessellationComponent = 175,
        DISPID_MeshControlGroupAutoDrawMissingTessellations = 176,
        DISPID_MeshControlGroupLastAspectRatio = 177,
        DISPID_KeepSolidMeshGoCart = 178,
        DISPID_MeshControlGroupProximitySFSources = 179,
        DISPID_MeshWorksheetNamedSelectionLoads = 180,
        DISPID_MeshWorksheetAddNamedSelection = 181,
        DISPID_MeshWorkSheetDeleteNamedSelection = 182,
        DISPID_MeshWorksheetNumEntries = 183,
        DISPID_ClearMeshWorksheetNamedSelection = 184,
        DISPID_DumpMeshPropertiesToTextFile = 185,
        /// <summary>
        /// 186 and 187 are skipped, so this member at 188 directly follows 185.
        /// </summary>
        DISPID_DirectMeshingRecording = 188,
        DISPID_AddMeshWrapper = 189,
        DISPID_WorksheetGenerateMeshAtStep = 190,
        DISPID_DirectMeshingRecordingNumEntries = 191,
        DISPID_DirectMeshingRecordingRefreshComponentGroup = 192,
        DISPID_WorksheetValidateRecording = 193,
        DISPID_MeshControlGroupGenerateScaffold = 194,
        DISPID_MeshControlGroupInflationDirection = 195,
        DISPID_MeshWorksheetGenerateMesh = 196,
        DISPID_MeshControlGroupTriangleSurfaceMesh = 197,
        DISPId_AssemblyMeshSewn = 198,
        DISPID_MeshWorksheetNamedSelectionActive = 199,
        DISPID_GeneratingMeshInSteps = 200,
        DISPID_MeshControlGroupProximityMinSizeSF = 201,
        DISPId_GetDisplayInternalMinSize = 202,
        DISPID_MeshControlGroupMeshState = 203,
        DISPID_IntersectionFeatureCreation = 204,
        DISPID_MorphingFrequency = 205,
        DISPID_MeshControlGroupAttachMesh = 206,
        DISPID_MeshControlGroupLastError = 207,
        DISPID_MeshControlGroupIndependentMesh = 208,
        DISPID_McgGlobalTargetMinLength = 209,
        DISPId_MeshControlGroupFromRefreshAssembly = 210,
        DISPId_MeshControlGroupSetACTMeshingState = 211,
        DISPID_MeshControlGroupTopologyChecks = 212,
        DISPID_MeshControlNumCpuPartMeshing = 213,
        DISPID_SetDesignpointUpdateFlag = 214,
        DISPID_MeshControlGroupDisplayStyle = 215,
        DISPID_MeshControlGroupReadOnly = 216,
        DISPID_FixedSFForSheets = 217,
        DISPID_NotifyMeshControlGroup = 218,
        DISPID_MeshControlGroupPolyflowExportUnit = 219,
        DISPID_MeshCustomPhysicsPreference = 220,
        DISPID_RepairOverlappingContactRegions = 221,
        DISPID_MeshControlGroupFluentExportMeshType = 222,
        DISPID_CacheSizeFunction = 223,
        DISPID_RepairOverlappingNamedSelections = 224,
        DISPID_MeshControlGroupWasherHeight = 225,
        DISPID_MeshControlGroupWasherMoveNodes = 226,
        DISPID_MeshControlGroupWasherMoveTolerance = 227,
        DISPID_MeshControlGroupWashersEnabled = 228,
        DISPID_MeshControlGroupAsymMappedMeshEnabled = 229,
        DISPID_McgGlobalTargetQualityUserOrDefault = 230,
        DISPID_McgGlobalTargetSkewnessUserOrDefault = 231,
        DISPID_McgGlobalTargetJacobianRatioUserOrDefault = 232,
        DISPID_McgGlobalTargetMinLengthUserOrDefault = 233,
        DISPID_McgIsPropertyVisible = 234,
        DISPID_MeshControlGroupShowPickedTopoidsHelper = 235,
        DISPID_MeshControlGroupGetNumTopoEntitiesHelper = 236,
        DISPID_MeshControlGroupForcePickRefHelper = 237,
        DISPID_MeshControlGroupForcePickTopoHelper = 238,
        DISPID_MeshControlGroupSaveMeshToFileHelper = 239,
        DISPID_MeshControlGroupSaveMeshReportHelper = 240,
        DISPID_MeshControlGroupSaveBodiesToXMLHelper = 241,
        DISPID_MeshControlGroupToggleShowMeshStats = 242,
        DISPID_MeshControlGroupWriteNumTopoEntitiesToFileHelper = 243,
        DISPID_MeshControlGroupGetShowDetailedMeshStats = 244,
        DISPID_MeshControlGroupSaveBodiesReport = 245,
        DISPID_MeshControlGroupDormantVertices = 246,
        DISPID_MeshControlGroupDormantEdges = 247,
        DISPId_DrawProtectedTopos = 248,
        DISPId_DrawSuppressedTopos = 249,
        DISPID_UpdateMeshPrefs = 250,
        DISPID_McgUseCurvatureSize = 251,
        DISPID_McgUseProximitySize = 252,
        /// <summary>
        /// 253 through 258 are unnamed here, the widest gap after the one from 97 to 103.
        /// </summary>
        DISPID_McgBoundingBoxSize = 259,
        DISPID_SuppressTopos = 260,
        DISPID_UnsuppressTopos = 261,
        DISPID_CanSuppressTopos = 262,
        DISPID_CanUnsuppressTopos = 263,
        DISPID_MeshControlGroupFluentExportFilterMeshOption = 264,
        DISPId_MeshControlGroupSizeFormulationOption = 265,
        DISPID_McgAverageSurfaceArea = 266,
        DISPID_MeshControlGroupGetShowEnableDSMesherLogging = 267,
        DISPID_MeshControlGroupGetShowEnableLogging = 268,
        DISPID_MeshControlGroupEnableDSMeshingLogging = 269,
        DISPID_MeshControlGroupEnableLogging = 270,
        DISPID_GetSuppressedTopos = 271,
        DISPID_MeshControlGroupShowDefeatureTopos = 272,
        DISPID_ConnectionSize = 273,
        /// <summary>
        /// 274 is skipped. 281 and 291 are also missing further down, before 282 and 292.
        /// </summary>
        DISPID_MeshControlGroupDebugProtectedRef = 275,
        DISPID_MeshControlGroupUseScaffolding = 276,
        DISPID_McgScaffoldUseQuadMesh = 277,
        DISPID_MeshControlGroupSaveTopoIDsToFileHelper = 278,
        DISPID_MeshControlGroupEnableUnmeshedFaces = 279,
        DISPID_MeshControlGroupEnableUnconnectedFreeEdges = 280,
        DISPID_McgScaffoldAbsoluteDistanceTolRange = 282,
        DISPID_MeshControlGroupMultiConnectionSteps = 283,
        DISPID_MeshWorksheetScaffolderEntryActive = 284,
        DISPID_MeshWorksheetAddScaffolderWorksheetEntry = 285,
        DISPID_MeshWorksheetClearScaffolderWorksheetEntries = 286,
        DISPID_MeshWorksheetDeleteScaffolderWorksheetEntry = 287,
        DISPID_MeshWorksheetScaffolderNumEntries = 288,
        DISPID_MeshWorksheetScaffolderNamedSelectionLoads = 289,
        DISPID_MeshWorksheetScaffolderConnectionTolerances = 290,
        DISPID_MeshWorksheetScaffolderConnectionOption = 292,
        DISPID_MeshWorksheetActive = 293,
        DISPID_McgScaffoldLocalConnectionTol = 294,
        DISPID_McgScaffoldConnectionTolType = 295,
        DISPID_McgScaffoldingRecording = 296,
        DISPID_McgScaffoldLocalConnectionOption = 297,
        DISPID_McgScaffoldSelectFacesNearEdges = 298,
        DISPID_McgIsPrimeScaffoldDriverInit = 299,
        DISPID_McgCoplanarAngleTolerance = 300,
        DISPID_McgPrimeMeshFileHelper = 301,
        DISPID_MeshControlGroupSaveMeshReportForPartHelper = 302,
        DISPID_McgSplittingOption = 303,
        DISPID_McgScaffoldSelectOverlappingFaces = 304,
        DISPID_McgIsSelectionEngineeringModelScope = 305,
        DISPID_McgDeleteWeldParts = 306,
        DISPID_McgPrimeFaceNormal = 307,
        DISPID_MeshControlGroupAddWeldControlGroup = 308,
        DISPID_McgDeleteSpotWeldParts = 309,
        DISPID_MeshControlGroupGeneratePrimeMesh = 310,
        DISPID_McgCreateSpotWeldParts = 311,
        DISPId_ForceUpdateMeshStatesLogic = 312,
        DISPID_McgPreviewWelds = 313,
        DISPID_MeshControlGroupProximityLookupForAdjFaces = 314,
        DISPID_MeshControlGroupProximityLookupForBeams = 315,
        DISPID_McgScaffoldMinimizeNumTriangles = 316,
        DISPID_McgGlobalTargetExplicitAspectRatio = 317,
        DISPID_MCGroupSurfaceMeshQualityActiveMetric = 318,
        DISPID_MCGroupSurfaceMeshQualityDisplayMetric = 319,
        DISPID_MCGroupSurfaceMeshQualityWarningMetric = 320,
        DISPID_MCGroupSurfaceMeshQualityErrorMetric = 321,
        DISPID_MCGroupSurfaceMeshQualityMetricName = 322,
        DISPID_MCGroupSurfaceMeshQualityVisualizeDisplayMetric = 323,
        DISPID_MCGroupMeshQualityNumber = 324,
        DISPID_MCGroupVolumeMeshQualityActiveMetric = 325,
        DISPID_MCGroupVolumeMeshQualityDisplayMetric = 326,
        DISPID_MCGroupVolumeMeshQualityWarningMetric = 327,
        DISPID_MCGroupVolumeMeshQualityErrorMetric = 328,
        DISPID_MCGroupVolumeMeshQualityMetricName = 329,
        DISPID_MCGroupVolumeMeshQualityVisualizeDisplayMetric = 330,
        DISPID_MeshControlGroupSmartLookupAdjTopologies = 331,
        DISPID_MeshControlGroupSmartLookupAdjFaces = 332,
        DISPID_MeshControlGroupLookupAdjTopologiesByTol = 333,
        DISPID_MeshControlGroupLookupAdjFacesByTol = 334,
        DISPID_MeshControlGroupCurrentConfiguration = 335,
        /// <summary>
        /// This is the highest value in the enumeration. A new member appended after it without an
        /// initializer would take 337.
        /// </summary>
        DISPID_McgGlobalTargetExplicitAspectRatioUserOrDefault = 336,
    }

    /// <summary>
    /// Holds a single member, so any value other than 10 that is cast to this type matches no name.
    /// The trailing comma after the member is legal C# and changes no value.
    /// </summary>
    public enum kDispId_MeshEditGroup : int
    {
        /// <summary>
        /// Uses 10 as its starting number, like most enumerations in this namespace.
        /// </summary>
        DISPID_MeshEditGroupAddNodeMove = 10,
    }

    /// <summary>
    /// Values run from 10 to 27 without gaps, then 28 and 31 through 39 are skipped. The members
    /// named DISPID_MeshPull… belong to this same type, so they cannot be told apart from the
    /// DISPID_MeshExtrude… members by type.
    /// </summary>
    public enum
        kDispId_MeshExtrude : int
    {
        DISPID_MeshExtrudeScopingMethod = 10,
        DISPID_MeshExtrudeGeometrySelection = 11,
        DISPID_MeshExtrudeComponentSelection = 12,
        DISPID_MeshExtrudeMethodType = 13,
        DISPID_MeshExtrudeHeight = 14,
        DISPID_MeshExtrudeRotationAngle = 15,
        DISPID_MeshExtrudeNumberOfLayers = 16,
        DISPID_MeshExtrudeCoordinateSystemSelection = 17,
        DISPID_MeshExtrudeAxisRotation = 18,
        DISPID_MeshExtrudeDirection = 19,
        DISPID_MeshExtrudeExtrudeBy = 20,
        DISPID_MeshExtrudeHasValidObject = 21,
        DISPID_MeshExtrudeUpdateList = 22,
        DISPID_MeshExtrudeSuppressed = 23,
        DISPID_MeshExtrudeMaterialName = 24,
        DISPID_MeshPullMergeProfileNodes = 25,
        DISPID_MeshExtrudeUpto = 26,
        DISPID_MeshExtrudeUptoTarget = 27,
        /// <summary>
        /// 28 is unnamed, so this member at 29 follows DISPID_MeshExtrudeUptoTarget at 27.
        /// </summary>
        DISPID_MeshPullSurfaceCoatingStiffnessBehavior = 29,
        DISPID_MeshPullSurfaceCoatingThickness = 30,
        /// <summary>
        /// The jump from 30 to 40 leaves 31 through 39 with no name.
        /// </summary>
        DISPID_MeshPullImages = 40,
        DISPID_MeshPullAddImages = 41,
        DISPID_MeshPullComments = 42,
        DISPID_MeshPullAddComments = 43,
        DISPID_MeshPullFigures = 44,
        DISPID_MeshPullAddFigures = 45,
    }

    /// <summary>
    /// Numbers 10 through 27 are all used, once each, by its 18 members, so every integer in that
    /// range casts to a named member. The last member has no trailing comma, which C# treats the
    /// same as having one.
    /// </summary>
    public enum kDispId_MeshRenumberingControl : int
    {
        DISPID_MeshRenumberingControlGeometryDefineBy = 10,
        DISPID_MeshRenumberingControlGeometrySelection = 11,
        DISPID_MeshRenumberingControlBeginNodeNumber = 12,
        DISPID_MeshRenumberingControlEndNodeNumber = 13,
        DISPID_MeshRenumberingControlBeginElementNumber = 14,
        DISPID_MeshRenumberingControlEndElementNumber = 15,
        DISPID_MeshRenumberingControlNodeNumber = 16,
        DISPID_MeshRenumberingControlListViewUpdate = 17,
        DISPID_MeshRenumberingControlRemotePointSelection = 18,
        DISPID_MeshRenumberingControlSuppressed = 19,
        DISPID_MeshRenumberingControlStateUpdate = 20,
        DISPID_MeshRenumberingControlRename = 21,
        DISPID_MeshRenumberingControlAddComment = 22,
        DISPID_MeshRenumberingControlAddFigure = 23,
        DISPID_MeshRenumberingControlComments = 24,
        DISPID_MeshRenumberingControlFigures = 25,
        DISPID_MeshRenumberingControlImages = 26,
        /// <summary>
        /// This is the last value in the run. Appending a member without an initializer after it
        /// would give 28.
        /// </summary>
        DISPID_MeshRenumberingControlAddImage = 27
    }

    /// <summary>
    /// Its 14 members cover 10 through 23 with no gaps. It is a separate type from
    /// kDispId_MeshRenumberingControl, so equal numbers in the two, such as 12, do not compare
    /// equal without a cast.
    /// </summary>
    public enum kDispId_MeshRenumberingControlGroup : int
    {
        DISPID_MeshRenumberingControlGroupNodeOffset = 10,
        DISPID_MeshRenumberingControlGroupElementOffset = 11,
        DISPID_MeshRenumberingControlGroupSuppressed = 12,
        DISPID_MeshRenumberingControlGroupAddControl = 13,
        DISPID_MeshRenumberingControlGroupRenumberMesh = 14,
        DISPID_MeshRenumberingControlGroupAddComment = 15,
        DISPID_MeshRenumberingControlGroupAddFigure = 16,
        DISPID_MeshRenumberingControlGroupStateUpdate = 17,
        DISPID_MeshRenumberingControlGroupComments = 18,
        DISPID_MeshRenumberingControlGroupFigures = 19,
        DISPID_MeshRenumberingControlGroupImages = 20,
        DISPID_MeshRenumberingControlGroupAddImage = 21,
        /// <summary>
        /// 22 is used only by this member within the type, and it is followed only by 23.
        /// </summary>
        DISPID_MeshRenumberingControlGroupCondenseNodes = 22,
        DISPID_MeshRenumberingControlGroupUserAbort = 23
    }

    /// <summary>
    /// Its 13 members use 10 through 22 with no gaps. The enumeration has no Flags attribute and
    /// its values are not powers of two, so combining members with bitwise OR gives unrelated
    /// numbers. For example, DISPID_MeshWrapFeatureAngle (10, binary 1010) OR
    /// DISPID_MeshWrapTurnOnWrap (13, binary 1101) gives 15, which is DISPID_MeshWrapPriority.
    /// </summary>
    public enum kDispId_MeshWrap : int
    {
        DISPID_MeshWrapFeatureAngle = 10,
        DISPID_MeshWrapBodiesToWrap = 11,
        DISPID_MeshWrapMasterBody = 12,
        DISPID_MeshWrapTurnOnWrap = 13,
        DISPID_MeshWrapSize = 14,
        DISPID_MeshWrapPriority = 15,
        DISPID_MeshWrapSuppressed = 16,
        DISPID_MeshWrapState = 17,
        DISPID_MeshWrapList = 18,
        DISPID_MeshWrapFacesToWrap = 19,
        DISPID_MeshWrapMasterVirtualBody = 20,
        DISPID_MeshWrapOnActive = 21,
        /// <summary>
        /// This is the highest value at 22. It has no trailing comma, so a new member needs one
        /// added on this line.
        /// </summary>
        DISPID_MeshWrapOnVirtualBody = 22
    }

    /// <summary>
    /// Values 10 through 13 are contiguous, then 14 is skipped, so (kDispId_MeshWrapperGroup)14
    /// matches no member.
    /// </summary>
    public enum kDispId_MeshWrapperGroup : int
    {
        DISPID_MeshWrapperSize = 10,
        DISPID_MeshWrapperFeatureAngle = 11,
        DISPID_MeshWrapperAddMeshWrap = 12,
        DISPID_MeshWrapperAddControl = 13,
        /// <summary>
        /// At 15 this member sits one step past the skipped 14. An unnumbered member added after
        /// DISPID_MeshWrapperAddControl would take 14.
        /// </summary>
        DISPID_MeshWrapperState = 15,
    }

    /// <summary>
    /// Its only member starts at 21 rather than 10. Every integer other than 21, including the
    /// default 0, matches no name in this type.
    /// </summary>
    public enum kDispId_ModalSettings : int
    {
        /// <summary>
        /// 21 is the only value with a name here. An Enum.IsDefined check on this type succeeds for
        /// no other integer.
        /// </summary>
        DISPID_ModalSettingsNumberOfModesToExtract = 21,
    }
}
