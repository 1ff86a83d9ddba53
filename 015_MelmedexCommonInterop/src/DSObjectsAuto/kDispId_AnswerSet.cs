/*
 * Declares kDispId_AnswerSet, a set of named int constants with a DISPID_ prefix, each bound to an
 * explicit number between 10 and 398. Every member sets its own value, and the values rise
 * strictly down the list, so no two names share a number and moving a line renumbers nothing. Many
 * numbers in that range have no name, and a cast of one of them yields a value that no member
 * names.
 */
using System;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Binary serialization of a field of this type records the number, while name-based
    /// serializers such as XmlSerializer record the member name. Renumbering a member therefore
    /// breaks data stored the first way, and renaming it breaks data stored the second way.
    /// </summary>
    [Serializable]
    public enum kDispId_AnswerSet
    {
        /// <summary>
        /// Members are compile-time constants, so a caller's compiled code holds the number itself,
        /// here 10, not a reference to this line. Changing a value means rebuilding every assembly
        /// that uses it, or those assemblies keep sending the old number. The enum has no [Flags]
        /// attribute and the values are not bits: 10 | 11 gives 11, which is
        /// DISPID_AnswerSetFrequencyGroup, not a pair of members.
        /// </summary>
        DISPID_AnswerSetResults = 10,
        DISPID_AnswerSetFrequencyGroup = 11,
        DISPID_AnswerSetStructuralResults = 12,
        DISPID_AnswerSetThermalResults = 13,
        DISPID_AnswerSetShapeResults = 14,
        DISPID_AnswerSetStressSafetyTools = 15,
        DISPID_AnswerSetMaxRefinementLoops = 16,
        DISPID_AnswerSetSaveMelmedexDB = 17,
        DISPID_AnswerSetBranch = 18,
        DISPID_AnswerSetComments = 19,
        DISPID_AnswerSetFigures = 20,
        DISPID_AnswerSetFatigueTools = 21,
        /// <summary>
        /// Numbering skips from 21 to 24, so 22 and 23 have no name here. (kDispId_AnswerSet)22
        /// still compiles and runs, Enum.IsDefined reports false for it, and its ToString returns
        /// "22".
        /// </summary>
        DISPID_AnswerSetAddFatigueTool = 24,
        DISPID_AnswerSetAddResult = 25,
        DISPID_AnswerSetAddFrequencyGroup = 26,
        DISPID_AnswerSetAddParameterSet = 27,
        DISPID_AnswerSetAddComment = 28,
        DISPID_AnswerSetAddFigure = 29,
        /// <summary>
        /// Value 30 is skipped between AddFigure at 29 and this member at 31.
        /// </summary>
        DISPID_AnswerSetAddStressSafetyTool = 31,
        DISPID_AnswerSetFindAnswers = 32,
        /// <summary>
        /// This name lacks the AnswerSet part its neighbours carry, so a lookup by name, such as
        /// Enum.Parse, must use it exactly as written to get 33.
        /// </summary>
        DISPID_UserAborted = 33,
        /// <summary>
        /// Values 34 and 35 have no name.
        /// </summary>
        DISPID_AnswerSetSaveMelmedexDBFileName = 36,
        DISPID_AnswerSetSolverType = 37,
        DISPID_AnswerSetWriteInputFile = 38,
        /// <summary>
        /// After 38 the numbering jumps to 100, leaving 39 through 99 without a name in this enum.
        /// A loop over Enum.GetValues yields only the named numbers, so it never visits that range.
        /// </summary>
        DISPID_AnswerSetSolveBranch = 100,
        DISPID_AnswerSetUseLargeDeformation = 102,
        DISPID_AnswerSetAddBucklingGroup = 103,
        DISPID_AnswerSetBucklingGroup = 104,
        DISPID_AnswerSetAddHarmonicTool = 105,
        DISPID_AnswerSetHarmonicTools = 106,
        DISPID_AnswerSetAnalysisType = 107,
        /// <summary>
        /// Value 108 has no name; it falls between AnalysisType at 107 and this member at 109.
        /// </summary>
        DISPID_AnswerSetNonLinear = 109,
        DISPID_AnswerSetSolutionSummary = 110,
        DISPID_AnswerSetUseWeakSprings = 111,
        /// <summary>
        /// Values 112 to 115 have no name, and neither do 101 and 122 nearby.
        /// </summary>
        DISPID_AnswerSetWorkingDir = 116,
        DISPID_AnswerSetSolverMessages = 117,
        DISPID_AnswerSetDisplaySolverMessages = 118,
        /// <summary>
        /// SolveBranch, SolveBranch2 and SolveBranch3 are separate members with the values 100, 119
        /// and 166. The digit in a name is not its offset from the first.
        /// </summary>
        DISPID_AnswerSetSolveBranch2 = 119,
        DISPID_AnswerSetLoadRemoteResults = 120,
        DISPID_AnswerSetRemoteJobDescriptor = 121,
        DISPID_AnswerSetAddContactTool = 123,
        DISPID_AnswerSetAddSolutionInfoTool = 124,
        DISPID_AnswerSetSolutionInfoTools = 125,
        DISPID_AnswerSetContactTools = 126,
        DISPID_AnswerSetCopyProcessSettingsFrom = 127,
        DISPID_AnswerSetSolveProcessSite = 128,
        DISPID_AnswerSetPassLicenseToQueue = 129,
        DISPID_AnswerSetLicenseToUse = 130,
        DISPID_AnswerSetCEMachineName = 131,
        DISPID_AnswerSetCEQueueName = 132,
        DISPID_AnswerSetGetResultsAutomatically = 133,
        DISPID_AnswerSetLSFQueueName = 134,
        DISPID_AnswerSetUNIXMachineName = 135,
        DISPID_AnswerSetUNIXLoginName = 136,
        DISPID_AnswerSetUNIXLoginPassword = 137,
        DISPID_AnswerSetUNIXSolveCommand = 138,
        DISPID_AnswerSetUNIXWorkingDirectory = 139,
        DISPID_AnswerSetUseAutoTimeStepping = 140,
        DISPID_AnswerSetInitialSteps = 141,
        DISPID_AnswerSetMaximumSteps = 142,
        DISPID_AnswerSetMinimumSteps = 143,
        DISPID_AnswerSetNumberOfSteps = 144,
        DISPID_AnswerSetCopyProcessSettingsTo = 145,
        DISPID_AnswerSetAddCommandEditor = 146,
        DISPID_AnswerSetLSFQueueNameIndex = 147,
        DISPID_AnswerSetCEQueueNameIndex = 148,
        DISPID_AnswerSetAddBeamTool = 149,
        DISPID_AnswerSetBeamTools = 150,
        DISPID_AnswerSetReturnIncompleteSolution = 151,
        DISPID_AnswerSetCommandEditors = 152,
        DISPID_AnswerSetStopRemoteSolution = 153,
        DISPID_AnswerSetRefinementDepth = 154,
        DISPID_AnswerSetAddResultTable = 155,
        DISPID_AnswerSetResultTables = 156,
        DISPID_AnswerSetInquireRemoteSolution = 157,
        DISPID_AnswerSetSolveInductance = 158,
        DISPID_AnswerSetAddProbeTool = 159,
        DISPID_AnswerSetProbeTools = 160,
        DISPID_AnswerSetNumberOfProcessesToUse = 161,
        DISPID_AnswerSetCalculateStress = 162,
        DISPID_AnswerSetCalculateStrain = 163,
        DISPID_AnswerSetCalculateContact = 164,
        DISPID_AnswerSetCalculateError = 165,
        DISPID_AnswerSetSolveBranch3 = 166,
        DISPID_AnswerSetNumSequenceEntries = 167,
        DISPID_AnswerSetSequenceAutoTimeStepping = 168,
        DISPID_AnswerSetSequenceInitialSteps = 169,
        DISPID_AnswerSetSequenceMinimumSteps = 170,
        DISPID_AnswerSetSequenceMaximumSteps = 171,
        DISPID_AnswerSetSequenceNumberOfSteps = 172,
        DISPID_AnswerSetTimeType = 173,
        /// <summary>
        /// Every value appears only once, so Enum.GetName(typeof(kDispId_AnswerSet), 174) returns
        /// this one name. If two members shared a number, which of the two names came back would
        /// not be specified.
        /// </summary>
        DISPID_AnswerSetSolverMessage = 174,
        DISPID_AnswerSetSolvingState = 175,
        DISPID_AnswerSetUseWeakSpringsStiffness = 176,
        DISPID_AnswerSetUseWeakSpringsFactor = 177,
        DISPID_AnswerSetUseWeakSpringsValue = 178,
        DISPID_AnswerSetTransientEndTime = 179,
        DISPID_AnswerSetNonLinearFormulation = 180,
        DISPID_AnswerSetReformulationTolerance = 181,
        DISPID_AnswerSetTimeStepDefineby = 182,
        DISPID_AnswerSetInitialTimeStep = 183,
        DISPID_AnswerSetMinimumTimeStep = 184,
        DISPID_AnswerSetMaximumTimeStep = 185,
        DISPID_AnswerSetTimeStep = 186,
        DISPID_AnswerSetThermalResultFileLocation = 187,
        DISPID_AnswerSetNumSolvedTimePoints = 188,
        DISPID_AnswerSetSolvedTimePoint = 189,
        DISPID_AnswerSetResetDefaults = 190,
        DISPID_AnswerSetSaveXML = 191,
        DISPID_AnswerSetLoadXML = 192,
        /// <summary>
        /// Value 193 is skipped between LoadXML at 192 and this member at 194.
        /// </summary>
        DISPID_AnswerSetNumResultTimePoints = 194,
        DISPID_AnswerSetResultTimePoint = 195,
        DISPID_AnswerSetCalculateThermalFlux = 196,
        DISPID_AnswerSetUseMemorySettings = 197,
        DISPID_AnswerSetUseMemorySettingsManualWSValue = 198,
        DISPID_AnswerSetUseMemorySettingsManualDBValue = 199,
        DISPID_AnswerSetJobAssignment = 200,
        DISPID_AnswerSetThermalResultFileNameControl = 201,
        DISPID_AnswerSetCalculateResults = 202,
        DISPID_AnswerSetWillSolve = 203,
        DISPID_AnswerSetWillPost = 204,
        /// <summary>
        /// Value 205 has no name; the members just before and after this point are 204 and 206.
        /// </summary>
        DISPID_AnswerSetHasDependentSolves = 206,
        DISPID_AnswerSetSolutionState = 207,
        DISPID_AnswerSetFindAnswersType = 208,
        DISPID_AnswerSetDistributedSolve = 209,
        DISPID_AnswerSetImages = 210,
        DISPID_AnswerSetAddImage = 211,
        DISPID_AnswerSetAddResultChart = 212,
        DISPID_AnswerSetRefinementType = 213,
        DISPID_AnswerSetRefinementEnergyBased = 214,
        DISPID_AnswerSetRefinementErrorBased = 215,
        DISPID_AnswerSetAddResultProbe = 216,
        DISPID_AnswerSetSolverFeedbackCode = 217,
        DISPID_AnswerSetMultipleChildrenAdded = 218,
        DISPID_AnswerSetUpdatePostResults = 219,
        DISPID_AnswerSetSyncResultFilePrefix = 220,
        DISPID_AnswerSetAddCustomResult = 221,
        DISPID_AnswerSetReadResultFile = 222,
        DISPID_AnswerSetDoesResultFileExist = 223,
        DISPID_AnswerSetAddPreDefinedCustomResult = 224,
        DISPID_AnswerSetAdaptiveMesh = 225,
        DISPID_AnswerSetResetSolution = 226,
        DISPID_AnswerSetClearSolution = 227,
        DISPID_AnswerSetResetResults = 228,
        DISPID_AnswerSetClearResults = 229,
        DISPID_AnswerSetUpdateSolution = 230,
        DISPID_AnswerSetUpdateResults = 231,
        /// <summary>
        /// Enum.Parse returns 232 only when given this spelling exactly.
        /// </summary>
        DISPID_AnswerSetBrachHideFlag = 232,
        DISPID_AnswerSetLockForShareLicense = 233,
        DISPID_AnswerSetUnLockForShareLicense = 234,
        DISPID_AnswerSetIsConvergencePresent = 235,
        DISPID_AnswerSetAsyncJobInSynchronousMode = 236,
        DISPID_AnswerSetShouldExportResults = 237,
        DISPID_AnswerSetExportResults = 238,
        /// <summary>
        /// Enum.Parse with this name returns 239. A name spelled like the neighbouring members,
        /// with AnswerSet, is not a member, and Parse then throws ArgumentException.
        /// </summary>
        DISPID_AnserSetClearRemoteJobInformation = 239,
        DISPID_AnswerSetSolutionOutcomeType = 240,
        DISPID_AnswerSetSolutionTimeAchieved = 241,
        DISPID_AnswerSetSetCouplingServiceConnectionInformation = 242,
        DISPID_AnswerSetInvalidateSolution = 243,
        DISPID_AnswerSetInterruptRemoteSolution = 244,
        DISPID_AnswerSetAddDAResult = 245,
        /// <summary>
        /// Values 246 to 248 have no name, so the run that stops at AddDAResult, 245, resumes here
        /// at 249.
        /// </summary>
        DISPID_AnswerSetModalResultsCase = 249,
        DISPID_AnswerSetResultsAvailability = 250,
        DISPID_AnswerSetAddFractureTool = 251,
        DISPID_AnswerSetCyclicSectorDisplayRangeSize = 252,
        DISPID_AnswerSetCyclicSectorDisplayRangeBegin = 253,
        DISPID_AnswerSetCyclicPostMethod = 254,
        DISPID_AnswerSetNotDPUpdate = 255,
        DISPID_AnswerSetJobHPCInfo = 256,
        DISPID_AnswerSetDisconnectRSMJob = 257,
        DISPID_AnswerSetCustomResults = 258,
        DISPID_AnswerSetResultProbe = 259,
        DISPID_AnswerSetJobProgressMap = 260,
        DISPID_AnswerSetWS_SS_CM = 261,
        DISPID_AnswerSetAddCustomResultForACT = 262,
        DISPID_AnswerSetAddBoltTool = 263,
        DISPID_AnswerSetBoltTools = 264,
        /// <summary>
        /// The members are listed in value order, which is also the order Enum.GetValues returns,
        /// because that method sorts by value. Moving a line therefore would not change the
        /// enumeration order.
        /// </summary>
        DISPID_AnswerSetPostProcessingMeshSource = 265,
        DISPID_AnswerSetPostProcessingBeamStress = 266,
        DISPID_AnswerSetGenerateCDBFilesFromResultTime = 267,
        DISPID_AnswerSetGenerateCDBFilesFromResultMode = 268,
        DISPID_AnswerSetAddGroupedScopedACPResults = 269,
        DISPID_AnswerSetRefreshCNDTrackerData = 270,
        DISPID_AnswerSetAddGroupedScopedCustomResult = 271,
        DISPID_AnswerSetCreateProbeResultsForContactRegions = 272,
        DISPID_AnswerSetRefreshSelectedCNDTrackerData = 273,
        DISPID_AnswerSetAddContactToolWithWorksheetScoping = 274,
        DISPID_AnswerSetAddCompositeFailureTool = 275,
        DISPID_AnswerSetElapsedRunTime = 276,
        DISPID_AnswerSetMemoryUsed = 277,
        DISPID_AnswerSetResultFileSize = 278,
        DISPID_AnswerSetAddExpansionSettings = 279,
        DISPID_AnswerSetDistributedPostProcessing = 280,
        DISPID_AnswerSetMeshIfNeeded = 281,
        DISPID_AnswerSetCompositeFailureTools = 282,
        DISPID_AnswerSetGetMemoryAvailable = 283,
        DISPID_AnswerSetGetNumCoresAvailable = 284,
        DISPID_AnswerSetGetNumProcRequested = 285,
        DISPID_AnswerSetGetNumGPURequested = 286,
        DISPID_AnswerSetGetSolverOSType = 287,
        DISPID_AnswerSetIsDistributedSolution = 288,
        DISPID_AnswerSetIsGPUAccelerationRequested = 289,
        DISPID_AnswerSetIsDataExtractionComplete = 290,
        DISPID_AnswerSetGetGPUType = 291,
        DISPID_AnswerSetGetMPIType = 292,
        DISPID_AnswerSetGetNumMachinesRequested = 293,
        DISPID_AnswerSetGetMainThreadCPUTime = 294,
        DISPID_AnswerSetGetAllThreadsCPUTime = 295,
        DISPID_AnswerSetAddResponsePSDTool = 296,
        DISPID_AnswerSetPostProcessingLiveStress = 297,
        DISPID_AnswerSetIsEigenSolver = 298,
        DISPID_AnswerSetGetEquationSolverType = 299,
        DISPID_AnswerSetGetEigenSolverType = 300,
        DISPID_AnswerSetIsUnsymmetricMatrixSolve = 301,
        DISPID_AnswerSetExportShapeFile = 302,
        DISPID_AnswerSetOptimizedShapeForResult = 303,
        DISPID_AnswerSetAddSolveJobinJM = 304,
        DISPID_AnswerSetRemoveSolveJobFromJM = 305,
        DISPID_AnswerSetReadElementInfoFromResultFile = 306,
        DISPID_AnswerSetEnvironmentSelectionList = 307,
        DISPID_AnswerSetFeederEnvironmentList = 308,
        DISPID_AnswerSetCustomFeedersType = 309,
        DISPID_AnswerSetReadFEAComponentInfoFromResultFile = 310,
        /// <summary>
        /// This member, 311, is separate from NumResultTimePoints at 194 and ResultTimePoint at
        /// 195. The names are alike, but each has its own number.
        /// </summary>
        DISPID_AnswerSetResultTimePoints = 311,
        DISPID_AnswerSetDoMeshRefinement = 312,
        DISPID_AnswerSetMeshRefinementType = 313,
        DISPID_AnswerSetTopoRefinementLower = 314,
        DISPID_AnswerSetTopoRefinementUpper = 315,
        DISPID_AnswerSetNodeElemDataSet = 316,
        DISPID_AnswerSetAddResultPlotsToRepository = 317,
        DISPID_AnswerSetPauseResultPlotsInRepository = 318,
        DISPID_AnswerSetGetResultFileName = 319,
        DISPID_AnswerSetSetUpReaderOptions = 320,
        DISPID_AnswerSetGetNumVirtualCoresAvailable = 321,
        DISPID_AnswerSetGetElapsedTime = 322,
        DISPID_AnswerSetGetTotalMemoryUsed = 323,
        /// <summary>
        /// Value 324 is skipped between GetTotalMemoryUsed at 323 and this member at 325.
        /// </summary>
        DISPID_AnswerSetGetElementLoadBalRatio = 325,
        DISPID_AnswerSetGetProcessorModel = 326,
        DISPID_AnswerSetGetOperatingSystem = 327,
        DISPID_AnswerSetGetSolverType = 328,
        DISPID_AnswerSetGetLicense = 329,
        DISPID_AnswerSetGetNodes = 330,
        DISPID_AnswerSetGetElements = 331,
        DISPID_AnswerSetGetGpuAcceleration = 332,
        DISPID_AnswerSetGetLicenseCoresAvailable = 333,
        DISPID_AnswerSetGetSolutionStatistics = 334,
        DISPID_AnswerSetGetSolutionUnitSystem = 335,
        DISPID_AnswerSetGetIOBound = 336,
        DISPID_AnswerSetGetIsLatticeOptimization = 337,
        DISPID_AnswerSetGetIOWrite = 338,
        DISPID_AnswerSetGetIORead = 339,
        DISPID_AnswerSetCalculateRemoteResults = 340,
        DISPID_AnswerSetEnableRemoteResults = 341,
        DISPID_AnswerSetDownloadRemotePostInformation = 342,
        DISPID_AnswerSetIsExpansionAvailable = 343,
        DISPID_AnswerSetGetIsLevelSet = 344,
        DISPID_AnswerSetTransformIfNeeded = 345,
        DISPID_AnswerSetUnitTypeByDispid = 346,
        DISPID_AnswerSetUnitStringByDispid = 347,
        DISPID_AnswerSetParamNameByDispid = 348,
        DISPID_AnswerSetResultRetrieved = 349,
        DISPID_AnswerSetGetAllowRemotePost = 350,
        DISPID_AnswerSetGenerateCDBFile = 351,
        DISPID_AnswerSetModalFrequencyDisplay = 352,
        DISPID_AnswerSetAMStepIdentifierAtLoadStep = 353,
        DISPID_AnswerSetGetMSUPHarmonicAnalysis = 354,
        DISPID_AnswerSetGetTimeToCombineDistributedFiles = 355,
        DISPID_AnswerSetAddTopoCriterion = 356,
        DISPID_AnswerSetExportProtoProperties = 357,
        DISPID_AnswerSetGetAnalysisDataSpecFile = 358,
        DISPID_AnswerSetGetHasShapeOptimization = 359,
        DISPID_AnswerSetGetIsX17TopologyOptimization = 360,
        DISPID_AnswerSetRemotePostHost = 361,
        /// <summary>
        /// Value 362 has no name.
        /// </summary>
        DISPID_AnswerSetIsDownloadingRemotePostInformation = 363,
        DISPID_AnswerSetCriterionList = 364,
        DISPID_AnswerSetDateOfRun = 365,
        DISPID_AnswerSetTimeOfRun = 366,
        DISPID_AnswerSetSolutionTrackingVector = 367,
        DISPID_AnswerSetSolutionTrackingVectorLength = 368,
        DISPID_AnswerSetSolutionTrakingDeleteRow = 369,
        DISPID_AnswerSetResultTrackingVector = 370,
        DISPID_AnswerSetResultTrackingVectorLength = 371,
        DISPID_AnswerSetExecutePostCommands = 372,
        DISPID_AnswerSetSolutionHistoryFormattedValue = 373,
        DISPID_AnswerSetBulkCreateProbeResultsForContactRegions = 374,
        DISPID_AnswerSetCreateDeformedModel = 375,
        DISPID_AnswerSetExportObj = 376,
        DISPID_AnswerSetAddExtraMesh = 377,
        DISPID_AnswerSetAddPythonCodeEventBased = 378,
        DISPID_AnswerSetResourcePredict = 379,
        DISPID_AnswerSetPopUpDCSCredentialsDlg = 380,
        DISPID_AnswerSetResultFileDirectory = 381,
        DISPID_AnswerSetResultFileName = 382,
        DISPID_AnswerSetResultFileUnitSystem = 383,
        DISPID_AnswerSetAddScriptDefinedResult = 384,
        DISPID_AnswerSetGetNumberOfDOF = 385,
        DISPID_AnswerSetGetSparseMode = 386,
        DISPID_AnswerSetResourcePredictedInSession = 387,
        DISPID_AnswerSetGetIsDensityBasedOptimization = 388,
        DISPID_AnswerSetResultFileTimestamp = 389,
        DISPID_AnswerSetRelinkResultFile = 390,
        /// <summary>
        /// Value 391 has no name; it falls between RelinkResultFile at 390 and this member at 392.
        /// </summary>
        DISPID_AnswerSetReloadResultFile = 392,
        DISPID_AnswerSetIsResultFileSameAsLoaded = 393,
        DISPID_AnswerSetIsResultFileChanged = 394,
        /// <summary>
        /// Members 395 to 397 write Answerset with a lower-case s. Enum.Parse matches case exactly
        /// by default, so the AnswerSet casing fails unless the ignoreCase overload is called with
        /// true, and with it both spellings give the same value.
        /// </summary>
        DISPID_AnswersetCheckDCSJobStatus = 395,
        DISPID_AnswersetIsRSMJobSubmitted = 396,
        DISPID_AnswersetIsRemoteFilesDownloading = 397,
        /// <summary>
        /// This is the highest value, 398. A member appended after this line without an explicit
        /// value would get 399, one more than the member before it. An explicit number below 399
        /// could match an existing member, and then ToString may return either name.
        /// </summary>
        DISPID_AnswerSetDCSPendingSubmissions = 398
    }
}
