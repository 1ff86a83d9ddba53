#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Values run from 10 to 48 with 11 left out. Casting 11 to this type compiles and runs without
    /// error, but Enum.IsDefined reports false and ToString returns "11" instead of a member name.
    /// </summary>
    public enum kDispId_CrossSection : int
    {
        /// <summary>
        /// Comment, Figure and Image at 10, 12 and 13 are matched by AddComment, AddFigure and
        /// AddImage at 14 to 16, so in this enum each Add member is its counterpart plus 3 (plus 4
        /// for Comment, because 11 is skipped).
        /// </summary>
        DISPID_CrossSectionComment = 10,
        DISPID_CrossSectionFigure = 12,
        DISPID_CrossSectionImage = 13,
        DISPID_CrossSectionAddComment = 14,
        DISPID_CrossSectionAddFigure = 15,
        DISPID_CrossSectionAddImage = 16,
        DISPID_CrossSectionBeamSection = 17,
        DISPID_CrossSectionArea = 18,
        DISPID_CrossSectionIYY = 19,
        DISPID_CrossSectionIZZ = 20,
        DISPID_CrossSectionType = 21,
        DISPID_CrossSectionWidth = 22,
        DISPID_CrossSectionHeight = 23,
        DISPID_CrossSectionRadius = 24,
        DISPID_CrossSectionInnerRadius = 25,
        DISPID_CrossSectionOuterRadius = 26,
        /// <summary>
        /// Width1 to Width3 take 27 to 29, and Thick1 to Thick5 take 30 to 34, so Thick n is 29 +
        /// n; for example, Thick4 is 33. Width4 is placed apart at 41, so the width members can't
        /// all be reached by one offset from Width1.
        /// </summary>
        DISPID_CrossSectionWidth1 = 27,
        DISPID_CrossSectionWidth2 = 28,
        DISPID_CrossSectionWidth3 = 29,
        DISPID_CrossSectionThick1 = 30,
        DISPID_CrossSectionThick2 = 31,
        DISPID_CrossSectionThick3 = 32,
        DISPID_CrossSectionThick4 = 33,
        DISPID_CrossSectionThick5 = 34,
        DISPID_CrossSectionWarping = 35,
        DISPID_CrossSectionTorsion = 36,
        DISPID_CrossSectionCentroidY = 37,
        DISPID_CrossSectionCentroidZ = 38,
        DISPID_CrossSectionShearCenterY = 39,
        DISPID_CrossSectionShearCenterZ = 40,
        DISPID_CrossSectionWidth4 = 41,
        DISPID_CrossSectionUserNameChange = 42,
        DISPID_CrossSectionTraverseShearXY = 43,
        DISPID_CrossSectionTraverseShearXZ = 44,
        DISPID_CrossSectionImported = 45,
        /// <summary>
        /// These three lookups end the range at 46 to 48. The same trio appears in several enums
        /// here under different numbers, such as 43 to 45 in kDispId_CustomResult and 117 to 119 in
        /// kDispId_DAAttribute, so each one must be taken from its own enum.
        /// </summary>
        DISPID_CrossSectionUnitTypeByDispid = 46,
        DISPID_CrossSectionUnitStringByDispid = 47,
        DISPID_CrossSectionParamNameByDispid = 48,
    }
    /// <summary>
    /// The first six members use the same numbers as the first six of kDispId_CrossSection (10,
    /// then 12 to 16). From 17 on the meanings differ: 17 is NumCrossSections here but BeamSection
    /// there.
    /// </summary>
    public enum kDispId_CrossSectionGroup : int
    {
        DISPID_CrossSectionGroupComment = 10,
        DISPID_CrossSectionGroupFigure = 12,
        DISPID_CrossSectionGroupImage = 13,
        DISPID_CrossSectionGroupAddComment = 14,
        DISPID_CrossSectionGroupAddFigure = 15,
        DISPID_CrossSectionGroupAddImage = 16,
        DISPID_CrossSectionGroupNumCrossSections = 17,
        DISPID_CrossSectionGroupAddCrossSection = 18,
        DISPID_CrossSectionGroupNameCrossSectionsUniquely = 19,
    }
    /// <summary>
    /// Values run from 10 to 12, then 20 to 100, then 103 to 109. The numbers 13 to 19, 101 and 102
    /// are not defined, so a loop that casts every int from 10 to 109 will also produce undefined
    /// values.
    /// </summary>
    public enum kDispId_CustomResult : int
    {
        DISPID_CustomResultAddComment = 10,
        DISPID_CustomResultAddFigure = 11,
        DISPID_CustomResultAddImage = 12,
        DISPID_CustomResultGeometrySelection = 20,
        DISPID_CustomResultTypeString = 21,
        DISPID_CustomResultShellFaceEnum = 22,
        DISPID_CustomResultExpression = 23,
        DISPID_CustomResultUnitSytemForExpression = 24,
        DISPID_CustomResultIdentifier = 25,
        DISPID_CustomResultCoordinateSystemSelection = 26,
        DISPID_CustomResultDisplayTime = 27,
        DISPID_CustomResultOutputUnitType = 28,
        DISPID_CustomResultMinimum = 29,
        DISPID_CustomResultMaximum = 30,
        DISPID_CustomResultTime = 31,
        DISPID_CustomResultLoadStep = 32,
        DISPID_CustomResultSubstep = 33,
        DISPID_CustomResultIterationNumber = 34,
        DISPID_CustomResultCalculateTimeHistory = 35,
        DISPID_CustomResultSetDriver = 36,
        DISPID_CustomResultSetNumber = 37,
        DISPID_CustomResultRenameBasedOnDefinition = 38,
        DISPID_CustomResultRequestedFrequency = 39,
        DISPID_CustomResultMinimumBodyName = 40,
        DISPID_CustomResultMaximumBodyName = 41,
        DISPID_CustomResultPhaseAngle = 42,
        /// <summary>
        /// Unlike kDispId_CrossSection, here the unit and name lookups sit mid-range at 43 to 45,
        /// and the result members continue after them up to 109.
        /// </summary>
        DISPID_CustomResultUnitTypeByDispid = 43,
        DISPID_CustomResultUnitStringByDispid = 44,
        DISPID_CustomResultParamNameByDispid = 45,
        DISPID_CustomResultLayer = 46,
        DISPID_CustomResultType = 47,
        DISPID_CustomResultComponent = 48,
        DISPID_CustomResultGeometryDefineBy = 49,
        DISPID_CustomResultPathSelection = 50,
        DISPID_CustomResultGraphControlsXAxis = 51,
        DISPID_CustomResultAveraging = 52,
        DISPID_CustomResultCreateTabbedFile = 53,
        /// <summary>
        /// The four over-time extremes take 54 to 57 in the order min of min, max of min, min of
        /// max, max of max. kDispId_DAResult keeps the same order at 116 to 119, which means adding
        /// 62 maps each one here to its counterpart there.
        /// </summary>
        DISPID_CustomResultMinimumOfMinimumOverTime = 54,
        DISPID_CustomResultMaximumOfMinimumOverTime = 55,
        DISPID_CustomResultMinimumOfMaximumOverTime = 56,
        DISPID_CustomResultMaximumOfMaximumOverTime = 57,
        DISPID_CustomResultAverage = 58,
        DISPID_CustomResultReadTabbedFile = 59,
        DISPID_CustomResultFlow = 60,
        DISPID_CustomResultAdjustLegend = 61,
        DISPID_CustomIsSolved = 62,
        /// <summary>
        /// CyclicMinimumOverPhase through CyclicMode fill 63 to 69 with no gap. CyclicPhaseHistory
        /// comes later at 71, after ComponentSelection at 70, so the cyclic members don't form a
        /// single run.
        /// </summary>
        DISPID_CustomResultCyclicMinimumOverPhase = 63,
        DISPID_CustomResultCyclicMaximumOverPhase = 64,
        DISPID_CustomResultCyclicPhaseForMinimum = 65,
        DISPID_CustomResultCyclicPhaseForMaximum = 66,
        DISPID_CustomResultCyclicHarmonicIndex = 67,
        DISPID_CustomResultCyclicPhaseAngle = 68,
        DISPID_CustomResultCyclicMode = 69,
        DISPID_CustomResultComponentSelection = 70,
        DISPID_CustomResultCyclicPhaseHistory = 71,
        DISPID_CustomResultActualFrequency = 72,
        DISPID_CustomResultExternalObject = 73,
        DISPID_CustomResultResultFileName = 74,
        DISPID_CustomResultActualStability = 75,
        DISPID_CustomResultActualModalDampingRatio = 76,
        DISPID_CustomResultActualLogarithmicDecrement = 77,
        DISPID_CustomResultSuppressed = 78,
        DISPID_CustomResultCrackID = 79,
        DISPID_CustomResultAveragingAcross = 80,
        DISPID_CustomResultIsACTResult = 81,
        DISPID_CustomResultNodalExportResults = 82,
        DISPID_CustomResultIsExternalObjectBased = 83,
        DISPID_CustomResultLoadMultiplier = 84,
        DISPID_CustomResultLegendStyle = 85,
        DISPID_CustomResultPlySelection = 86,
        DISPID_CustomResultSubScopeDefineBy = 87,
        DISPID_CustomResultCoreResultType = 88,
        DISPID_CustomResultRelativity = 89,
        DISPID_CustomResultScopeBy = 90,
        DISPID_CustomResultScaleFactor = 91,
        DISPID_CustomResultPSDProbability = 92,
        DISPID_CustomResultCalculateFreqHistory = 93,
        DISPID_CustomResultSolverComponentSelection = 94,
        DISPID_CustomResultSolverComponentSelectionList = 95,
        DISPID_CustomResultIterationStep = 96,
        DISPID_CustomResultSolverComponentTypeSelectionEnum = 97,
        DISPID_CustomResultRpmSetNumber = 98,
        DISPID_CustomResultCyclicSectorDisplayRangeBegin = 99,
        /// <summary>
        /// Numbering jumps from SolutionCombinationDriver at 100 to GlobalIDSelection at 103, and
        /// the members from there to the end at 109 are contiguous.
        /// </summary>
        DISPID_CustomResultSolutionCombinationDriver = 100,
        DISPID_CustomResultGlobalIDSelection = 103,
        DISPID_CustomResultGetShowGeomDefineBySolverComponent = 104,
        DISPID_CustomResultPhaseIncrement = 105,
        DISPID_CustomResultForceInputUnitSysToSolverUnitSys = 106,
        DISPID_CustomResultPliesSelection = 107,
        DISPID_CustomResultPliesId = 108,
        DISPID_CustomResultACTName = 109,
    }
    /// <summary>
    /// Holds numbered families of slots at fixed offsets: name n is 20 + n, value n is 30 + n for n
    /// up to 20, geometry selection n is 50 + n, and load case selection n is 60 + n. Geometry
    /// scope method n is 71 + n and selection by name n is 81 + n. For example,
    /// GeometryScopeMethod3 is 74 and Value15 is 45.
    /// </summary>
    public enum kDispId_DAAttribute : int
    {
        DISPID_DAAttributeComments = 10,
        DISPID_DAAttributeSuppressed = 11,
        DISPID_DAAttributeGroupName = 12,
        DISPID_DAAttributeGroupType = 13,
        DISPID_DAAttributeGroupSubtype = 14,
        /// <summary>
        /// The ten name slots fill 21 to 30, with 15 to 20 unused between GroupSubtype at 14 and
        /// Name1.
        /// </summary>
        DISPID_DAAttributeName1 = 21,
        DISPID_DAAttributeName2 = 22,
        DISPID_DAAttributeName3 = 23,
        DISPID_DAAttributeName4 = 24,
        DISPID_DAAttributeName5 = 25,
        DISPID_DAAttributeName6 = 26,
        DISPID_DAAttributeName7 = 27,
        DISPID_DAAttributeName8 = 28,
        DISPID_DAAttributeName9 = 29,
        DISPID_DAAttributeName10 = 30,
        DISPID_DAAttributeValue1 = 31,
        DISPID_DAAttributeValue2 = 32,
        DISPID_DAAttributeValue3 = 33,
        DISPID_DAAttributeValue4 = 34,
        DISPID_DAAttributeValue5 = 35,
        DISPID_DAAttributeValue6 = 36,
        DISPID_DAAttributeValue7 = 37,
        DISPID_DAAttributeValue8 = 38,
        DISPID_DAAttributeValue9 = 39,
        DISPID_DAAttributeValue10 = 40,
        DISPID_DAAttributeValue11 = 41,
        DISPID_DAAttributeValue12 = 42,
        DISPID_DAAttributeValue13 = 43,
        DISPID_DAAttributeValue14 = 44,
        DISPID_DAAttributeValue15 = 45,
        DISPID_DAAttributeValue16 = 46,
        DISPID_DAAttributeValue17 = 47,
        DISPID_DAAttributeValue18 = 48,
        DISPID_DAAttributeValue19 = 49,
        DISPID_DAAttributeValue20 = 50,
        DISPID_DAAttributeGeometrySelection1 = 51,
        DISPID_DAAttributeGeometrySelection2 = 52,
        DISPID_DAAttributeGeometrySelection3 = 53,
        DISPID_DAAttributeGeometrySelection4 = 54,
        DISPID_DAAttributeGeometrySelection5 = 55,
        DISPID_DAAttributeGeometrySelection6 = 56,
        DISPID_DAAttributeGeometrySelection7 = 57,
        DISPID_DAAttributeGeometrySelection8 = 58,
        DISPID_DAAttributeGeometrySelection9 = 59,
        DISPID_DAAttributeGeometrySelection10 = 60,
        DISPID_DAAttributeLoadCaseSelection1 = 61,
        DISPID_DAAttributeLoadCaseSelection2 = 62,
        DISPID_DAAttributeLoadCaseSelection3 = 63,
        DISPID_DAAttributeLoadCaseSelection4 = 64,
        DISPID_DAAttributeLoadCaseSelection5 = 65,
        DISPID_DAAttributeLoadCaseSelection6 = 66,
        DISPID_DAAttributeLoadCaseSelection7 = 67,
        DISPID_DAAttributeLoadCaseSelection8 = 68,
        DISPID_DAAttributeLoadCaseSelection9 = 69,
        DISPID_DAAttributeLoadCaseSelection10 = 70,
        /// <summary>
        /// Images takes 71, the number right after LoadCaseSelection10, so the two families that
        /// follow are offset by 71 and 81 rather than by a round number.
        /// </summary>
        DISPID_DAAttributeImages = 71,
        DISPID_DAAttributeGeometryScopeMethod1 = 72,
        DISPID_DAAttributeGeometryScopeMethod2 = 73,
        DISPID_DAAttributeGeometryScopeMethod3 = 74,
        DISPID_DAAttributeGeometryScopeMethod4 = 75,
        DISPID_DAAttributeGeometryScopeMethod5 = 76,
        DISPID_DAAttributeGeometryScopeMethod6 = 77,
        DISPID_DAAttributeGeometryScopeMethod7 = 78,
        DISPID_DAAttributeGeometryScopeMethod8 = 79,
        DISPID_DAAttributeGeometryScopeMethod9 = 80,
        DISPID_DAAttributeGeometryScopeMethod10 = 81,
        DISPID_DAAttributeGeometrySelectionByName1 = 82,
        DISPID_DAAttributeGeometrySelectionByName2 = 83,
        DISPID_DAAttributeGeometrySelectionByName3 = 84,
        DISPID_DAAttributeGeometrySelectionByName4 = 85,
        DISPID_DAAttributeGeometrySelectionByName5 = 86,
        DISPID_DAAttributeGeometrySelectionByName6 = 87,
        DISPID_DAAttributeGeometrySelectionByName7 = 88,
        DISPID_DAAttributeGeometrySelectionByName8 = 89,
        DISPID_DAAttributeGeometrySelectionByName9 = 90,
        DISPID_DAAttributeGeometrySelectionByName10 = 91,
        /// <summary>
        /// Accessor members begin at 101 after a gap from 92 to 100. They are numbered apart from
        /// the slot families above and don't follow any n-offset layout.
        /// </summary>
        DISPID_DAAttributeNumAttributes = 101,
        DISPID_DAAttributeGetGroupType = 102,
        DISPID_DAAttributeGetGroupSubtype = 103,
        DISPID_DAAttributeGetAttributeName = 104,
        DISPID_DAAttributeGetAttributeValue = 105,
        DISPID_DAAttributeGetAttributeValueDataType = 106,
        DISPID_DAAttributeGetAttributeGeomSelection = 107,
        DISPID_DAAttributeGetAttributeLoadCaseSelection = 108,
        DISPID_DAAttributeGetAttributeApplication = 109,
        DISPID_DAAttributeGetAttributeId = 110,
        DISPID_DAAttributeGetHasGeometrySelection = 111,
        DISPID_DAAttributeGetGeometrySelection = 112,
        DISPID_DAAttributeAddComment = 113,
        DISPID_DAAttributeAddFigure = 114,
        DISPID_DAAttributeAddImage = 115,
        DISPID_DAAttributeGetDisplayUnits = 116,
        DISPID_DAAttributeUnitTypeByDispid = 117,
        DISPID_DAAttributeUnitStringByDispid = 118,
        DISPID_DAAttributeParamNameByDispid = 119,
    }
    /// <summary>
    /// Uses slot families like kDispId_DAAttribute but with its own offsets: name n is 20 + n for n
    /// up to 10, and entry value n is 30 + n and result value n is 50 + n for n up to 20. For
    /// example, ResultValue12 is 62. 10 is not defined, so numbering starts at 11.
    /// </summary>
    public enum kDispId_DAResult : int
    {
        DISPID_DAResultGroupType = 11,
        DISPID_DAResultGroupSubtype = 12,
        DISPID_DAResultComponentSelection = 13,
        DISPID_DAResultComponentSelectionName = 14,
        DISPID_DAResultGeometryScopeMethod = 15,
        DISPID_DAResultGeometrySelection = 16,
        DISPID_DAResultGeometrySelectionByName = 17,
        DISPID_DAResultOutputUnitType = 18,
        DISPID_DAResultName1 = 21,
        DISPID_DAResultName2 = 22,
        DISPID_DAResultName3 = 23,
        DISPID_DAResultName4 = 24,
        DISPID_DAResultName5 = 25,
        DISPID_DAResultName6 = 26,
        DISPID_DAResultName7 = 27,
        DISPID_DAResultName8 = 28,
        DISPID_DAResultName9 = 29,
        DISPID_DAResultName10 = 30,
        DISPID_DAResultEntryValue1 = 31,
        DISPID_DAResultEntryValue2 = 32,
        DISPID_DAResultEntryValue3 = 33,
        DISPID_DAResultEntryValue4 = 34,
        DISPID_DAResultEntryValue5 = 35,
        DISPID_DAResultEntryValue6 = 36,
        DISPID_DAResultEntryValue7 = 37,
        DISPID_DAResultEntryValue8 = 38,
        DISPID_DAResultEntryValue9 = 39,
        DISPID_DAResultEntryValue10 = 40,
        DISPID_DAResultEntryValue11 = 41,
        DISPID_DAResultEntryValue12 = 42,
        DISPID_DAResultEntryValue13 = 43,
        DISPID_DAResultEntryValue14 = 44,
        DISPID_DAResultEntryValue15 = 45,
        DISPID_DAResultEntryValue16 = 46,
        DISPID_DAResultEntryValue17 = 47,
        DISPID_DAResultEntryValue18 = 48,
        DISPID_DAResultEntryValue19 = 49,
        DISPID_DAResultEntryValue20 = 50,
        DISPID_DAResultResultValue1 = 51,
        DISPID_DAResultResultValue2 = 52,
        DISPID_DAResultResultValue3 = 53,
        DISPID_DAResultResultValue4 = 54,
        DISPID_DAResultResultValue5 = 55,
        DISPID_DAResultResultValue6 = 56,
        DISPID_DAResultResultValue7 = 57,
        DISPID_DAResultResultValue8 = 58,
        DISPID_DAResultResultValue9 = 59,
        DISPID_DAResultResultValue10 = 60,
        DISPID_DAResultResultValue11 = 61,
        DISPID_DAResultResultValue12 = 62,
        DISPID_DAResultResultValue13 = 63,
        DISPID_DAResultResultValue14 = 64,
        DISPID_DAResultResultValue15 = 65,
        DISPID_DAResultResultValue16 = 66,
        DISPID_DAResultResultValue17 = 67,
        DISPID_DAResultResultValue18 = 68,
        DISPID_DAResultResultValue19 = 69,
        DISPID_DAResultResultValue20 = 70,
        /// <summary>
        /// The min, max, lookup and time-history members fill 71 to 84, right after ResultValue20
        /// at 70. Then 85 to 100 are unused before the accessor block at 101.
        /// </summary>
        DISPID_DAResultMinimum = 71,
        DISPID_DAResultMaximum = 72,
        DISPID_DAResultMinimumBodyName = 73,
        DISPID_DAResultMaximumBodyName = 74,
        DISPID_DAResultUnitTypeByDispid = 75,
        DISPID_DAResultUnitStringByDispid = 76,
        DISPID_DAResultParamNameByDispid = 77,
        DISPID_DAResultIsSolved = 78,
        DISPID_DAResultImages = 79,
        DISPID_DAResultDisplayTime = 80,
        DISPID_DAResultCalculateTimeHistory = 81,
        DISPID_DAResultSetDriver = 82,
        DISPID_DAResultSetNumber = 83,
        DISPID_DAResultCalculateFreqHistory = 84,
        DISPID_DAResultNumAttributes = 101,
        /// <summary>
        /// GroupType at 11 and GetGroupType at 102 are separate numbers despite the similar names,
        /// and the same holds for GroupSubtype at 12 and GetGroupSubtype at 103.
        /// </summary>
        DISPID_DAResultGetGroupType = 102,
        DISPID_DAResultGetGroupSubtype = 103,
        DISPID_DAResultGetDisplayType = 104,
        DISPID_DAResultGetAttributeName = 105,
        DISPID_DAResultGetEntryValue = 106,
        DISPID_DAResultGetEntryValueDataType = 107,
        DISPID_DAResultGetAttributeId = 108,
        DISPID_DAResultAddComment = 109,
        DISPID_DAResultAddFigure = 110,
        DISPID_DAResultAddImage = 111,
        DISPID_DAResultRenameBasedOnDefinition = 112,
        DISPID_DAResultGetDisplayStyle = 113,
        DISPID_DAResultGetDisplayUnits = 114,
        DISPID_DAResultGetComponent = 115,
        DISPID_DAResultMinimumOfMinimumOverTime = 116,
        DISPID_DAResultMaximumOfMinimumOverTime = 117,
        DISPID_DAResultMinimumOfMaximumOverTime = 118,
        DISPID_DAResultMaximumOfMaximumOverTime = 119,
        DISPID_DAResultAdjustLegend = 120,
        DISPID_DAResultTime = 121,
        DISPID_DAResultLoadStep = 122,
        DISPID_DAResultSubstep = 123,
        DISPID_DAResultLegendStyle = 124,
    }
    /// <summary>
    /// Declaration order differs from numeric order here: SequenceStep (31) and
    /// UserDefinedLoadCaseInfo (34) are written before AddComment (20). Enum.GetValues and
    /// Enum.GetNames return members sorted by value, so code that lists members gets 20 before 31,
    /// not source order. Every number from 10 to 53 is defined.
    /// </summary>
    public enum kDispId_DASolutionCombination : int
    {
        DISPID_DASolutionCombinationComments = 10,
        DISPID_DASolutionCombinationNumLoadCases = 11,
        DISPID_DASolutionCombinationLoadCaseInUse = 12,
        DISPID_DASolutionCombinationEnvironmentId = 13,
        DISPID_DASolutionCombinationCoefficient = 14,
        DISPID_DASolutionCombinationResults = 15,
        DISPID_DASolutionCombinationStressSafetyTools = 16,
        DISPID_DASolutionCombinationFatigueTools = 17,
        DISPID_DASolutionCombinationBeamTools = 18,
        DISPID_DASolutionCombinationTimeStart = 19,
        /// <summary>
        /// Moving or adding members here does not shift any other value, because every number is
        /// explicit. A new member needs a number that is not yet used, and 54 is the next free one.
        /// </summary>
        DISPID_DASolutionCombinationSequenceStep = 31,
        DISPID_DASolutionCombinationUserDefinedLoadCaseInfo = 34,
        /// <summary>
        /// AddComment through AddImage take 20 to 30 in sequence. 31 and 34, which fall inside that
        /// span, are taken by the two members declared just above.
        /// </summary>
        DISPID_DASolutionCombinationAddComment = 20,
        DISPID_DASolutionCombinationAddLoadCase = 21,
        DISPID_DASolutionCombinationAddResult = 22,
        DISPID_DASolutionCombinationAddStressSafetyTool = 23,
        DISPID_DASolutionCombinationAddFatigueTool = 24,
        DISPID_DASolutionCombinationDeleteLoadCase = 25,
        DISPID_DASolutionCombinationAddContactTool = 26,
        DISPID_DASolutionCombinationContactTools = 27,
        DISPID_DASolutionCombinationAddBeamTool = 28,
        DISPID_DASolutionCombinationImages = 29,
        DISPID_DASolutionCombinationAddImage = 30,
        DISPID_DASolutionCombinationCalculateResults = 32,
        DISPID_DASolutionCombinationUserCombTypes = 33,
        DISPID_DASolutionCombinationResetObject = 35,
        DISPID_DASolutionCombinationScriptLocation = 36,
        DISPID_DASolutionCombinationEvaluateLocation = 37,
        DISPID_DASolutionCombinationPhase = 38,
        DISPID_DASolutionCombinationMode = 39,
        DISPID_DASolutionCombinationStep = 40,
        DISPID_DASolutionCombinationEnvType = 41,
        DISPID_DASolutionCombinationMinFreq = 42,
        DISPID_DASolutionCombinationPhaseUnitString = 43,
        DISPID_DASolutionCombinationFreqUnitString = 44,
        DISPID_DASolutionCombinationTimeUnitString = 45,
        /// <summary>
        /// The solve and evaluate script flags take 46 and 47, and their time stamps take 48 and 49
        /// in the same solve-then-evaluate order.
        /// </summary>
        DISPID_DASolutionCombinationSolveScriptModified = 46,
        DISPID_DASolutionCombinationEvalScriptModified = 47,
        DISPID_DASolutionCombinationSolveScriptTimeStamp = 48,
        DISPID_DASolutionCombinationEvalScriptTimeStamp = 49,
        DISPID_DASolutionCombinationTimeEnd = 50,
        DISPID_DASolutionCombinationMaxFreq = 51,
        DISPID_DASolutionCombinationDisplayDAData = 52,
        DISPID_DASolutionCombinationSingleSet = 53,
    }
    /// <summary>
    /// Numbers here start at 300, not 10, so none of them overlap any other enum in this file,
    /// whose highest value is 124. The six values from 300 to 305 are contiguous.
    /// </summary>
    public enum kDispId_DSMaterialCombination : int
    {
        DISPID_MaterialCombinationAddMaterial = 300,
        DISPID_MaterialCombinationFraction = 301,
        DISPID_MaterialCombinationRemoveMaterial = 302,
        DISPID_MaterialCombinationMaterials = 303,
        DISPID_MaterialCombinationSuppressed = 304,
        DISPID_MaterialCombinationRefresh = 305,
    }
    /// <summary>
    /// Every number from 10 to 45 is defined, with no gaps.
    /// </summary>
    public enum kDispId_DSMessage : int
    {
        DISPID_DSMessageFormatEntry = 10,
        DISPID_DSMessageFormatLength = 11,
        DISPID_DSMessageFormatType = 12,
        DISPID_DSMessageSource = 13,
        DISPID_DSMessageDisplayString = 14,
        DISPID_DSMessageReadyToDisplay = 15,
        DISPID_DSMessageType = 16,
        DISPID_DSMessageStringEntry = 17,
        DISPID_DSMessageStringListLength = 18,
        DISPID_DSMessageDoubleEntry = 19,
        DISPID_DSMessageDoubleLength = 20,
        DISPID_DSMessagePathId = 21,
        DISPID_DSMessageWriteToXML = 22,
        DISPID_DSMessageReadFromXML = 23,
        DISPID_DSMessageSourceOperation = 24,
        DISPID_DSMessageTimeStamp = 25,
        /// <summary>
        /// The time stamp parts run from 26 to 32, year down to milliseconds, so the k-th part in
        /// that order is 25 + k. For example, Minute, the fifth, is 30.
        /// </summary>
        DISPID_DSMessageTimeStampYear = 26,
        DISPID_DSMessageTimeStampMonth = 27,
        DISPID_DSMessageTimeStampDay = 28,
        DISPID_DSMessageTimeStampHour = 29,
        DISPID_DSMessageTimeStampMinute = 30,
        DISPID_DSMessageTimeStampSecond = 31,
        DISPID_DSMessageTimeStampMilliseconds = 32,
        DISPID_DSMessageDisplayPath = 33,
        DISPID_DSMessageHasDisplayPath = 34,
        /// <summary>
        /// Topology ids use AddTopoId at 35, GetTopoId at 36 and NumTopoId at 38, with GetPartId
        /// between them at 37. The related object ids keep Add, Get and Num together at 42 to 44.
        /// </summary>
        DISPID_DSMessageAddTopoId = 35,
        DISPID_DSMessageGetTopoId = 36,
        DISPID_DSMessageGetPartId = 37,
        DISPID_DSMessageNumTopoId = 38,
        DISPID_DSMessageClone = 39,
        DISPID_DSMessageDisplayStringCode = 40,
        DISPID_DSMessageTimeStampEN_US = 41,
        DISPID_DSMessageAddRelatedObjId = 42,
        DISPID_DSMessageGetRelatedObjId = 43,
        DISPID_DSMessageNumRelatedObjId = 44,
        DISPID_DSMessageShouldSaveInDatabase = 45,
    }
    /// <summary>
    /// Values start at 11 and skip 28 and 29, so 10, 28 and 29 are not defined for this type.
    /// </summary>
    public enum kDispId_Delamination : int
    {
        DISPID_DelaminationType = 11,
        DISPID_DelaminationMethod = 12,
        DISPID_DelaminationFailureCriteriaOption = 13,
        DISPID_DelaminationFailureCriteriaCriticalRate = 14,
        DISPID_DelaminationMaterialName = 15,
        DISPID_DelaminationGeometryDefineBy = 16,
        DISPID_DelaminationSourceGeometry = 17,
        DISPID_DelaminationTargetGeometry = 18,
        DISPID_DelaminationSourceComponentId = 19,
        DISPID_DelaminationTargetComponentId = 20,
        DISPID_DelaminationContactRegionId = 21,
        DISPID_DelaminationInitialCrackId = 22,
        DISPID_DelaminationAutoTimeStepping = 23,
        DISPID_DelaminationInitialTimeStep = 24,
        DISPID_DelaminationMinimumTimeStep = 25,
        DISPID_DelaminationMaximumTimeStep = 26,
        DISPID_DelaminationToleranceType = 27,
        /// <summary>
        /// The three unit and name lookups sit at 30 to 32, just after the 28 to 29 gap, and the
        /// remaining members continue from 33 up to 58 without further gaps.
        /// </summary>
        DISPID_DelaminationUnitTypeByDispid = 30,
        DISPID_DelaminationUnitStringByDispid = 31,
        DISPID_DelaminationParamNameByDispid = 32,
        DISPID_DelaminationCanParameterize = 33,
        DISPID_DelaminationGenerationMethod = 34,
        DISPID_DelaminationMatchControlId = 35,
        DISPID_DelaminationSuppressed = 36,
        DISPID_DelaminationMaterialId = 37,
        DISPID_DelaminationAddComment = 38,
        DISPID_DelaminationComments = 39,
        DISPID_DelaminationAddFigure = 40,
        DISPID_DelaminationFigures = 41,
        DISPID_DelaminationAddImage = 42,
        DISPID_DelaminationImages = 43,
        DISPID_DelaminationEDAMaterialTransferId = 44,
        DISPID_DelaminationDistanceTolerance = 45,
        DISPID_DelaminationAddCommandEditor = 46,
        DISPID_DelaminationPregeneratedInterface = 47,
        /// <summary>
        /// The crack growth and stop criteria members fill 48 to 58 contiguously at the end of the
        /// enum.
        /// </summary>
        DISPID_DelaminationCrackGrowthOption = 48,
        DISPID_DelaminationCrackGrowthMethodology = 49,
        DISPID_DelaminationMaxIncrementOfCrackExtension = 50,
        DISPID_DelaminationMinIncrementOfCrackExtension = 51,
        DISPID_DelaminationStressToLoadRatio = 52,
        DISPID_DelaminationNumberOfCycles = 53,
        DISPID_DelaminationCrackGrowthMaxIncrementValue = 54,
        DISPID_DelaminationCrackGrowthMinIncrementValue = 55,
        DISPID_DelaminationCrackGrowthLaw = 56,
        DISPID_DelaminationStopCriteriaType = 57,
        DISPID_DelaminationStopCriteriaValue = 58,
    }
    /// <summary>
    /// Contiguous from 10 to 20, and the unit and name lookups close the range at 18 to 20.
    /// </summary>
    public enum kDispId_DirectMorph : int
    {
        DISPID_DirectMorphScopingMethod = 10,
        DISPID_DirectMorphGeometrySelection = 11,
        DISPID_DirectMorphComponentSelection = 12,
        DISPID_DirectMorphSuppressed = 13,
        DISPID_DirectMorphDisplacementFile = 14,
        DISPID_DirectMorphScaleFactor = 15,
        DISPID_DirectMorphGenerate = 16,
        DISPID_DirectMorphClear = 17,
        DISPID_DirectMorphUnitTypeByDispid = 18,
        DISPID_DirectMorphUnitStringByDispid = 19,
        DISPID_DirectMorphParamNameByDispid = 20,
    }
    /// <summary>
    /// Values fall into four blocks: 11 to 15, 21 to 28, 31 to 34 and 41 to 50. Numbers between the
    /// blocks, such as 16, 29 or 35, are not defined for this type.
    /// </summary>
    public enum kDispId_ElementControls : int
    {
        DISPID_ElementControlsGeometryDefineBy = 11,
        DISPID_ElementControlsGeometrySelection = 12,
        DISPID_ElementControlsComponentSelection = 13,
        DISPID_ElementControlsContactSelection = 14,
        DISPID_ElementControlsHasValidGeoSelection = 15,
        DISPID_ElementControlsSuppressed = 21,
        DISPID_ElementControlsImages = 22,
        DISPID_ElementControlsAddImage = 23,
        DISPID_ElementControlsAddComment = 24,
        DISPID_ElementControlsComments = 25,
        DISPID_ElementControlsAddFigure = 26,
        DISPID_ElementControlsFigures = 27,
        DISPID_ElementControlsSourceType = 28,
        DISPID_ElementControlsCanParameterize = 31,
        DISPID_ElementControlsParamNameByDispid = 32,
        DISPID_ElementControlsUnitTypeByDispid = 33,
        DISPID_ElementControlsUnitStringByDispid = 34,
        DISPID_ElementControlsLoadVariationChange = 41,
        DISPID_ElementControlsType = 42,
        DISPID_ElementControlsCurrentStep = 43,
        DISPID_ElementControlsElementState = 44,
        DISPID_ElementControlsNumSequenceEntries = 45,
        DISPID_ElementControlsActiveAtLoadStep = 46,
        DISPID_ElementControlsSetPropertyByStep = 47,
        DISPID_ElementControlsNormalStiffnessType = 48,
        DISPID_ElementControlsNormalStiffnessFactor = 49,
        DISPID_ElementControlsNormalStiffnessValue = 50,
    }
    /// <summary>
    /// Contiguous from 10 to 32. The body, surface and edge geometry at 13 to 15 and the matching
    /// component ids at 16 to 18 share the same order, so each component id is its geometry value
    /// plus 3; for example, SurfaceGeometry 14 goes with SurfaceComponentId 17.
    /// </summary>
    public enum kDispId_ElementOrientation : int
    {
        DISPID_ElementOrientationGeometryDefineBy = 10,
        DISPID_ElementOrientationSurfaceDefineBy = 11,
        DISPID_ElementOrientationEdgeDefineBy = 12,
        DISPID_ElementOrientationBodyGeometry = 13,
        DISPID_ElementOrientationSurfaceGeometry = 14,
        DISPID_ElementOrientationEdgeGeometry = 15,
        DISPID_ElementOrientationBodyComponentId = 16,
        DISPID_ElementOrientationSurfaceComponentId = 17,
        DISPID_ElementOrientationEdgeComponentId = 18,
        DISPID_ElementOrientationAxisSurfaceOrientation = 19,
        DISPID_ElementOrientationAxisEdgeOrientation = 20,
        DISPID_ElementOrientationSuppressed = 21,
        DISPID_ElementOrientationGuide = 22,
        DISPID_ElementOrientationSolved = 23,
        DISPID_ElementOrientationNotSolved = 24,
        DISPID_ElementOrientationSolveFailed = 25,
        /// <summary>
        /// Images, Comments and Figures at 26, 28 and 30 each have their add member one number
        /// higher, at 27, 29 and 31.
        /// </summary>
        DISPID_ElementOrientationImages = 26,
        DISPID_ElementOrientationAddImages = 27,
        DISPID_ElementOrientationComments = 28,
        DISPID_ElementOrientationAddComments = 29,
        DISPID_ElementOrientationFigures = 30,
        DISPID_ElementOrientationAddFigures = 31,
        DISPID_ElementOrientationCoordinateSystemId = 32,
    }
    /// <summary>
    /// Values form blocks at 10 to 13, 20 to 23, 30, 36 to 42 and 50 to 55. The four ByIndex
    /// members at 38 to 41 list the same four properties in the same order as 10 to 13, so each is
    /// its counterpart plus 28; for example, UniformHeat 11 goes with UniformHeatByIndex 39.
    /// </summary>
    public enum kDispId_EmagCondition : int
    {
        DISPID_EmagConditionEmagConditionType = 10,
        DISPID_EmagConditionUniformHeat = 11,
        DISPID_EmagConditionEmagEnvironment = 12,
        DISPID_EmagConditionEmagEnvironmentTime = 13,
        DISPID_EmagConditionSuppressed = 20,
        DISPID_EmagConditionComment = 21,
        DISPID_EmagConditionFigures = 22,
        DISPID_EmagConditionImages = 23,
        DISPID_EmagConditionNumSequenceEntries = 30,
        DISPID_EmagConditionUnitTypeByDispid = 36,
        DISPID_EmagConditionUnitStringByDispid = 37,
        DISPID_EmagConditionEmagConditionTypeByIndex = 38,
        DISPID_EmagConditionUniformHeatByIndex = 39,
        DISPID_EmagConditionEmagEnvironmentByIndex = 40,
        DISPID_EmagConditionEmagEnvironmentTimeByIndex = 41,
        DISPID_EmagConditionParamNameByDispid = 42,
        /// <summary>
        /// The add and delete members in 50 to 55 are interleaved with EmagConditionData at 54. As
        /// a result, DeleteSequenceEntry is 55 and is not adjacent to AddSequenceEntry at 52.
        /// </summary>
        DISPID_EmagConditionAddFigure = 50,
        DISPID_EmagConditionAddComment = 51,
        DISPID_EmagConditionAddSequenceEntry = 52,
        DISPID_EmagConditionAddImage = 53,
        DISPID_EmagConditionEmagConditionData = 54,
        DISPID_EmagConditionDeleteSequenceEntry = 55,
    }
}
