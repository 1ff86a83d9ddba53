/*
 * Declares one enum whose members each bind an analysis-settings entry name to a fixed integer.
 * Every member sets its value explicitly, so the integers, not the order of the lines, carry the
 * meaning, and the listing can wander out of numeric order without changing any value. The values
 * fall in loose numeric bands, such as 20–77, 114–117, 200–291, 300–522, 1000–1205, 1500–1502 and
 * 2000–3549. No two members share a value. Related entries are often, but not always, spaced by a
 * fixed offset, so each value has to be read from its own line.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The underlying type is int because none is given. default(kDispId_AnalysisSettings) and a
	/// zero-filled field are therefore 0, which no member here names, since the lowest value is 20.
	/// Casting any int compiles, even one no member names, so validate incoming numbers with
	/// Enum.IsDefined. Enum.GetValues returns members sorted by value rather than in the order they
	/// are listed, and ToString on an unnamed value yields its digits.
	/// </summary>
	public enum kDispId_AnalysisSettings
	{
		/// <summary>
		/// The enum starts at 20, and no member takes 0 to 19. Renumbering any member changes what
		/// an integer already stored or passed around refers to, so new members need fresh values.
		/// </summary>
		DISPID_AnalysisSettingsSolutionSettings = 20,
		/// <summary>
		/// Members 21 to 26 come in pairs where the Add entry is its collection entry plus one:
		/// Comments 21 and AddComment 22, Figures 23 and AddFigure 24, Images 25 and AddImage 26.
		/// </summary>
		DISPID_AnalysisSettingsComments = 21,
		DISPID_AnalysisSettingsAddComment = 22,
		DISPID_AnalysisSettingsFigures = 23,
		DISPID_AnalysisSettingsAddFigure = 24,
		DISPID_AnalysisSettingsImages = 25,
		/// <summary>
		/// AddImage 26 ends the paired run, and SetAffectedSteps takes 27. No member takes 28 or
		/// 29, so the damping run starts cleanly at 30.
		/// </summary>
		DISPID_AnalysisSettingsAddImage = 26,
		//
		// Summary:
		//     Method
		//
		DISPID_AnalysisSettingsSetAffectedSteps = 27,
		//
		// Summary:
		//     Constant damping by value parameter
		//
		DISPID_AnalysisSettingsConstantDampingRatio = 30,
		//
		// Summary:
		//     Beta damping type (by damping ratio or value of beta)
		//
		DISPID_AnalysisSettingsBetaDampingDefineBy = 31,
		//
		// Summary:
		//     Beta damping by frequency
		//
		DISPID_AnalysisSettingsBetaDampingFrequency = 32,
		//
		// Summary:
		//     Beta damping by damping ratio
		//
		DISPID_AnalysisSettingsBetaDampingConstantDampingRatio = 33,
		//
		// Summary:
		//     Beta damping by value parameter
		//
		DISPID_AnalysisSettingsBetaDampingBeta = 34,
		//
		// Summary:
		//     Numerical damping value
		//
		DISPID_AnalysisSettingsNumericalDampingValue = 35,
		/// <summary>
		/// AlphaDampingAlpha 36 sits inside the contiguous damping run from 30 to 39, between the
		/// numerical damping value at 35 and its type at 37.
		/// </summary>
		DISPID_AnalysisSettingsAlphaDampingAlpha = 36,
		//
		// Summary:
		//     Type of numerical damping (manual or automatic)
		//
		DISPID_AnalysisSettingsNumericalDampingType = 37,
		//
		// Summary:
		//     Routine to set default damping value (constant, numerical, alpha, beta by value)
		//
		DISPID_AnalysisSettingssetDefaultDampingValue = 38,
		/// <summary>
		/// ConstantDampingType 39 closes the 30–39 damping run. Other damping entries live far
		/// away: EqvDampingFromModal is 56, ConstantStructuralDampingCoefficient is 3405 and
		/// DampingDefineBy is 3533. A range test of 30..39 would therefore miss them.
		/// </summary>
		DISPID_AnalysisSettingsConstantDampingType = 39,
		//
		// Summary:
		//     Method
		//
		DISPID_AnalysisSettingsInitializeObjectForTypes = 40,
		/// <summary>
		/// Values 41 to 43 run on from 40, but 44 is skipped here and the next member listed takes
		/// 45. The value 44 is assigned further down to NumberOfSteps.
		/// </summary>
		DISPID_AnalysisSettingsNumberOfModesToExtract = 41,
		DISPID_AnalysisSettingsGetAnalysisSettingsAddIn = 42,
		DISPID_AnalysisSettingsSetEnvironmentId = 43,
		//
		// Summary:
		//     RefreshSelectedSolverUnits (routine)
		//
		DISPID_AnalysisSettingsRefreshSelectedSolverUnits = 45,
		//
		// Summary:
		//     Solver Target Name
		//
		DISPID_AnalysisSettingsSolverTargetName = 46,
		/// <summary>
		/// The restart-file entries are not contiguous. They take 47, 48 and 49, then 55, 58 and
		/// 59. The values in between belong to the modal members at 50 to 54 and to
		/// EqvDampingFromModal at 56, and no member takes 57.
		/// </summary>
		DISPID_AnalysisSettingsHasValidRestartFiles = 47,
		DISPID_AnalysisSettingsReadRestartFiles = 48,
		DISPID_AnalysisSettingsGetNumberOfRestartDataPoints = 49,
		/// <summary>
		/// GetRestartDataPointsInfoByIndex is 55 even though it is listed right after 49, so its
		/// neighbours by value are SaveFilesForPSD 54 and EqvDampingFromModal 56.
		/// </summary>
		DISPID_AnalysisSettingsGetRestartDataPointsInfoByIndex = 55,
		DISPID_AnalysisSettingsRestartItemSelection = 58,
		DISPID_AnalysisSettingsRestartRetainFiles = 59,
		/// <summary>
		/// NumberOfSteps is listed after RestartRetainFiles 59 but carries 44. Enum.GetValues
		/// therefore yields it between SetEnvironmentId 43 and RefreshSelectedSolverUnits 45, not
		/// in the position it is listed.
		/// </summary>
		DISPID_AnalysisSettingsNumberOfSteps = 44,
		/// <summary>
		/// NumModesToFind 50 opens the run 50 to 54, which RangeSearch, MinFrequency, MaxFrequency
		/// and SaveFilesForPSD complete.
		/// </summary>
		DISPID_AnalysisSettingsNumModesToFind = 50,
		//
		// Summary:
		//     Range of Search used for modal analysis
		//
		DISPID_AnalysisSettingsRangeSearch = 51,
		//
		// Summary:
		//     Min Frequency used for modal analysis
		//
		DISPID_AnalysisSettingsMinFrequency = 52,
		//
		// Summary:
		//     Max Frequency used for modal analysis
		//
		DISPID_AnalysisSettingsMaxFrequency = 53,
		//
		// Summary:
		//     Save Files for PSD (used for Dynamic Analysis)
		//
		DISPID_AnalysisSettingsSaveFilesForPSD = 54,
		//
		// Summary:
		//     Damped solve (for frequency response analyses)
		//
		DISPID_AnalysisSettingsDampedSolve = 60,
		//
		// Summary:
		//     Store Complex Solution (for frequency response analyses)
		//
		DISPID_AnalysisSettingsStoreComplexSolution = 61,
		//
		// Summary:
		//     Buckling Load Pattern (for buckling analyses)
		//
		DISPID_AnalysisSettingsBucklingLoadPattern = 62,
		/// <summary>
		/// After BucklingLoadPattern 62 the values jump to 70. No member takes 63 to 69, and 72 and
		/// 73 are skipped after ReformulationTolerance 71.
		/// </summary>
		DISPID_AnalysisSettingsNonLinearFormulation = 70,
		DISPID_AnalysisSettingsReformulationTolerance = 71,
		//
		// Summary:
		//     number of requested (distributed) result sets
		//
		DISPID_AnalysisSettingsNumResultSets = 74,
		/// <summary>
		/// The result-set entries split into two runs. NumResultSets, ResultSet, ResultSets and
		/// ResultSetsCriteria take 74 to 77, and the delete and add entries take 114 to 117. No
		/// member takes 78 to 113.
		/// </summary>
		DISPID_AnalysisSettingsResultSet = 75,
		DISPID_AnalysisSettingsResultSets = 76,
		DISPID_AnalysisSettingsResultSetsCriteria = 77,
		//
		// Summary:
		//     delete all result sets
		//
		DISPID_AnalysisSettingsDeleteAllResultSets = 114,
		//
		// Summary:
		//     delete specific result set
		//
		DISPID_AnalysisSettingsDeleteResultSet = 115,
		//
		// Summary:
		//     add new result set
		//
		DISPID_AnalysisSettingsAddResultSet = 116,
		//
		// Summary:
		//     Delete result sets in [lowertime, uppertime] time range.
		//
		DISPID_AnalysisSettingsDeleteResultSetsInRange = 117,
		/// <summary>
		/// The harmonic forcing-frequency and solution entries fill 200 to 214 with no gaps, in the
		/// order they are listed.
		/// </summary>
		DISPID_AnalysisSettingsHarmonicForcingFrequencyMin = 200,
		DISPID_AnalysisSettingsHarmonicForcingFrequencyMax = 201,
		DISPID_AnalysisSettingsHarmonicForcingFrequencyIntervals = 202,
		DISPID_AnalysisSettingsHarmonicForcingFrequencyClusterDensity = 203,
		DISPID_AnalysisSettingsHarmonicSolutionMethod = 204,
		DISPID_AnalysisSettingsHarmonicForcingFrequencyClustering = 205,
		DISPID_AnalysisSettingsHarmonicConstantDampingRatio = 206,
		DISPID_AnalysisSettingsHarmonicMSUPModalRangeType = 207,
		DISPID_AnalysisSettingsHarmonicMSUPModalFrequencyMin = 208,
		DISPID_AnalysisSettingsHarmonicMSUPModalFrequencyMax = 209,
		DISPID_AnalysisSettingsHarmonicMSUPStorage = 210,
		DISPID_AnalysisSettingsFrequencySpacingType = 211,
		DISPID_AnalysisSettingsCentralFrequency = 212,
		DISPID_AnalysisSettingsHarmonicIncludeUserForcingFrequencySteps = 213,
		DISPID_AnalysisSettingsHarmonicUserForcingFrequencySteps = 214,
		//
		// Summary:
		//     Has Multiple Rpms
		//
		DISPID_AnalysisSettingsHasMultipleRpms = 215,
		//
		// Summary:
		//     Number of Rpms
		//
		DISPID_AnalysisSettingsNumberOfRpms = 216,
		//
		// Summary:
		//     Current RPM number
		//
		DISPID_AnalysisSettingsCurrentRpmNumber = 217,
		//
		// Summary:
		//     RPM
		//
		DISPID_AnalysisSettingsRpm = 218,
		/// <summary>
		/// Each ByRpm member below is its plain counterpart plus 6. For example, Rpm 218 pairs with
		/// RpmByRpm 224, RpmFrequencySpacingType 219 with 225, and RpmFrequencyClusterDensity 223
		/// with 229.
		/// </summary>
		DISPID_AnalysisSettingsRpmFrequencySpacingType = 219,
		DISPID_AnalysisSettingsRpmFrequencyMin = 220,
		DISPID_AnalysisSettingsRpmFrequencyMax = 221,
		DISPID_AnalysisSettingsRpmFrequencyIntervals = 222,
		DISPID_AnalysisSettingsRpmFrequencyClusterDensity = 223,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmByRpm = 224,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmFrequencySpacingTypeByRpm = 225,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmFrequencyMinByRpm = 226,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmFrequencyMaxByRpm = 227,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmFrequencyIntervalsByRpm = 228,
		//
		// Summary:
		//     RPM frequency controls
		//
		DISPID_AnalysisSettingsRpmFrequencyClusterDensityByRpm = 229,
		/// <summary>
		/// These three take 1500 to 1502 although they are listed inside the 2xx run. Sorted by
		/// value, they land after MeshRestartRetainFiles 1205 and before GUISolverFilesDirectory
		/// 2000.
		/// </summary>
		DISPID_AnalysisSettingsRpmMinimumFrequencyMin = 1500,
		DISPID_AnalysisSettingsRpmMaximumFrequencyMax = 1501,
		DISPID_AnalysisSettingsRpmTotalFrequencyIntervals = 1502,
		/// <summary>
		/// The 2xx run resumes at 230 and continues without gaps up to
		/// IncludeNegativeLoadMultiplier 243. No member takes 244 to 249.
		/// </summary>
		DISPID_AnalysisSettingsSolverType = 230,
		DISPID_AnalysisSettingsUseWeakSprings = 231,
		DISPID_AnalysisSettingsUseWeakSpringsStiffness = 232,
		DISPID_AnalysisSettingsUseWeakSpringsFactor = 233,
		DISPID_AnalysisSettingsUseWeakSpringsValue = 234,
		DISPID_AnalysisSettingsUseLargeDeformation = 235,
		DISPID_AnalysisSettingsUseInertialRelief = 236,
		/// <summary>
		/// The five MBD entries take the consecutive values 237 to 241.
		/// </summary>
		DISPID_AnalysisSettingsMBDTimeIntegrationType = 237,
		DISPID_AnalysisSettingsMBDUseStabilization = 238,
		DISPID_AnalysisSettingsMBDDefineAlphaBeta = 239,
		DISPID_AnalysisSettingsMBDStabilAlpha = 240,
		DISPID_AnalysisSettingsMBDStabilBeta = 241,
		DISPID_AnalysisSettingsIncludeResidualVector = 242,
		DISPID_AnalysisSettingsIncludeNegativeLoadMultiplier = 243,
		/// <summary>
		/// CurrentStepNumber 250 opens the per-step run from 250 to 264. No member takes 265 to
		/// 279, and the step add, remove and end-time entries resume at 280.
		/// </summary>
		DISPID_AnalysisSettingsCurrentStepNumber = 250,
		//
		// Summary:
		//     Termination time of the current step
		//
		DISPID_AnalysisSettingsEndTime = 251,
		//
		// Summary:
		//     Automatic time stepping on/off
		//
		DISPID_AnalysisSettingsUseAutoTimeStepping = 252,
		/// <summary>
		/// TimeStepDefineby 253 and InitialSteps 254 sit between UseAutoTimeStepping 252 and
		/// MinimumSteps 255. Their ByStep forms, 1001 and 1003, are not a fixed offset from them.
		/// </summary>
		DISPID_AnalysisSettingsTimeStepDefineby = 253,
		DISPID_AnalysisSettingsInitialSteps = 254,
		//
		// Summary:
		//     Minimum number of substeps
		//
		DISPID_AnalysisSettingsMinimumSteps = 255,
		DISPID_AnalysisSettingsMaximumSteps = 256,
		//
		// Summary:
		//     Specific number of time steps (i.e. substeps per run)
		//
		DISPID_AnalysisSettingsNumberOfSubSteps = 257,
		//
		// Summary:
		//     how big should the first substep be?
		//
		DISPID_AnalysisSettingsInitialTimeStep = 258,
		/// <summary>
		/// MinimumTimeStep 259 and MaximumTimeStep 260 follow InitialTimeStep 258.
		/// CarryOverTimeStep takes 261.
		/// </summary>
		DISPID_AnalysisSettingsMinimumTimeStep = 259,
		DISPID_AnalysisSettingsMaximumTimeStep = 260,
		//
		// Summary:
		//     Let the last time step be carried over to the next load step
		//
		DISPID_AnalysisSettingsCarryOverTimeStep = 261,
		/// <summary>
		/// TimeStep 262, UseTimeIntegration 263 and LoadCaseIdentifier 264 end the contiguous
		/// 250–264 run.
		/// </summary>
		DISPID_AnalysisSettingsTimeStep = 262,
		DISPID_AnalysisSettingsUseTimeIntegration = 263,
		DISPID_AnalysisSettingsLoadCaseIdentifier = 264,
		/// <summary>
		/// AddStep, RemoveStep and the get and set step end-time entries take 280 to 283.
		/// AnalysisEndTime follows at 284 and SetStepControlPointer at 285.
		/// </summary>
		DISPID_AnalysisSettingsAddStep = 280,
		DISPID_AnalysisSettingsRemoveStep = 281,
		DISPID_AnalysisSettingsGetStepEndTime = 282,
		DISPID_AnalysisSettingsSetStepEndTime = 283,
		//
		// Summary:
		//     End time of the analysis
		//
		DISPID_AnalysisSettingsAnalysisEndTime = 284,
		DISPID_AnalysisSettingsSetStepControlPointer = 285,
		//
		// Summary:
		//     StepNumberForTime
		//
		DISPID_AnalysisSettingsStepNumberForTime = 286,
		/// <summary>
		/// The two check entries take 287 and 288. No member takes 289, so the load-case identifier
		/// get and set entries take 290 and 291.
		/// </summary>
		DISPID_AnalysisSettingsCheckInitialTimeStep = 287,
		DISPID_AnalysisSettingsCheckInitialSubStep = 288,
		/// <summary>
		/// The get and set entries for the load-case identifier at a step are adjacent, at 290 and
		/// 291.
		/// </summary>
		DISPID_AnalysisSettingsGetLoadCaseIdentifierAtStep = 290,
		DISPID_AnalysisSettingsSetLoadCaseIdentifierAtStep = 291,
		/// <summary>
		/// From 300 to 327, each quantity takes four consecutive values in the order Tolerance,
		/// Value, NormType, MinRef. The base is 300 plus 4 times its position: Force 300, Moment
		/// 304, Displacement 308, Rotation 312, Heat 316, Temperature 320 and EmagCSG 324.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceForceTolerance = 300,
		DISPID_AnalysisSettingsConvergenceForceToleranceValue = 301,
		DISPID_AnalysisSettingsConvergenceForceToleranceNormType = 302,
		DISPID_AnalysisSettingsConvergenceForceToleranceMinRef = 303,
		/// <summary>
		/// Moment tolerance follows the same four-value pattern at base 304, so its NormType is 306
		/// and its MinRef is 307.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceMomentTolerance = 304,
		DISPID_AnalysisSettingsConvergenceMomentToleranceValue = 305,
		DISPID_AnalysisSettingsConvergenceMomentToleranceNormType = 306,
		DISPID_AnalysisSettingsConvergenceMomentToleranceMinRef = 307,
		DISPID_AnalysisSettingsConvergenceDisplacementTolerance = 308,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceValue = 309,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceNormType = 310,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceMinRef = 311,
		DISPID_AnalysisSettingsConvergenceRotationTolerance = 312,
		DISPID_AnalysisSettingsConvergenceRotationToleranceValue = 313,
		DISPID_AnalysisSettingsConvergenceRotationToleranceNormType = 314,
		DISPID_AnalysisSettingsConvergenceRotationToleranceMinRef = 315,
		/// <summary>
		/// Heat is the fifth quantity, so its base is 300 plus 4 times 4, which is 316. Its
		/// NormType is 318.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceHeatTolerance = 316,
		DISPID_AnalysisSettingsConvergenceHeatToleranceValue = 317,
		DISPID_AnalysisSettingsConvergenceHeatToleranceNormType = 318,
		DISPID_AnalysisSettingsConvergenceHeatToleranceMinRef = 319,
		DISPID_AnalysisSettingsConvergenceTemperatureTolerance = 320,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValue = 321,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceNormType = 322,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceMinRef = 323,
		DISPID_AnalysisSettingsConvergenceEmagCSGTolerance = 324,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceValue = 325,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceNormType = 326,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceMinRef = 327,
		/// <summary>
		/// The EmagAMPS group after this one does not keep the four-value order. Its MinRef is 330
		/// and its NormType is 331, so computing its NormType as base plus 2 would give the MinRef
		/// value.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceEmagAMPSTolerance = 328,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceValue = 329,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceMinRef = 330,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceNormType = 331,
		/// <summary>
		/// LineSearch 332 follows the EmagAMPS group, and the assembly and energy tolerance members
		/// take 333 to 336.
		/// </summary>
		DISPID_AnalysisSettingsLineSearch = 332,
		//
		// Summary:
		//     Assembly Covergence Tolerance
		//
		DISPID_AnalysisSettingsRelativeAssemblyTolerance = 333,
		//
		// Summary:
		//     Assembly Convergence Tolerance Value
		//
		DISPID_AnalysisSettingsRelativeAssemblyToleranceValue = 334,
		//
		// Summary:
		//     Balanced Energy Convergence Tolerance
		//
		DISPID_AnalysisSettingsEnergyAccuracyTolerance = 335,
		//
		// Summary:
		//     Balanced Energy Convergence Tolerance Value
		//
		DISPID_AnalysisSettingsEnergyAccuracyToleranceValue = 336,
		/// <summary>
		/// The Value2 members take 337 to 344 in the same quantity order as the groups above,
		/// Force, Moment, Displacement, Rotation, Heat, Temperature, EmagCSG and EmagAMPS. For
		/// example, Heat is the fifth, so its Value2 is 337 plus 4, which is 341.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceForceToleranceValue2 = 337,
		DISPID_AnalysisSettingsConvergenceMomentToleranceValue2 = 338,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceValue2 = 339,
		DISPID_AnalysisSettingsConvergenceRotationToleranceValue2 = 340,
		DISPID_AnalysisSettingsConvergenceHeatToleranceValue2 = 341,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValue2 = 342,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceValue2 = 343,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceValue2 = 344,
		/// <summary>
		/// The temperature value-option entry takes 345. Its ByStep form is 3534, far from the
		/// other ByStep convergence members.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValueOption = 345,
		//
		// Summary:
		//     Stress results on or off?
		//
		DISPID_AnalysisSettingsCalculateStress = 350,
		//
		// Summary:
		//     Strain on or off?
		//
		DISPID_AnalysisSettingsCalculateStrain = 351,
		//
		// Summary:
		//     Contact stuff on or off? (stick/slide)
		//
		DISPID_AnalysisSettingsCalculateContact = 352,
		/// <summary>
		/// CalculateThermalFlux is 354, and no member takes 353 between the contact entry at 352
		/// and this one.
		/// </summary>
		DISPID_AnalysisSettingsCalculateThermalFlux = 354,
		//
		// Summary:
		//     Specify whether the user would like magnetic flux result.
		//
		DISPID_AnalysisSettingsCalculateMagneticFlux = 355,
		//
		// Summary:
		//     CalculateResultsAtTimePoints
		//
		DISPID_AnalysisSettingsCalculateResultsAtTimePoints = 356,
		//
		// Summary:
		//     NumberOfEqaullySpacedResults
		//
		DISPID_AnalysisSettingsNumberOfEqaullySpacedResults = 357,
		/// <summary>
		/// CacheResultsInMemory through CalculateVelocityAndAcceleration fill 358 to 369 with no
		/// gaps.
		/// </summary>
		DISPID_AnalysisSettingsCacheResultsInMemory = 358,
		DISPID_AnalysisSettingsCalculateContactByStep = 359,
		DISPID_AnalysisSettingsStoreModalResult = 360,
		DISPID_AnalysisSettingsExpandResultFrom = 361,
		DISPID_AnalysisSettingsCalculateReactions = 362,
		DISPID_AnalysisSettingsProgContrExpdResSubtype = 363,
		DISPID_AnalysisSettingscompProgContrExpandResultSubtype = 364,
		DISPID_AnalysisSettingsMaxNumberOfResultSets = 365,
		DISPID_AnalysisSettingsNodalForces = 366,
		DISPID_AnalysisSettingsGeneralMisc = 367,
		DISPID_AnalysisSettingsCalculateParticipationFactorResult = 368,
		DISPID_AnalysisSettingsCalculateVelocityAndAcceleration = 369,
		/// <summary>
		/// These three take 455 to 457 although they are listed among the 3xx values. Sorted by
		/// value, they come right after NumChartComponentsForId 454 and before MigratePre11Steps
		/// 460.
		/// </summary>
		DISPID_AnalysisSettingsGeneralMiscOption = 455,
		DISPID_AnalysisSettingsExportLayerEndTemperature = 456,
		DISPID_AnalysisSettingsExportRecoaterInterference = 457,
		/// <summary>
		/// In the creep run each ByStep member is its plain form plus one. CreepActivation 370
		/// pairs with 371, and CreepLimitRatio 372 pairs with 373.
		/// </summary>
		DISPID_AnalysisSettingsCreepActivation = 370,
		DISPID_AnalysisSettingsCreepActivationByStep = 371,
		DISPID_AnalysisSettingsCreepLimitRatio = 372,
		DISPID_AnalysisSettingsCreepLimitRatioByStep = 373,
		/// <summary>
		/// The stabilization members take 380 to 385. Each ByStep counterpart is exactly 690
		/// higher, so 380 pairs with 1070 and StabilizationForceLimit 385 pairs with 1075.
		/// </summary>
		DISPID_AnalysisSettingsStabilization = 380,
		DISPID_AnalysisSettingsStabilizationMethod = 381,
		DISPID_AnalysisSettingsStabilizationEnergyDissipationRatio = 382,
		DISPID_AnalysisSettingsStabilizationDampingFactor = 383,
		DISPID_AnalysisSettingsStabilizationFirstSubstepOption = 384,
		//
		// Summary:
		//     stabilization damping force limit
		//
		DISPID_AnalysisSettingsStabilizationForceLimit = 385,
		/// <summary>
		/// The solver-file and solver-unit entries take 400 to 405. No member takes 406 to 409, and
		/// the script location and timestamp entries take 410 to 413.
		/// </summary>
		DISPID_AnalysisSettingsSolverFilesDirectory = 400,
		DISPID_AnalysisSettingsFutureIntent = 401,
		DISPID_AnalysisSettingsSaveANSYSDB = 402,
		DISPID_AnalysisSettingsCleanupOptionalMELMEDEXFiles = 403,
		DISPID_AnalysisSettingsSolverUnitsControl = 404,
		DISPID_AnalysisSettingsSelectedSolverUnitSystem = 405,
		DISPID_AnalysisSettingsEvaluateScriptLoc = 410,
		DISPID_AnalysisSettingsSolveScriptLoc = 411,
		DISPID_AnalysisSettingsEvaluateScriptTimeStamp = 412,
		DISPID_AnalysisSettingsSolveScriptTimeStamp = 413,
		/// <summary>
		/// SolverFilesRelativeDirectory through AllPossibleFiles take 430 to 434, and SolveHandler
		/// stands alone at 440.
		/// </summary>
		DISPID_AnalysisSettingsSolverFilesRelativeDirectory = 430,
		DISPID_AnalysisSettingsSolverUnits = 431,
		DISPID_AnalysisSettingsNonLinear = 432,
		DISPID_AnalysisSettingsResultFileName = 433,
		DISPID_AnalysisSettingsAllPossibleFiles = 434,
		DISPID_AnalysisSettingsSolveHandler = 440,
		/// <summary>
		/// The filter, label, legend and chart entries take 450 to 454. The 455–457 members listed
		/// higher up continue this run by value.
		/// </summary>
		DISPID_AnalysisSettingsFilterForId = 450,
		DISPID_AnalysisSettingsLabel = 451,
		DISPID_AnalysisSettingsLegendPrefix = 452,
		DISPID_AnalysisSettingsIdListForChart = 453,
		DISPID_AnalysisSettingsNumChartComponentsForId = 454,
		DISPID_AnalysisSettingsMigratePre11Steps = 460,
		DISPID_AnalysisSettingsScratchSolverFilesDirectory = 470,
		/// <summary>
		/// The rotordynamic members take 500 to 503, 505 and 506. ModalNumberofPoints fills 504
		/// between them.
		/// </summary>
		DISPID_AnalysisSettingsRotordynCtrlsCoriolisEffect = 500,
		DISPID_AnalysisSettingsRotordynCtrlsReferenceFrameStationary = 501,
		DISPID_AnalysisSettingsRotordynCtrlsRotatingDampingEffect = 502,
		DISPID_AnalysisSettingsRotordynCtrlsCampbellDiagram = 503,
		DISPID_AnalysisSettingsModalNumberofPoints = 504,
		DISPID_AnalysisSettingsRotordynCtrlsSorting = 505,
		DISPID_AnalysisSettingsRotordynCtrlsModeReuse = 506,
		/// <summary>
		/// The three scattering entries take 520 to 522, the last values below the 1000 ByStep
		/// block apart from those listed out of order.
		/// </summary>
		DISPID_AnalysisSettingsScatteredFieldFormulation = 520,
		DISPID_AnalysisSettingsScatteringOutPutType = 521,
		DISPID_AnalysisSettingsEquivalentSourceSurface = 522,
		/// <summary>
		/// The ByStep time-stepping members fill 1000 to 1011 in a different order from their plain
		/// forms. UseAutoTimeStepping 252 maps to 1000, but CarryOverTimeStep 261 maps to 1002, so
		/// no fixed offset links the two runs.
		/// </summary>
		DISPID_AnalysisSettingsUseAutoTimeSteppingByStep = 1000,
		DISPID_AnalysisSettingsTimeStepDefinebyByStep = 1001,
		DISPID_AnalysisSettingsCarryOverTimeStepByStep = 1002,
		DISPID_AnalysisSettingsInitialStepsByStep = 1003,
		DISPID_AnalysisSettingsMinimumStepsByStep = 1004,
		DISPID_AnalysisSettingsMaximumStepsByStep = 1005,
		DISPID_AnalysisSettingsNumberOfSubStepsByStep = 1006,
		DISPID_AnalysisSettingsInitialTimeStepByStep = 1007,
		DISPID_AnalysisSettingsMinimumTimeStepByStep = 1008,
		DISPID_AnalysisSettingsMaximumTimeStepByStep = 1009,
		DISPID_AnalysisSettingsTimeStepByStep = 1010,
		DISPID_AnalysisSettingsUseTimeIntegrationByStep = 1011,
		/// <summary>
		/// The ByStep convergence groups use the order Tolerance, Value2, Value, MinRef and have no
		/// NormType member. Force takes 1012, 1013, 1014 and 1016, and no member takes 1015.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceForceToleranceByStep = 1012,
		DISPID_AnalysisSettingsConvergenceForceToleranceValue2ByStep = 1013,
		DISPID_AnalysisSettingsConvergenceForceToleranceValueByStep = 1014,
		DISPID_AnalysisSettingsConvergenceForceToleranceMinRefByStep = 1016,
		/// <summary>
		/// The group strides here vary. Moment takes 1017 to 1021 without 1020, Displacement takes
		/// 1022, 1023, 1025 and 1027, and Rotation, Heat and Temperature each take four consecutive
		/// values starting at 1028, 1032 and 1036.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceMomentToleranceByStep = 1017,
		DISPID_AnalysisSettingsConvergenceMomentToleranceValue2ByStep = 1018,
		DISPID_AnalysisSettingsConvergenceMomentToleranceValueByStep = 1019,
		DISPID_AnalysisSettingsConvergenceMomentToleranceMinRefByStep = 1021,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceByStep = 1022,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceValue2ByStep = 1023,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceValueByStep = 1025,
		DISPID_AnalysisSettingsConvergenceDisplacementToleranceMinRefByStep = 1027,
		DISPID_AnalysisSettingsConvergenceRotationToleranceByStep = 1028,
		DISPID_AnalysisSettingsConvergenceRotationToleranceValue2ByStep = 1029,
		DISPID_AnalysisSettingsConvergenceRotationToleranceValueByStep = 1030,
		DISPID_AnalysisSettingsConvergenceRotationToleranceMinRefByStep = 1031,
		DISPID_AnalysisSettingsConvergenceHeatToleranceByStep = 1032,
		DISPID_AnalysisSettingsConvergenceHeatToleranceValue2ByStep = 1033,
		DISPID_AnalysisSettingsConvergenceHeatToleranceValueByStep = 1034,
		DISPID_AnalysisSettingsConvergenceHeatToleranceMinRefByStep = 1035,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceByStep = 1036,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValue2ByStep = 1037,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValueByStep = 1038,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceMinRefByStep = 1039,
		/// <summary>
		/// LineSearchByStep takes 1040. No member takes 1041 to 1051, and the assembly and energy
		/// ByStep members resume at 1052.
		/// </summary>
		DISPID_AnalysisSettingsLineSearchByStep = 1040,
		DISPID_AnalysisSettingsRelativeAssemblyToleranceByStep = 1052,
		DISPID_AnalysisSettingsRelativeAssemblyToleranceValueByStep = 1053,
		DISPID_AnalysisSettingsEnergyAccuracyToleranceByStep = 1054,
		DISPID_AnalysisSettingsEnergyAccuracyToleranceValueByStep = 1055,
		/// <summary>
		/// CalculateStressByStep 1056 and CalculateStrainByStep 1057 pair with 350 and 351.
		/// ThermalFlux ByStep takes 1059, and no member takes 1058, 1060 or 1061.
		/// </summary>
		DISPID_AnalysisSettingsCalculateStressByStep = 1056,
		DISPID_AnalysisSettingsCalculateStrainByStep = 1057,
		DISPID_AnalysisSettingsCalculateThermalFluxByStep = 1059,
		DISPID_AnalysisSettingsCalculateResultsAtTimePointsByStep = 1062,
		DISPID_AnalysisSettingsNumberOfEqaullySpacedResultsByStep = 1063,
		DISPID_AnalysisSettingsNodalForcesByStep = 1064,
		DISPID_AnalysisSettingsGeneralMiscByStep = 1065,
		/// <summary>
		/// CalculateVelocityByStep 1066 and CalculateEnergyByStep 1067 have plain forms far away,
		/// CalculateVelocity 1157 and CalculateEnergy 2001. No member takes 1068 or 1069.
		/// </summary>
		DISPID_AnalysisSettingsCalculateVelocityByStep = 1066,
		DISPID_AnalysisSettingsCalculateEnergyByStep = 1067,
		DISPID_AnalysisSettingsStabilizationByStep = 1070,
		DISPID_AnalysisSettingsStabilizationMethodByStep = 1071,
		DISPID_AnalysisSettingsStabilizationEnergyDissipationRatioByStep = 1072,
		DISPID_AnalysisSettingsStabilizationDampingFactorByStep = 1073,
		DISPID_AnalysisSettingsStabilizationFirstSubstepOptionByStep = 1074,
		DISPID_AnalysisSettingsStabilizationForceLimitByStep = 1075,
		//
		// Summary:
		//     Electric convergence
		//
		DISPID_AnalysisSettingsConvergenceVoltageToleranceByStep = 1100,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceValue2ByStep = 1101,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceValueByStep = 1102,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceMinRefByStep = 1103,
		DISPID_AnalysisSettingsConvergenceVoltageTolerance = 1104,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceValue = 1105,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceNormType = 1106,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceMinRef = 1107,
		DISPID_AnalysisSettingsConvergenceVoltageToleranceValue2 = 1108,
		//
		// Summary:
		//     Current accuracy
		//
		DISPID_AnalysisSettingsConvergenceCurrentToleranceByStep = 1110,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceValue2ByStep = 1111,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceValueByStep = 1112,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceMinRefByStep = 1113,
		DISPID_AnalysisSettingsConvergenceCurrentTolerance = 1114,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceValue = 1115,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceNormType = 1116,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceMinRef = 1117,
		DISPID_AnalysisSettingsConvergenceCurrentToleranceValue2 = 1118,
		/// <summary>
		/// FileManagementSettings takes 1119. No member takes 1120, and the modes-combination and
		/// spectrum entries take 1121 and 1122.
		/// </summary>
		DISPID_AnalysisSettingsFileManagementSettings = 1119,
		DISPID_AnalysisSettingsModesCombinationType = 1121,
		DISPID_AnalysisSettingsSpectrumType = 1122,
		/// <summary>
		/// The EmagCSG and EmagAMPS ByStep groups take 1123 to 1126 and 1127 to 1130, in the same
		/// four-value ByStep order. Their plain forms sit at 324 to 331 and 343 to 344.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceByStep = 1123,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceValue2ByStep = 1124,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceValueByStep = 1125,
		DISPID_AnalysisSettingsConvergenceEmagCSGToleranceMinRefByStep = 1126,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceByStep = 1127,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceValue2ByStep = 1128,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceValueByStep = 1129,
		DISPID_AnalysisSettingsConvergenceEmagAMPSToleranceMinRefByStep = 1130,
		//
		// Summary:
		//     include MME ?
		//
		DISPID_AnalysisSettingsMissingMassEffect = 1131,
		//
		// Summary:
		//     include RRE ?
		//
		DISPID_AnalysisSettingsRigidResponseEffect = 1132,
		/// <summary>
		/// The MissingMassEffect and RigidResponseEffect detail members take 1133 to 1138.
		/// MigrateToNewSolvers takes 1137, which falls between RigidResponseEffectType 1136 and
		/// RigidResponseEffectZPA 1138.
		/// </summary>
		DISPID_AnalysisSettingsMissingMassEffectZPA = 1133,
		DISPID_AnalysisSettingsRigidResponseEffectFreqBegin = 1134,
		DISPID_AnalysisSettingsRigidResponseEffectFreqEnd = 1135,
		DISPID_AnalysisSettingsRigidResponseEffectType = 1136,
		DISPID_AnalysisSettingsMigrateToNewSolvers = 1137,
		DISPID_AnalysisSettingsRigidResponseEffectZPA = 1138,
		/// <summary>
		/// The radiosity members fill 1140 to 1154 without gaps, and no member takes 1139.
		/// </summary>
		DISPID_AnalysisSettingsRadiositySolverActivation = 1140,
		DISPID_AnalysisSettingsRadiosityFluxConvergence = 1141,
		DISPID_AnalysisSettingsRadiositySolverMaxIteration = 1142,
		DISPID_AnalysisSettingsRadiositySolverTolerance = 1143,
		DISPID_AnalysisSettingsRadiositySolverRelaxation = 1144,
		DISPID_AnalysisSettingsRadiosityFFHemicubeResolution = 1145,
		DISPID_AnalysisSettingsRadiosityFF2DNumDivisions = 1146,
		DISPID_AnalysisSettingsRadiosityFF2DViewHidden = 1147,
		DISPID_AnalysisSettingsRadiosityFF2DNumberZones = 1148,
		DISPID_AnalysisSettingsRadiosityDecimationReduction = 1149,
		DISPID_AnalysisSettingsRadiosityDecimationNodePlace = 1150,
		DISPID_AnalysisSettingsRadiositySymmCoordinates = 1151,
		DISPID_AnalysisSettingsRadiositySymmAxis = 1152,
		DISPID_AnalysisSettingsRadiositySymmReflections = 1153,
		DISPID_AnalysisSettingsRadiositySymmCondensation = 1154,
		/// <summary>
		/// The mode-significance, velocity, acceleration and cyclic entries take 1155 to 1165
		/// without gaps.
		/// </summary>
		DISPID_AnalysisSettingsModeCombinationSignificanceLevel = 1155,
		DISPID_AnalysisSettingsExcludeInsignificantMode = 1156,
		DISPID_AnalysisSettingsCalculateVelocity = 1157,
		DISPID_AnalysisSettingsCalculateAcceleration = 1158,
		DISPID_AnalysisSettingsCyclicSectorsNumber = 1159,
		DISPID_AnalysisSettingsCyclicActivation = 1160,
		DISPID_AnalysisSettingsCyclicHarmIndex = 1161,
		DISPID_AnalysisSettingsCyclicHarmIndexMin = 1162,
		DISPID_AnalysisSettingsCyclicHarmIndexMax = 1163,
		DISPID_AnalysisSettingsCyclicHarmIndexStep = 1164,
		DISPID_AnalysisSettingsCyclicVTAccelerator = 1165,
		/// <summary>
		/// The restart type and restart-at members take 1166 to 1169. RestartAction is listed next
		/// but carries 1200, so Enum.GetValues puts it after CalculateCStarIntegral 1196 and before
		/// MeshRestartControls 1201.
		/// </summary>
		DISPID_AnalysisSettingsRestartType = 1166,
		DISPID_AnalysisSettingsRestartAtLoadStep = 1167,
		DISPID_AnalysisSettingsRestartAtSubstep = 1168,
		DISPID_AnalysisSettingsRestartAtTime = 1169,
		DISPID_AnalysisSettingsRestartAction = 1200,
		/// <summary>
		/// RestartControls through SplitStepOnRestartPoint fill 1170 to 1181 in the order they are
		/// listed.
		/// </summary>
		DISPID_AnalysisSettingsRestartControls = 1170,
		DISPID_AnalysisSettingsSaveAtLoadStep = 1171,
		DISPID_AnalysisSettingsSaveAtSubstep = 1172,
		DISPID_AnalysisSettingsSaveSubstepFreq = 1173,
		DISPID_AnalysisSettingsSaveMaxFiles = 1174,
		DISPID_AnalysisSettingsDeleteRestartPoints = 1175,
		DISPID_AnalysisSettingsSetActiveRestartPoint = 1176,
		DISPID_AnalysisSettingsMaxRestartTimeForAuto = 1177,
		DISPID_AnalysisSettingsRestartStatus = 1178,
		DISPID_AnalysisSettingsEndStepTimeForRestart = 1179,
		DISPID_AnalysisSettingsCopyNextStepSettingsToCurrent = 1180,
		DISPID_AnalysisSettingsSplitStepOnRestartPoint = 1181,
		/// <summary>
		/// The members from 1182 to 1196 run contiguously. No member takes 1197 to 1199.
		/// </summary>
		DISPID_AnalysisSettingsEulerianBoxData = 1182,
		DISPID_AnalysisSettingsInitializeCreepControls = 1183,
		DISPID_AnalysisSettingsCalculateFracture = 1184,
		DISPID_AnalysisSettingsCrackSolverId = 1185,
		DISPID_AnalysisSettingsFractureSolverControls = 1186,
		DISPID_AnalysisSettingsHarmonicVariationTech = 1187,
		DISPID_AnalysisSettingsResetFirstStepCarryOver = 1188,
		DISPID_AnalysisSettingsSolverPivotChecking = 1189,
		DISPID_AnalysisSettingsCombineDistResultFiles = 1190,
		DISPID_AnalysisSettingsCalculateMaterialForce = 1191,
		DISPID_AnalysisSettingsCalculateTStress = 1192,
		DISPID_AnalysisSettingsCrackSettings = 1193,
		DISPID_AnalysisSettingsCalculateSIFS = 1194,
		DISPID_AnalysisSettingsCalculateJIntegral = 1195,
		DISPID_AnalysisSettingsCalculateCStarIntegral = 1196,
		/// <summary>
		/// The mesh restart members mirror the restart ones at an offset of 31, for example
		/// RestartControls 1170 and MeshRestartControls 1201, and SaveSubstepFreq 1173 and 1204.
		/// MeshRestartRetainFiles 1205 does not follow that offset from RestartRetainFiles 59.
		/// </summary>
		DISPID_AnalysisSettingsMeshRestartControls = 1201,
		DISPID_AnalysisSettingsMeshSaveAtLoadStep = 1202,
		DISPID_AnalysisSettingsMeshSaveAtSubstep = 1203,
		DISPID_AnalysisSettingsMeshSaveSubstepFreq = 1204,
		DISPID_AnalysisSettingsMeshRestartRetainFiles = 1205,
		/// <summary>
		/// The next three entries take 2000 to 2002, a band with no other members.
		/// </summary>
		DISPID_AnalysisSettingsGUISolverFilesDirectory = 2000,
		DISPID_AnalysisSettingsCalculateEnergy = 2001,
		DISPID_AnalysisSettingsSymmetricFormulation = 2002,
		/// <summary>
		/// The three ByDispid entries take 3000 to 3002, a band of their own.
		/// </summary>
		DISPID_AnalysisSettingsUnitTypeByDispid = 3000,
		DISPID_AnalysisSettingsUnitStringByDispid = 3001,
		DISPID_AnalysisSettingsParamNameByDispid = 3002,
		/// <summary>
		/// The Newton-Raphson and mode-reuse entries take 3100 to 3102. KeepModalResults stands
		/// alone at 3200.
		/// </summary>
		DISPID_AnalysisSettingsNewtonRaphsonType = 3100,
		DISPID_AnalysisSettingsSolverCtrlsModeReuse = 3101,
		DISPID_AnalysisSettingsUseExistingModesymmFile = 3102,
		DISPID_AnalysisSettingsKeepModalResults = 3200,
		/// <summary>
		/// The NLAD members start at 3300 and no member takes 3301. They run 3302 to 3313 and then
		/// 3315 to 3317 with 3314 skipped, and end with AggressiveRemeshing at 3319.
		/// </summary>
		DISPID_AnalysisSettingsNLADHasMeshCriteria = 3300,
		DISPID_AnalysisSettingsNLADRefinementAlgorithm = 3302,
		DISPID_AnalysisSettingsNLADEdgeSplitAngle = 3303,
		DISPID_AnalysisSettingsNLADGlobalSizeRatio = 3304,
		DISPID_AnalysisSettingsNLADNumSculptedLayers = 3305,
		DISPID_AnalysisSettingsNLADNumSculptedLayersControls = 3306,
		DISPID_AnalysisSettingsNLADGlobalSizeRatioControls = 3307,
		DISPID_AnalysisSettingsNLADNumSculptedLayersVal2 = 3308,
		DISPID_AnalysisSettingsNLADGlobalSizeRatioVal2 = 3309,
		DISPID_AnalysisSettingsNLADRemeshingToleranceControls = 3310,
		DISPID_AnalysisSettingsNLADRemeshingTolerance = 3311,
		DISPID_AnalysisSettingsNLADRemeshingToleranceVal2 = 3312,
		DISPID_AnalysisSettingsNLADLocalSizeRatio = 3313,
		DISPID_AnalysisSettingsNLADBoundaryAngle = 3315,
		DISPID_AnalysisSettingsNLADRemeshingGradient = 3316,
		DISPID_AnalysisSettingsNLADControlsByStep = 3317,
		DISPID_AnalysisSettingsNLADAggressiveRemeshing = 3319,
		/// <summary>
		/// SpinSoftening is listed after 3319 but carries 3318, so sorting by value places it
		/// between NLADControlsByStep 3317 and NLADAggressiveRemeshing 3319.
		/// </summary>
		DISPID_AnalysisSettingsSpinSoftening = 3318,
		/// <summary>
		/// The members here take 3400 to 3405. The next values, 3406 to 3408, are assigned to
		/// MassFraction and the two members listed after it, further down.
		/// </summary>
		DISPID_AnalysisSettingsMaxNumIntermediateResFiles = 3400,
		DISPID_AnalysisSettingsMaxNumIterations = 3401,
		DISPID_AnalysisSettingsMinNormalizedDensity = 3402,
		DISPID_AnalysisSettingsConvergenceAccuracyPercent = 3403,
		DISPID_AnalysisSettingsRestartCombineMultiFrames = 3404,
		DISPID_AnalysisSettingsConstantStructuralDampingCoefficient = 3405,
		//
		// Summary:
		//     Nonlinear Contact settings
		//
		DISPID_AnalysisSettingsNonLinearContact = 3420,
		//
		// Summary:
		//     NL contact
		//
		DISPID_AnalysisSettingsNonLinearContactSelection = 3421,
		//
		// Summary:
		//     NL contact
		//
		DISPID_AnalysisSettingsMaxOuterIterations = 3422,
		//
		// Summary:
		//     NL contact
		//
		DISPID_AnalysisSettingsOuterConvergenceTolerance = 3423,
		//
		// Summary:
		//     Output Log of Optimization results
		//
		DISPID_AnalysisSettingsOptimizationOutputLog = 3424,
		//
		// Summary:
		//     NL contact
		//
		DISPID_AnalysisSettingsPowerLawStiff = 3425,
		//
		// Summary:
		//     Nonlinear Contact Summary results option
		//
		DISPID_AnalysisSettingsContactSummary = 3426,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMReferenceTemperatureType = 3427,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMReferenceTemperatureValue = 3228,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMLayersToBuild = 3429,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMCooldownTimeType = 3430,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMCooldownTimeValue = 3231,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMStepType = 3232,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMCooldownNumberOfSteps = 3233,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMBuildNumberOfStepsToApplyHeat = 3234,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMBuildNumberOfStepsBetweenHeating = 3235,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsGetAMStepTypeAtStep = 3236,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsSetAMStepTypeAtStep = 3237,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsGetAMRemovalIdAtStep = 3238,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsSetAMRemovalIdAtStep = 3239,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsRegionOfManufacturingConstraint = 3240,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsRegionOfMinMemberSize = 3241,
		/// <summary>
		/// The members listed from NonLinearContact onward mix two bands. Some take 3420 to 3427,
		/// 3429 and 3430, but the others take 3228 and 3231 to 3243, like this one at 3242. Sorted
		/// by value, that second group falls between KeepModalResults 3200 and NLADHasMeshCriteria
		/// 3300.
		/// </summary>
		DISPID_AnalysisSettingsGetPropertyPerStep = 3242,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsUpdateMaxRestartTimeOnAMStepChanges = 3243,
		//
		// Summary:
		//     Equivalent DOF Damping from Modal
		//
		DISPID_AnalysisSettingsEqvDampingFromModal = 56,
		/// <summary>
		/// MassFraction 3406 is listed after EqvDampingFromModal 56, but by value it follows
		/// ConstantStructuralDampingCoefficient 3405. The two members after it continue at 3407 and
		/// 3408.
		/// </summary>
		DISPID_AnalysisSettingsMassFraction = 3406,
		//
		// Summary:
		//     Harmonic acoustic ignore damping
		//
		DISPID_AnalysisSettingsAcousticsIgnoreDamping = 3407,
		//
		// Summary:
		//     Step size in the structure optimization
		//
		DISPID_AnalysisSettingsMoveLimit = 3408,
		/// <summary>
		/// The four TopoOpt restart members take 3431 to 3434, right after the AM cooldown member
		/// at 3430.
		/// </summary>
		DISPID_AnalysisSettingsTopoOptRestartType = 3431,
		DISPID_AnalysisSettingsTopoOptGenerateRestartPoints = 3432,
		DISPID_AnalysisSettingsTopoOptFrequencyRestartsPoints = 3433,
		DISPID_AnalysisSettingsTopoOptCurrentRestartPoint = 3434,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMRelaxationTemperatureType = 3435,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsAMRelaxationTemperatureValue = 3436,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsGetAMRelaxationTemperatureValue = 3437,
		/// <summary>
		/// MSUPSkipExpansion takes 3438, between the relaxation-temperature members at 3435 to 3437
		/// and the overhang constraint at 3439.
		/// </summary>
		DISPID_AnalysisSettingsMSUPSkipExpansion = 3438,
		//
		// Summary:
		//     AM
		//
		DISPID_AnalysisSettingsRegionOfAMOverhangConstraint = 3439,
		/// <summary>
		/// ResultFileCompression takes 3499 and stands alone. Values from 3440 to 3498 have no
		/// member.
		/// </summary>
		DISPID_AnalysisSettingsResultFileCompression = 3499,
		/// <summary>
		/// In 3500 to 3513 each plain result member takes an even value and its ByStep form is that
		/// value plus one. For example, CalculateBackStress 3502 pairs with 3503, and
		/// CalculateElementNonlinearData 3512 pairs with 3513.
		/// </summary>
		DISPID_AnalysisSettingsCalculateCurrentDensity = 3500,
		DISPID_AnalysisSettingsCalculateCurrentDensityByStep = 3501,
		DISPID_AnalysisSettingsCalculateBackStress = 3502,
		DISPID_AnalysisSettingsCalculateBackStressByStep = 3503,
		DISPID_AnalysisSettingsCalculateSurfaceStress = 3504,
		DISPID_AnalysisSettingsCalculateSurfaceStressByStep = 3505,
		DISPID_AnalysisSettingsCalculateHeatGenerationRate = 3506,
		DISPID_AnalysisSettingsCalculateHeatGenerationRateByStep = 3507,
		DISPID_AnalysisSettingsCalculateElectromagneticNodalForces = 3508,
		DISPID_AnalysisSettingsCalculateElectromagneticNodalForcesByStep = 3509,
		DISPID_AnalysisSettingsCalculateElementContactData = 3510,
		DISPID_AnalysisSettingsCalculateElementContactDataByStep = 3511,
		DISPID_AnalysisSettingsCalculateElementNonlinearData = 3512,
		DISPID_AnalysisSettingsCalculateElementNonlinearDataByStep = 3513,
		/// <summary>
		/// The structural and thermal time-integration entries take 3514 and 3515. No member takes
		/// 3516 before InverseSolving 3517.
		/// </summary>
		DISPID_AnalysisSettingsUseTimeIntegrationStructural = 3514,
		DISPID_AnalysisSettingsUseTimeIntegrationThermal = 3515,
		//
		// Summary:
		//     Capability to use inverse loading
		//
		DISPID_AnalysisSettingsInverseSolving = 3517,
		DISPID_AnalysisSettingsInverseSolvingEndStep = 3518,
		DISPID_AnalysisSettingsUseTimeIntegrationByPhysicsByStep = 3519,
		/// <summary>
		/// The entries from ContactSplit 3520 through
		/// ConvergenceTemperatureToleranceValueOptionByStep 3534 continue without gaps.
		/// </summary>
		DISPID_AnalysisSettingsContactSplit = 3520,
		DISPID_AnalysisSettingsContactSplitMaxNum = 3521,
		DISPID_AnalysisSettingsCalculateElementEulerAngles = 3522,
		DISPID_AnalysisSettingsCalculateElementEnergies = 3523,
		DISPID_AnalysisSettingsGetAMReferenceTemperatureValue = 3524,
		DISPID_AnalysisSettingsTopoOptDensityFilter = 3525,
		DISPID_AnalysisSettingsTransientApplicationType = 3526,
		DISPID_AnalysisSettingsTransientApplicationUserSpecified = 3527,
		DISPID_AnalysisSettingsQuasiStaticOption = 3528,
		DISPID_AnalysisSettingsSaveSpecifiedLoadStep = 3529,
		DISPID_AnalysisSettingsExportDensityFile = 3530,
		DISPID_AnalysisSettingsEnablesCatCoupling = 3531,
		DISPID_AnalysisSettingsSemiImplicit = 3532,
		DISPID_AnalysisSettingsDampingDefineBy = 3533,
		DISPID_AnalysisSettingsConvergenceTemperatureToleranceValueOptionByStep = 3534,
		DISPID_AnalysisSettingsNLADProjectToGeometry = 3535,
		DISPID_AnalysisSettingsExportDesignProperties = 3536,
		DISPID_AnalysisSettingsExportDesignPropertiesFileFormat = 3537,
		/// <summary>
		/// The charge members copy the voltage layout at an offset of 2438. ByStep forms take 3538
		/// to 3541, and the plain Tolerance, Value, NormType, MinRef and Value2 take 3542 to 3546.
		/// For example, voltage ByStep 1100 maps to 3538.
		/// </summary>
		DISPID_AnalysisSettingsConvergenceChargeToleranceByStep = 3538,
		DISPID_AnalysisSettingsConvergenceChargeToleranceValue2ByStep = 3539,
		DISPID_AnalysisSettingsConvergenceChargeToleranceValueByStep = 3540,
		DISPID_AnalysisSettingsConvergenceChargeToleranceMinRefByStep = 3541,
		DISPID_AnalysisSettingsConvergenceChargeTolerance = 3542,
		DISPID_AnalysisSettingsConvergenceChargeToleranceValue = 3543,
		DISPID_AnalysisSettingsConvergenceChargeToleranceNormType = 3544,
		DISPID_AnalysisSettingsConvergenceChargeToleranceMinRef = 3545,
		DISPID_AnalysisSettingsConvergenceChargeToleranceValue2 = 3546,
		/// <summary>
		/// The last three members take 3547 to 3549, and 3549 is the highest value in the enum.
		/// </summary>
		DISPID_AnalysisSettingsCyclicEngineOrder = 3547,
		DISPID_AnalysisSettingsCyclicMSUP = 3548,
		DISPID_AnalysisSettingsOnDemandModeShapes = 3549
	}
}
