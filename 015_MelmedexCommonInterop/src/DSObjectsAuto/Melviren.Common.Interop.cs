/*
 * Defines seventeen integer enumerations, one per kind of model object, each giving every property
 * or operation of that object a fixed number under a DISPID_ name. Nothing here holds state or
 * runs code; the only content is these name-to-number mappings, and no enum refers to another.
 * Every enum uses the default int underlying type and starts at 9 or higher, so the default value
 * 0 names no member in any of them. Numbers are unique only within one enum: 10 is Comments in
 * kDispId_BodyInteraction but AddComment in kDispId_BoltTool, so a value has meaning only together
 * with its enum. Enum constants are compiled into the code that references them, so renumbering a
 * member takes effect only after every consumer is rebuilt.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// Values fall in three runs, 10-13, 20-40 and 50-52, and nothing here uses 14-19 or 41-49.
    /// Declaration order does not set the numbers. Suppressed is written after ParamNameByDispid
    /// but is 13. Enum.GetValues and Enum.GetNames return members sorted by value, so iteration
    /// yields Suppressed right after Images.
    /// </summary>
    public enum kDispId_BodyInteraction {
        
        /// <summary>
        /// Comments, Figures and Images hold 10, 11 and 12 here and in
        /// kDispId_BodyInteractionGroup, and AddComment, AddFigure and AddImage hold 50, 51 and 52
        /// in both. These shared numbers are only a matter of how the values are listed; nothing
        /// ties the two enums together, so editing one leaves the other unchanged.
        /// </summary>
        DISPID_BodyInteractionComments = 10,
        
        DISPID_BodyInteractionFigures = 11,
        
        DISPID_BodyInteractionImages = 12,
        
        DISPID_BodyInteractionGeometryDefineBy = 20,
        
        DISPID_BodyInteractionGeometrySelection = 21,
        
        DISPID_BodyInteractionComponentSelection = 22,
        
        DISPID_BodyInteractionContactType = 23,
        
        /// <summary>
        /// The three friction members take the consecutive values 24, 25 and 26, between
        /// ContactType at 23 and BondedMaximumOffset at 27.
        /// </summary>
        DISPID_BodyInteractionStaticFrictionCoefficient = 24,
        
        DISPID_BodyInteractionDynamicFrictionCoefficient = 25,
        
        DISPID_BodyInteractionDecayFrictionConstant = 26,
        
        DISPID_BodyInteractionBondedMaximumOffset = 27,
        
        DISPID_BodyInteractionBondedBreakable = 28,
        
        /// <summary>
        /// From 29 to 36 the values come in Limit/Exponent pairs, each Limit odd and its Exponent
        /// one higher. NormalForce is 29/30, ShearForce 31/32, NormalStress 33/34 and ShearStress
        /// 35/36. A new pair inside this block would renumber its neighbours, so it belongs after
        /// 40 instead.
        /// </summary>
        DISPID_BodyInteractionNormalForceLimit = 29,
        
        DISPID_BodyInteractionNormalForceExponent = 30,
        
        DISPID_BodyInteractionShearForceLimit = 31,
        
        DISPID_BodyInteractionShearForceExponent = 32,
        
        DISPID_BodyInteractionNormalStressLimit = 33,
        
        DISPID_BodyInteractionNormalStressExponent = 34,
        
        DISPID_BodyInteractionShearStressLimit = 35,
        
        DISPID_BodyInteractionShearStressExponent = 36,
        
        DISPID_BodyInteractionPrototypes = 37,
        
        /// <summary>
        /// The three ...ByDispid members sit at 38-40 here. The same three names recur at other
        /// numbers in the command editor, component and sampling point enums, for example 48-50 and
        /// 81-83, so the number cannot be shared across enums.
        /// </summary>
        DISPID_BodyInteractionUnitTypeByDispid = 38,
        
        DISPID_BodyInteractionUnitStringByDispid = 39,
        
        DISPID_BodyInteractionParamNameByDispid = 40,
        
        DISPID_BodyInteractionSuppressed = 13,
        
        /// <summary>
        /// The Add* members start a separate block at 50. A new member added before them would have
        /// to use a free value in 14-19 or 41-49 to avoid a collision.
        /// </summary>
        DISPID_BodyInteractionAddComment = 50,
        
        DISPID_BodyInteractionAddFigure = 51,
        
        DISPID_BodyInteractionAddImage = 52,
    }
    
    /// <summary>
    /// Values run 10-12, then without gaps from 20 to 39, then 50-52. The group enum has no
    /// Suppressed member, unlike kDispId_BodyInteraction, so value 13 is unused here.
    /// </summary>
    public enum kDispId_BodyInteractionGroup {
        
        DISPID_BodyInteractionGroupComments = 10,
        
        DISPID_BodyInteractionGroupFigures = 11,
        
        DISPID_BodyInteractionGroupImages = 12,
        
        DISPID_BodyInteractionGroupFormulation = 20,
        
        DISPID_BodyInteractionGroupContactDetection = 21,
        
        DISPID_BodyInteractionGroupDetectionZoneSizeFactor = 22,
        
        DISPID_BodyInteractionGroupTimestepSafetyFactor = 23,
        
        DISPID_BodyInteractionGroupLimitingTimestepVelocity = 24,
        
        DISPID_BodyInteractionGroupShellThicknessFactor = 25,
        
        DISPID_BodyInteractionGroupUseEdgeOnEdgeContact = 26,
        
        DISPID_BodyInteractionGroupUseBodySelfContact = 27,
        
        DISPID_BodyInteractionGroupUseElementSelfContact = 28,
        
        DISPID_BodyInteractionGroupElementSelfContactTolerance = 29,
        
        DISPID_BodyInteractionGroupUseContactRegion = 30,
        
        /// <summary>
        /// The contact region bounds take 31 to 36, with each axis as a Min/Max pair and Min on the
        /// odd value. X is 31/32, Y 33/34, Z 35/36. For axis index a counted from 0, Min equals 31
        /// + 2a and Max equals 32 + 2a. For a equal to 2 (Z) that gives 35 and 36.
        /// </summary>
        DISPID_BodyInteractionGroupContactRegionXMin = 31,
        
        DISPID_BodyInteractionGroupContactRegionXMax = 32,
        
        DISPID_BodyInteractionGroupContactRegionYMin = 33,
        
        DISPID_BodyInteractionGroupContactRegionYMax = 34,
        
        DISPID_BodyInteractionGroupContactRegionZMin = 35,
        
        DISPID_BodyInteractionGroupContactRegionZMax = 36,
        
        DISPID_BodyInteractionGroupNodalShellThickness = 37,
        
        DISPID_BodyInteractionGroupSlidingContact = 38,
        
        DISPID_BodyInteractionGroupManualContactTreatment = 39,
        
        DISPID_BodyInteractionGroupAddComment = 50,
        
        DISPID_BodyInteractionGroupAddFigure = 51,
        
        DISPID_BodyInteractionGroupAddImage = 52,
    }
    
    /// <summary>
    /// Values range much more widely than in the other enums: 10-20, then 30, then 240, 245, 250
    /// and 255, then 256, then 302-307. Members are declared in ascending order, so here
    /// declaration order and GetValues order agree.
    /// </summary>
    public enum kDispId_BoltTool {
        
        /// <summary>
        /// AddComment, AddResult and AddFigure take 10, 11 and 12. The matching Comment, Figure and
        /// Result properties follow at 13, 14 and 15. So in this enum, unlike
        /// kDispId_BodyInteraction, 10 is an Add* operation and not the comment list.
        /// </summary>
        DISPID_BoltToolAddComment = 10,
        
        DISPID_BoltToolAddResult = 11,
        
        DISPID_BoltToolAddFigure = 12,
        
        DISPID_BoltToolComment = 13,
        
        DISPID_BoltToolFigure = 14,
        
        DISPID_BoltToolResult = 15,
        
        DISPID_BoltToolResultChart = 16,
        
        DISPID_BoltToolAddResultChart = 17,
        
        DISPID_BoltToolResultTable = 18,
        
        DISPID_BoltToolAddResultTable = 19,
        
        DISPID_BoltToolScopingMethod = 20,
        
        DISPID_BoltToolGeometrySelection = 30,
        
        /// <summary>
        /// Bolt scoping members step by five, 240, 245, 250 and 255, except RemoveScopedBolt, which
        /// is 256, directly after AddScopedBolt. Values 241-244, 246-249 and 251-254 name no
        /// member. Casting one of them to kDispId_BoltTool still succeeds, because C# does not
        /// check enum casts against the declared members.
        /// </summary>
        DISPID_BoltToolNumScopingBolts = 240,
        
        DISPID_BoltToolGetScopingBolt = 245,
        
        DISPID_BoltToolScopedBoltActive = 250,
        
        DISPID_BoltToolAddScopedBolt = 255,
        
        DISPID_BoltToolRemoveScopedBolt = 256,
        
        DISPID_BoltToolOperateOnSelection = 302,
        
        DISPID_BoltToolApplyDefaultScoping = 303,
        
        DISPID_BoltToolVerifyToolScoping = 304,
        
        DISPID_BoltToolOperateOnBoltList = 305,
        
        /// <summary>
        /// Images and AddImage use 306 and 307, after the selection operations at 302-305, and do
        /// not sit next to the comment and figure members at 10-14.
        /// </summary>
        DISPID_BoltToolImages = 306,
        
        DISPID_BoltToolAddImage = 307,
    }
    
    /// <summary>
    /// One contiguous run from 10 to 23 with no Add* members. Comments here is 22, not 10. Code
    /// that assumes a shared comments number across enums would pick ScopeId instead.
    /// </summary>
    public enum kDispId_Chart {
        
        DISPID_ChartScope = 10,
        
        DISPID_ChartIndependentAxisKey = 11,
        
        DISPID_ChartFilterForId = 12,
        
        DISPID_ChartXAxisLabel = 13,
        
        DISPID_ChartYAxisLabel = 14,
        
        DISPID_ChartReportContent = 15,
        
        DISPID_ChartReportCaption = 16,
        
        DISPID_ChartSuppressed = 17,
        
        DISPID_ChartModalType = 18,
        
        DISPID_ChartScale = 19,
        
        DISPID_ChartPlotStyle = 20,
        
        DISPID_ChartGridlines = 21,
        
        DISPID_ChartComments = 22,
        
        DISPID_ChartInputOutputQuantities = 23,
    }
    
    /// <summary>
    /// Values run 10 through 33 and 35 through 57. 34 is the only value in that span that names no
    /// member.
    /// </summary>
    public enum kDispId_CommandEditor {
        
        DISPID_CommandEditorText = 10,
        
        DISPID_CommandEditorSnippetFilePath = 11,
        
        DISPID_CommandEditorSnippetFileStatus = 12,
        
        DISPID_CommandEditorSuppressed = 13,
        
        DISPID_CommandEditorSaveTo = 14,
        
        DISPID_CommandEditorImportTextFromFile = 15,
        
        DISPID_CommandEditorComments = 16,
        
        DISPID_CommandEditorAddComment = 17,
        
        DISPID_CommandEditorOutputSearchPrefix = 18,
        
        DISPID_CommandEditorFoundCommandParameterByIndex = 19,
        
        DISPID_CommandEditorRefresh = 20,
        
        /// <summary>
        /// These four members lack the CommandEditor prefix that the rest of this enum uses, but
        /// they are still members of kDispId_CommandEditor, at 21-24. References to them must still
        /// be qualified with this enum's type name.
        /// </summary>
        DISPID_TotalNumOfParameters = 21,
        
        DISPID_ReturnedParameterValue = 22,
        
        DISPID_DoesParamValueExist = 23,
        
        DISPID_AreResultsValid = 24,
        
        /// <summary>
        /// InputArgumentN equals 24 + N for N from 1 to 9. For example, InputArgument1 is 25 and
        /// InputArgument9 is 33. Computing the member as (kDispId_CommandEditor)(24 + n) works only
        /// in that range: n equal to 10 gives 34, which names no member, and n equal to 11 gives
        /// 35, which is SequenceNumber rather than an argument.
        /// </summary>
        DISPID_CommandEditorInputArgument1 = 25,
        
        DISPID_CommandEditorInputArgument2 = 26,
        
        DISPID_CommandEditorInputArgument3 = 27,
        
        DISPID_CommandEditorInputArgument4 = 28,
        
        DISPID_CommandEditorInputArgument5 = 29,
        
        DISPID_CommandEditorInputArgument6 = 30,
        
        DISPID_CommandEditorInputArgument7 = 31,
        
        DISPID_CommandEditorInputArgument8 = 32,
        
        DISPID_CommandEditorInputArgument9 = 33,
        
        DISPID_CommandEditorSequenceNumber = 35,
        
        DISPID_CommandEditorSequenceSelectionMode = 36,
        
        DISPID_CommandEditorIsTextDefault = 37,
        
        DISPID_CommandEditorParsedParameters = 38,
        
        DISPID_CommandEditorAdvancedPostOutputs = 39,
        
        DISPID_CommandEditorGetDefaultParameterValue = 40,
        
        DISPID_CommandEditorInputParameters = 41,
        
        DISPID_CommandEditorUnitSystemAtTimeObjectCreated = 42,
        
        DISPID_CommandEditorRealParam = 43,
        
        /// <summary>
        /// Figure and image members start at 44. Comments and AddComment are much earlier, at 16
        /// and 17, so the three kinds of attachment are not grouped together in this enum.
        /// </summary>
        DISPID_CommandEditorAddFigure = 44,
        
        DISPID_CommandEditorFigures = 45,
        
        DISPID_CommandEditorImages = 46,
        
        DISPID_CommandEditorAddImage = 47,
        
        DISPID_CommandEditorUnitTypeByDispid = 48,
        
        DISPID_CommandEditorUnitStringByDispid = 49,
        
        DISPID_CommandEditorParamNameByDispid = 50,
        
        DISPID_CommandEditorSolverTarget = 51,
        
        DISPID_CommandEditorInput = 52,
        
        DISPID_CommandEditorTreeScope = 53,
        
        DISPID_CommandEditorPostInvalidateSolution = 54,
        
        DISPID_CommandEditorContext = 55,
        
        DISPID_CommandEditorIssueSolveCommand = 56,
        
        DISPID_CommandEditorIsOutputParameter = 57,
    }
    
    /// <summary>
    /// The smallest enum with members: only CommentOwner at 10 and Text at 11.
    /// </summary>
    public enum kDispId_Comment {
        
        DISPID_CommentCommentOwner = 10,
        
        DISPID_CommentText = 11,
    }
    
    /// <summary>
    /// The largest enum in the listing. Values run 10-26, 30-32, 40-100 and 102-107, so 27-29,
    /// 33-39 and 101 name no member. All members are declared in ascending order.
    /// </summary>
    public enum kDispId_Component {
        
        DISPID_ComponentComments = 10,
        
        DISPID_ComponentGeometrySelection = 11,
        
        DISPID_ComponentNumInSelection = 12,
        
        DISPID_ComponentNumSuppressedItems = 13,
        
        DISPID_ComponentNumHiddenItems = 14,
        
        DISPID_ComponentScopedType = 15,
        
        DISPID_ComponentImportedFromCAD = 16,
        
        DISPID_ComponentGeometrySelectionString = 17,
        
        DISPID_ComponentSendToSolver = 18,
        
        DISPID_ComponentVisible = 19,
        
        DISPID_ComponentIncludePCInflation = 20,
        
        DISPID_ComponentWorksheetMeshing = 21,
        
        /// <summary>
        /// ToleranceType, ZeroTolerance and RelativeTolerance at 22-24 lack the Component prefix
        /// but belong to this enum. AngularTolerance, at 26, keeps the prefix.
        /// </summary>
        DISPID_ToleranceType = 22,
        
        DISPID_ZeroTolerance = 23,
        
        DISPID_RelativeTolerance = 24,
        
        DISPID_ComponentSendAs = 25,
        
        DISPID_ComponentAngularTolerance = 26,
        
        DISPID_ComponentAddComment = 30,
        
        DISPID_ComponentGetAllSelectedPrototypes = 31,
        
        DISPID_ComponentAddFigure = 32,
        
        /// <summary>
        /// After the jump from AddFigure at 32 to FixName at 40, the values are consecutive from 40
        /// up to PreserveDuringSolve at 100.
        /// </summary>
        DISPID_ComponentFixName = 40,
        
        DISPID_ComponentFigure = 41,
        
        DISPID_ComponentNodeForPart = 42,
        
        DISPID_ComponentNodeCountForPart = 43,
        
        DISPID_ComponentGetUnsuppressedPartTopoPair = 44,
        
        DISPID_ComponentSetWasImportedFromCAD = 45,
        
        DISPID_ComponentGetUnsuppressedRef = 46,
        
        DISPID_ComponentImages = 47,
        
        DISPID_ComponentAddImage = 48,
        
        DISPID_ComponentSetHiddenFaces = 49,
        
        DISPID_ComponentGeometryDefineBy = 50,
        
        /// <summary>
        /// Members 51 through 64 handle criteria data: add, delete, insert and the per-entry
        /// Action, GeometryType, Criterion, Operator, Value and bounds. A second criterion block
        /// follows at 92-98 with AddCriterion, CriterionCount, RemoveCriterion, RemoveCriterionAt,
        /// CriterionAt, FindCriterion and SetAtIndex. The two blocks are not adjacent.
        /// </summary>
        DISPID_ComponentAddCriteriaData = 51,
        
        DISPID_ComponentDeleteCriteriaData = 52,
        
        DISPID_ComponentAction = 53,
        
        DISPID_ComponentGeometryType = 54,
        
        DISPID_ComponentCriterion = 55,
        
        DISPID_ComponentOperator = 56,
        
        DISPID_ComponentValue = 57,
        
        DISPID_ComponentLowerBound = 58,
        
        DISPID_ComponentUpperBound = 59,
        
        DISPID_ComponentNumCriteriaEntries = 60,
        
        DISPID_ComponentGenerateFromCriteria = 61,
        
        DISPID_ComponentInsertCriteriaData = 62,
        
        DISPID_ComponentUnitTypeForCriteriaData = 63,
        
        DISPID_ComponentSetCriteriaFromSelectionMgr = 64,
        
        DISPID_ComponentCoordinateSystemSelection = 65,
        
        DISPID_ComponentStringValue = 66,
        
        DISPID_ComponentNodeScoping = 67,
        
        DISPID_ComponentNodeScopingIds = 68,
        
        DISPID_ComponentCreateTabbedFile = 69,
        
        DISPID_ComponentPrototypeScoped = 70,
        
        DISPID_ComponentCriterionActive = 71,
        
        DISPID_ComponentIsHiddenFacesObject = 72,
        
        DISPID_ComponentDuplicateCriteriaData = 73,
        
        DISPID_ComponentSolverName = 74,
        
        DISPID_ComponentImportedFromCADString = 75,
        
        DISPID_ComponentNumInSelectionString = 76,
        
        DISPID_ComponentIsSolutionInfoChild = 77,
        
        DISPID_ComponentScopeBasedType = 78,
        
        DISPID_ComponentLengthOfScopedEdges = 79,
        
        DISPID_ComponentAreaOfScopedFaces = 80,
        
        DISPID_ComponentUnitTypeByDispid = 81,
        
        DISPID_ComponentUnitStringByDispid = 82,
        
        DISPID_ComponentParamNameByDispid = 83,
        
        DISPID_ComponentExportNamedSelectionToCDBFile = 84,
        
        DISPID_ComponentWorksheetEntriesEnMasse = 85,
        
        DISPID_ComponentSolutionInfoId = 86,
        
        DISPID_ComponentVolumeOfScopedBodies = 87,
        
        DISPID_ComponentWorksheetEntriesMeshMetric = 88,
        
        DISPID_ComponentElementScoping = 89,
        
        DISPID_ComponentFEScopingIds = 90,
        
        DISPID_ComponentProtected = 91,
        
        DISPID_ComponentAddCriterion = 92,
        
        DISPID_ComponentCriterionCount = 93,
        
        DISPID_ComponentRemoveCriterion = 94,
        
        DISPID_ComponentRemoveCriterionAt = 95,
        
        DISPID_ComponentCriterionAt = 96,
        
        DISPID_ComponentFindCriterion = 97,
        
        DISPID_ComponentSetAtIndex = 98,
        
        DISPID_ComponentWireScoping = 99,
        
        DISPID_ComponentPreserveDuringSolve = 100,
        
        /// <summary>
        /// Value 101 is skipped between PreserveDuringSolve at 100 and LSDynaUserId at 102. The
        /// rest of the enum is consecutive through 107.
        /// </summary>
        DISPID_ComponentLSDynaUserId = 102,
        
        DISPID_ComponentIsExtraMeshChild = 103,
        
        DISPID_ComponentExtraMeshId = 104,
        
        DISPID_ComponentExtraMeshConfigId = 105,
        
        DISPID_ComponentWorksheetEntriesMeshDiagnostics = 106,
        
        DISPID_ComponentGetMeshGroupsMeshDiagnostics = 107,
    }
    
    /// <summary>
    /// This is the only enum whose lowest value is 9, given to AddComment. The values then run 9-12
    /// and 30-53.
    /// </summary>
    public enum kDispId_ComponentGroup {
        
        DISPID_ComponentGroupAddComment = 9,
        
        DISPID_ComponentGroupAddComponent = 10,
        
        DISPID_ComponentGroupAddFigure = 11,
        
        DISPID_ComponentGroupAddComponentFromSelectedItemsInTree = 12,
        
        /// <summary>
        /// Figure, Comments, Components and Images start at 30. The Add* operations sit at 9-12, so
        /// in this enum the properties come after the operations.
        /// </summary>
        DISPID_ComponentGroupFigure = 30,
        
        DISPID_ComponentGroupComments = 31,
        
        DISPID_ComponentGroupComponents = 32,
        
        DISPID_ComponentGroupImages = 33,
        
        DISPID_ComponentGroupAddImage = 34,
        
        DISPID_ComponentGroupGenerateOnRefresh = 35,
        
        DISPID_ComponentGroupGenerateComponents = 36,
        
        DISPID_ComponentGroupAddHiddenFacesComponent = 37,
        
        DISPID_ComponentGroupGenerateOnRemesh = 38,
        
        DISPID_ComponentGroupShowAnnotations = 39,
        
        DISPID_ComponentGroupRandomColors = 40,
        
        DISPID_ComponentGroupNSCriteriaGenerated = 41,
        
        DISPID_ComponentGroupAddNamedSelectionByElementIDsUsingNDFile = 42,
        
        DISPID_ComponentGroupAddComponentFromAnalysisPly = 43,
        
        DISPID_ComponentGroupAddComponentFromSharedNodesAcrossParts = 44,
        
        DISPID_ComponentGroupAddMultipleNamedSelectionsFromSelectedItemsInTree = 45,
        
        DISPID_ComponentGroupImportNamedSelectionFromCDBFile = 46,
        
        DISPID_ComponentGroupExportNamedSelectionToCDBFileFromCompGroup = 47,
        
        DISPID_ComponentGroupMergeSelectedComponents = 48,
        
        DISPID_ComponentGroupNumNamedSelections = 49,
        
        DISPID_ComponentGroupAddComponentForExtraMesh = 50,
        
        DISPID_ComponentGroupAddComponentsFromResultFile = 51,
        
        DISPID_ComponentGroupAddComponentsFromResultFileByIndices = 52,
        
        /// <summary>
        /// GoToNamedSelection lacks the ComponentGroup prefix but is the last and highest member of
        /// this enum, at 53.
        /// </summary>
        DISPID_GoToNamedSelection = 53,
    }
    
    /// <summary>
    /// Values run 11-33, then 41-46; 34-40 name no member. Type, Suppressed, Comments, Figures,
    /// AddFigure and AddComment hold 11 through 16. The same six names hold the same six values in
    /// kDispId_CompositeFailureTool and kDispId_CompositeSamplingPointResult.
    /// </summary>
    public enum kDispId_CompositeFailureCriteria {
        
        DISPID_CompositeFailureCriteriaType = 11,
        
        DISPID_CompositeFailureCriteriaSuppressed = 12,
        
        DISPID_CompositeFailureCriteriaComments = 13,
        
        DISPID_CompositeFailureCriteriaFigures = 14,
        
        DISPID_CompositeFailureCriteriaAddFigure = 15,
        
        DISPID_CompositeFailureCriteriaAddComment = 16,
        
        DISPID_CompositeFailureCriteriaImages = 17,
        
        DISPID_CompositeFailureCriteriaAddImage = 18,
        
        DISPID_CompositeFailureCriteriaGloballyAvailable = 19,
        
        DISPID_CompositeFailureCriteriaPromoted = 20,
        
        /// <summary>
        /// The thirteen criterion members MaxStrain through Crimping take 21-33. In
        /// kDispId_CompositeFailureTool the same names in the same order take 51-63, thirty higher.
        /// For example, TsaiWu is 23 here and 53 there. A value is therefore meaningful only with
        /// its own enum.
        /// </summary>
        DISPID_CompositeFailureCriteriaMaxStrain = 21,
        
        DISPID_CompositeFailureCriteriaMaxStress = 22,
        
        DISPID_CompositeFailureCriteriaTsaiWu = 23,
        
        DISPID_CompositeFailureCriteriaTsaiHill = 24,
        
        DISPID_CompositeFailureCriteriaHoffman = 25,
        
        DISPID_CompositeFailureCriteriaHashin = 26,
        
        DISPID_CompositeFailureCriteriaPuck = 27,
        
        DISPID_CompositeFailureCriteriaLaRC = 28,
        
        DISPID_CompositeFailureCriteriaCuntze = 29,
        
        DISPID_CompositeFailureCriteriaWrinkling = 30,
        
        DISPID_CompositeFailureCriteriaCoreFailure = 31,
        
        DISPID_CompositeFailureCriteriaVonMises = 32,
        
        DISPID_CompositeFailureCriteriaCrimping = 33,
        
        /// <summary>
        /// The per-item members NumItems through AuxInfo take 41-46. The matching tool members,
        /// NumCriteriaItems through AuxInfo, take 101-106, sixty higher.
        /// </summary>
        DISPID_CompositeFailureCriteriaNumItems = 41,
        
        DISPID_CompositeFailureCriteriaItemActive = 42,
        
        DISPID_CompositeFailureCriteriaItemName = 43,
        
        DISPID_CompositeFailureCriteriaItemValue = 44,
        
        DISPID_CompositeFailureCriteriaResetCriterionToDefault = 45,
        
        DISPID_CompositeFailureCriteriaAuxInfo = 46,
    }
    
    /// <summary>
    /// Consecutive values 11 to 19. The comment list member here is named Comment, singular, and
    /// holds 12, not the 13 used by the other composite enums.
    /// </summary>
    public enum kDispId_CompositeFailureCriteriaGroup {
        
        DISPID_CompositeFailureCriteriaGroupType = 11,
        
        DISPID_CompositeFailureCriteriaGroupComment = 12,
        
        DISPID_CompositeFailureCriteriaGroupAddComment = 13,
        
        /// <summary>
        /// CompositeFailureCriteria at 14 and AddCompositeFailureCriteria at 15 are the only
        /// members that name the grouped child objects.
        /// </summary>
        DISPID_CompositeFailureCriteriaGroupCompositeFailureCriteria = 14,
        
        DISPID_CompositeFailureCriteriaGroupAddCompositeFailureCriteria = 15,
        
        DISPID_CompositeFailureCriteriaGroupAddFigure = 16,
        
        DISPID_CompositeFailureCriteriaGroupFigures = 17,
        
        DISPID_CompositeFailureCriteriaGroupAddImage = 18,
        
        DISPID_CompositeFailureCriteriaGroupImages = 19,
    }
    
    /// <summary>
    /// Values fall in three runs: 11-28, 51-63 and 101-107. The runs leave 29-50 and 64-100 unused.
    /// </summary>
    public enum kDispId_CompositeFailureTool {
        
        DISPID_CompositeFailureToolType = 11,
        
        DISPID_CompositeFailureToolSuppressed = 12,
        
        DISPID_CompositeFailureToolComments = 13,
        
        DISPID_CompositeFailureToolFigures = 14,
        
        DISPID_CompositeFailureToolAddFigure = 15,
        
        DISPID_CompositeFailureToolAddComment = 16,
        
        /// <summary>
        /// From 17 on, this enum departs from kDispId_CompositeFailureCriteria. Here 17 is
        /// AddResult and 18 is Results, while there 17 and 18 are Images and AddImage. Images and
        /// AddImage here take 20 and 21.
        /// </summary>
        DISPID_CompositeFailureToolAddResult = 17,
        
        DISPID_CompositeFailureToolResults = 18,
        
        /// <summary>
        /// The name at 19 is used exactly as declared. Any reference must spell it the same way to
        /// compile.
        /// </summary>
        DISPID_CompositeFailureToolcope = 19,
        
        DISPID_CompositeFailureToolImages = 20,
        
        DISPID_CompositeFailureToolAddImage = 21,
        
        DISPID_CompositeFailureToolDefinedBy = 22,
        
        DISPID_CompositeFailureToolCriteriaSelection = 23,
        
        DISPID_CompositeFailureToolSelectedCriteriaId = 24,
        
        DISPID_CompositeFailureToolPromoteCriteria = 25,
        
        DISPID_CompositeFailureToolAddResultChart = 26,
        
        DISPID_CompositeFailureToolAddResultTable = 27,
        
        DISPID_CompositeFailureToolAddGroupedScopedACPResults = 28,
        
        DISPID_CompositeFailureToolMaxStrain = 51,
        
        DISPID_CompositeFailureToolMaxStress = 52,
        
        DISPID_CompositeFailureToolTsaiWu = 53,
        
        DISPID_CompositeFailureToolTsaiHill = 54,
        
        DISPID_CompositeFailureToolHoffman = 55,
        
        DISPID_CompositeFailureToolHashin = 56,
        
        DISPID_CompositeFailureToolPuck = 57,
        
        DISPID_CompositeFailureToolLaRC = 58,
        
        DISPID_CompositeFailureToolCuntze = 59,
        
        DISPID_CompositeFailureToolWrinkling = 60,
        
        DISPID_CompositeFailureToolCoreFailure = 61,
        
        DISPID_CompositeFailureToolVonMises = 62,
        
        DISPID_CompositeFailureToolCrimping = 63,
        
        DISPID_CompositeFailureToolNumCriteriaItems = 101,
        
        DISPID_CompositeFailureToolCriteriaItemActive = 102,
        
        DISPID_CompositeFailureToolCriteriaItemName = 103,
        
        DISPID_CompositeFailureToolCriteriaItemValue = 104,
        
        DISPID_CompositeFailureToolResetCriterionToDefault = 105,
        
        DISPID_CompositeFailureToolAuxInfo = 106,
        
        /// <summary>
        /// AddSamplingPointResult, at 107, is the only member after AuxInfo and the highest value
        /// in this enum.
        /// </summary>
        DISPID_CompositeFailureToolAddSamplingPointResult = 107,
    }
    
    /// <summary>
    /// Values run 11-20, 22-36 and 39-45, so 21, 37 and 38 name no member. Members 11 through 20
    /// match kDispId_CompositeFailureCriteria name for name and value for value, including
    /// GloballyAvailable at 19 and Promoted at 20.
    /// </summary>
    public enum kDispId_CompositeSamplingPointResult {
        
        DISPID_CompositeSamplingPointResultType = 11,
        
        DISPID_CompositeSamplingPointResultSuppressed = 12,
        
        DISPID_CompositeSamplingPointResultComments = 13,
        
        DISPID_CompositeSamplingPointResultFigures = 14,
        
        DISPID_CompositeSamplingPointResultAddFigure = 15,
        
        DISPID_CompositeSamplingPointResultAddComment = 16,
        
        DISPID_CompositeSamplingPointResultImages = 17,
        
        DISPID_CompositeSamplingPointResultAddImage = 18,
        
        DISPID_CompositeSamplingPointResultGloballyAvailable = 19,
        
        DISPID_CompositeSamplingPointResultPromoted = 20,
        
        DISPID_CompositeSamplingPointResultLocationGeometry = 22,
        
        /// <summary>
        /// Location and direction coordinates come in consecutive triples: LocationX/Y/Z are 23-25
        /// and DirectionX/Y/Z are 26-28. Each direction value is its location value plus 3, so
        /// DirectionZ is 25 + 3 = 28. InvertDirection follows at 29.
        /// </summary>
        DISPID_CompositeSamplingPointResultLocationX = 23,
        
        DISPID_CompositeSamplingPointResultLocationY = 24,
        
        DISPID_CompositeSamplingPointResultLocationZ = 25,
        
        DISPID_CompositeSamplingPointResultDirectionX = 26,
        
        DISPID_CompositeSamplingPointResultDirectionY = 27,
        
        DISPID_CompositeSamplingPointResultDirectionZ = 28,
        
        DISPID_CompositeSamplingPointResultInvertDirection = 29,
        
        /// <summary>
        /// Time, LoadStep, SubStep and IterationNumber are consecutive at 30-33. SetDriver and
        /// SetNumber jump to 39 and 40, past the unused 37 and 38.
        /// </summary>
        DISPID_CompositeSamplingPointResultTime = 30,
        
        DISPID_CompositeSamplingPointResultLoadStep = 31,
        
        DISPID_CompositeSamplingPointResultSubStep = 32,
        
        DISPID_CompositeSamplingPointResultIterationNumber = 33,
        
        DISPID_CompositeSamplingPointResultScopeBy = 34,
        
        DISPID_CompositeSamplingPointResultCoreScaleFactor = 35,
        
        DISPID_CompositeSamplingPointResultGeometrySelection = 36,
        
        DISPID_CompositeSamplingPointResultSetDriver = 39,
        
        DISPID_CompositeSamplingPointResultSetNumber = 40,
        
        DISPID_CompositeSamplingPointResultTransientDisplayTime = 41,
        
        DISPID_CompositeSamplingPointResultUnitTypeByDispid = 42,
        
        DISPID_CompositeSamplingPointResultUnitStringByDispid = 43,
        
        DISPID_CompositeSamplingPointResultParamNameByDispid = 44,
        
        DISPID_CompositeSamplingPointResultValidCoordinates = 45,
    }
    
    /// <summary>
    /// One contiguous run from 10 to 24. AddImportedCondensedPart is the last and highest member at
    /// 24, after the figure members at 22-23.
    /// </summary>
    public enum kDispId_CondensedGeometry {
        
        DISPID_CondensedGeometryAddCondensedPart = 10,
        
        DISPID_CondensedGeometryGenerateCondensedGeometry = 11,
        
        DISPID_CondensedGeometrySolverFilesDirectory = 12,
        
        DISPID_CondensedGeometryTransparencyEnabled = 13,
        
        DISPID_CondensedGeometryAddCondensedPartToGenerationQueue = 14,
        
        DISPID_CondensedGeometryAutoCondensedPartDetection = 15,
        
        DISPID_CondensedGeometryUpdateModelCondensedGeometry = 16,
        
        DISPID_CondensedGeometryAddCondensedPartInfoTool = 17,
        
        DISPID_CondensedGeometryAddComment = 18,
        
        DISPID_CondensedGeometryComments = 19,
        
        DISPID_CondensedGeometryImages = 20,
        
        DISPID_CondensedGeometryAddImage = 21,
        
        DISPID_CondensedGeometryFigures = 22,
        
        DISPID_CondensedGeometryAddFigure = 23,
        
        DISPID_CondensedGeometryAddImportedCondensedPart = 24,
    }
    
    /// <summary>
    /// Every value from 10 to 76 is used exactly once, so the enum has 67 members, and each value
    /// is one more than the line before. The next free value after the last member is 77.
    /// </summary>
    public enum kDispId_CondensedPart {
        
        DISPID_CondensedPartGeometryDefineBy = 10,
        
        DISPID_CondensedPartGeometrySelection = 11,
        
        DISPID_CondensedPartSuppressed = 12,
        
        DISPID_CondensedPartAddCommandEditor = 13,
        
        DISPID_CondensedPartAddInterfaceData = 14,
        
        DISPID_CondensedPartDeleteInterfaceData = 15,
        
        DISPID_CondensedPartInterfaceSource = 16,
        
        DISPID_CondensedPartInterfaceType = 17,
        
        DISPID_CondensedPartInterfaceCondition = 18,
        
        DISPID_CondensedPartInterfaceSide = 19,
        
        DISPID_CondensedPartInterfaceSelection = 20,
        
        DISPID_CondensedPartNumInterfaceEntries = 21,
        
        DISPID_CondensedPartPhysics = 22,
        
        DISPID_CondensedPartReductionMethod = 23,
        
        DISPID_CondensedPartReferenceTemperature = 24,
        
        DISPID_CondensedPartNumberOfModes = 25,
        
        DISPID_CondensedPartInterfaceMethod = 26,
        
        DISPID_CondensedPartMinFrequency = 27,
        
        DISPID_CondensedPartMaxFrequency = 28,
        
        DISPID_CondensedPartTemperatureUnits = 29,
        
        DISPID_CondensedPartInterfaceSelectionValid = 30,
        
        DISPID_CondensedPartNumMasterNodes = 31,
        
        DISPID_CondensedPartSolutionName = 32,
        
        DISPID_CondensedPartSolutionNameMode = 33,
        
        DISPID_CondensedPartSolverFilesDirectory = 34,
        
        DISPID_CondensedPartRangeSearch = 35,
        
        DISPID_CondensedPartFutureIntent = 36,
        
        DISPID_CondensedPartAutoDetectCondensedPartInterface = 37,
        
        DISPID_CondensedPartSolverUnitsControl = 38,
        
        DISPID_CondensedPartSelectedSolverUnitSystem = 39,
        
        DISPID_CondensedPartScratchSolverFilesDirectory = 40,
        
        DISPID_CondensedPartDeleteAllInterfaceData = 41,
        
        DISPID_CondensedPartPointMassTreatment = 42,
        
        DISPID_CondensedPartComponentSelection = 43,
        
        DISPID_CondensedPartMode = 44,
        
        DISPID_CondensedPartAddComment = 45,
        
        DISPID_CondensedPartComments = 46,
        
        DISPID_CondensedPartImages = 47,
        
        DISPID_CondensedPartAddImage = 48,
        
        DISPID_CondensedPartFigures = 49,
        
        DISPID_CondensedPartAddFigure = 50,
        
        DISPID_CondensedPartMaterialUpdateEvent = 51,
        
        DISPID_CondensedPartFutureExpansion = 52,
        
        DISPID_CondensedPartStoreBasisResults = 53,
        
        DISPID_CondensedPartGenerateDampingMatrix = 54,
        
        DISPID_CondensedPartLumpedMassFormulation = 55,
        
        DISPID_CondensedPartSolverType = 56,
        
        DISPID_CondensedPartNumMasterNodesGenPass = 57,
        
        DISPID_CondensedPartCMSAttachementMethod = 58,
        
        DISPID_CondensedPartIsRemoteFileRefActive = 59,
        
        /// <summary>
        /// From 60 on, several members carry the ImportedCondensedPart prefix, and others keep
        /// CondensedPart, as at 65-68. CreateImportedInterfaceNamedSelection is at 74. All of them
        /// still belong to kDispId_CondensedPart, so the prefix does not show which enum a member
        /// is in.
        /// </summary>
        DISPID_ImportedCondensedPartFileName = 60,
        
        DISPID_ImportedCondensedPartLocatingSystem = 61,
        
        DISPID_ImportedCondensedPartNodeOffset = 62,
        
        DISPID_ImportedCondensedPartElementOffset = 63,
        
        DISPID_ImportedCondensedPartImportStatus = 64,
        
        DISPID_CondensedPartAddSolveJob = 65,
        
        DISPID_CondensedPartRemoveJob = 66,
        
        DISPID_CondensedPartLoadRemoteResults = 67,
        
        DISPID_CondensedPartRemoteJobDescriptor = 68,
        
        /// <summary>
        /// ActualNodeOffset at 69 and ActualElementOffset at 70 are separate members from
        /// NodeOffset at 62 and ElementOffset at 63. They are not aliases, and each has its own
        /// value.
        /// </summary>
        DISPID_ImportedCondensedPartActualNodeOffset = 69,
        
        DISPID_ImportedCondensedPartActualElementOffset = 70,
        
        DISPID_ImportedCondensedPartImportFECondensedPart = 71,
        
        DISPID_ImportedCondensedPartSourceCPSolutionName = 72,
        
        DISPID_ImportedCondensedPartSourceCPDisplayOption = 73,
        
        DISPID_CreateImportedInterfaceNamedSelection = 74,
        
        DISPID_ImportedCondensedPartFileFormat = 75,
        
        DISPID_ImportedCondensedPartUnitSystem = 76,
    }
    
    /// <summary>
    /// Consecutive values 10 to 19. Source at 18 and SourceCondensedPart at 19 are distinct
    /// members.
    /// </summary>
    public enum kDispId_CondensedPartInfoTool {
        
        DISPID_CondensedPartInfoToolAddComment = 10,
        
        DISPID_CondensedPartInfoToolComments = 11,
        
        DISPID_CondensedPartInfoToolImages = 12,
        
        DISPID_CondensedPartInfoToolAddImage = 13,
        
        DISPID_CondensedPartInfoToolUpdateInterval = 14,
        
        DISPID_CondensedPartInfoToolRefreshOutputText = 15,
        
        DISPID_CondensedPartInfoToolIsSolving = 16,
        
        DISPID_CondensedPartInfoToolText = 17,
        
        DISPID_CondensedPartInfoToolSource = 18,
        
        DISPID_CondensedPartInfoToolSourceCondensedPart = 19,
    }
    
    /// <summary>
    /// This enum has exactly one member, at 10. Its name matches the enum's own stem, without a
    /// property suffix.
    /// </summary>
    public enum kDispId_CondensedSolutionSummary {
        
        DISPID_CondensedSolutionSummary = 10,
    }
    
    /// <summary>
    /// Values fall in three runs, 10-26, 50-53 and 90-117, so 27-49 and 54-89 name no member. The
    /// contact, mesh connection, joint and spring collections sit together at 50-53.
    /// </summary>
    public enum kDispId_ConnectionGroup {
        
        DISPID_ConnectionGroupConnectionType = 10,
        
        DISPID_ConnectionGroupGeometryDefineBy = 11,
        
        DISPID_ConnectionGroupGeometrySelection = 12,
        
        DISPID_ConnectionGroupComponentSelection = 13,
        
        DISPID_ConnectionGroupToleranceType = 14,
        
        DISPID_ConnectionGroupToleranceSlider = 15,
        
        DISPID_ConnectionGroupToleranceValue = 16,
        
        DISPID_ConnectionGroupThicknessScaleFactor = 17,
        
        DISPID_ConnectionGroupUseFaceFace = 18,
        
        DISPID_ConnectionGroupUseFaceEdge = 19,
        
        DISPID_ConnectionGroupUseEdgeEdge = 20,
        
        DISPID_ConnectionGroupFaceEdgePriority = 21,
        
        DISPID_ConnectionGroupGroupingType = 22,
        
        DISPID_ConnectionGroupSearchingType = 23,
        
        DISPID_ConnectionGroupAutoFixedJoints = 24,
        
        DISPID_ConnectionGroupAutoRevoluteJoints = 25,
        
        DISPID_ConnectionGroupSuppressed = 26,
        
        DISPID_ConnectionGroupContactRegions = 50,
        
        DISPID_ConnectionGroupMeshConnections = 51,
        
        DISPID_ConnectionGroupJoints = 52,
        
        DISPID_ConnectionGroupSprings = 53,
        
        /// <summary>
        /// Comment, Figure and Images take 90-92, and AddComment, AddFigure and AddImage take
        /// 93-95. The attachment block here sits far above the 10-12 and 50-52 used in the body
        /// interaction enums.
        /// </summary>
        DISPID_ConnectionGroupComment = 90,
        
        DISPID_ConnectionGroupFigure = 91,
        
        DISPID_ConnectionGroupImages = 92,
        
        DISPID_ConnectionGroupAddComment = 93,
        
        DISPID_ConnectionGroupAddFigure = 94,
        
        DISPID_ConnectionGroupAddImage = 95,
        
        DISPID_ConnectionGroupUseRange = 96,
        
        DISPID_ConnectionGroupMinDistanceSlider = 97,
        
        DISPID_ConnectionGroupMinDistanceValue = 98,
        
        DISPID_ConnectionGroupAddMeshConnection = 99,
        
        DISPID_ConnectionGroupCopyOldConnectionGrpIntoMeshConnectionGrpObject = 100,
        
        DISPID_ConnectionGroupSourceAssemblySelection = 101,
        
        DISPID_ConnectionGroupMeshConnectionFaceAngleTolerance = 102,
        
        DISPID_ConnectionGroupEdgeOverlapTolerance = 103,
        
        /// <summary>
        /// Members at 104, 105 and 107 carry a MeshConnectionGroup prefix, with BeamConnections at
        /// 106 between them. They remain members of kDispId_ConnectionGroup and share its number
        /// range.
        /// </summary>
        DISPID_MeshConnectionGroupGenerateConnections = 104,
        
        DISPID_MeshConnectionGroupGetMeshConnectionControls = 105,
        
        DISPID_ConnectionGroupBeamConnections = 106,
        
        DISPID_MeshConnectionGroupType = 107,
        
        DISPID_ConnectionGroupNodeMergeMethod = 108,
        
        /// <summary>
        /// NumChildren, NumActiveChildren and the two validity members take 109-112, in declaration
        /// order.
        /// </summary>
        DISPID_ConnectionGroupNumChildren = 109,
        
        DISPID_ConnectionGroupNumActiveChildren = 110,
        
        DISPID_ConnectionGroupVlidChildren = 111,
        
        DISPID_ConnectionGroupHasValidChildObject = 112,
        
        DISPID_ConnectionGroupDetectCylindricalFaces = 113,
        
        DISPID_ConnectionGroupDetectVertexFace = 114,
        
        DISPID_ConnectionGroupFaceOverlapTolerance = 115,
        
        DISPID_ConnectionGroupFaceFaceDetectionAngleTolerence = 116,
        
        /// <summary>
        /// AMBondConnections, at 117, is the highest value in this enum and the last member in the
        /// file.
        /// </summary>
        DISPID_ConnectionGroupAMBondConnections = 117,
    }
}
