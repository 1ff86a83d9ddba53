/*
 * Fixed integer codes for material, mesh, mesh-connection, nonlinear-adaptivity, probe, restart
 * and result settings, one enum per setting, plus DSMessageInfo, a struct that carries one message
 * across COM interop. Every member has an explicit value, so reordering members changes no number,
 * but renumbering a member changes what any stored or marshaled value means. Most enums are
 * sequential choices starting at 0. DSMaterialObjectFilter, DSNonlinearityBitmask and
 * DSPhysicsType instead use powers of two that combine with bitwise OR. DSMessageInfo stores a
 * DSMsgInfoMsgType code alongside BSTR strings and COM list interfaces.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Subtype codes run 0 to 5 without gaps, so default(DSManufacturingConstraintSubtype) is the
    /// member-size subtype and any int from 0 to 5 casts to a named member.
    /// </summary>
    public enum DSManufacturingConstraintSubtype
    {
        KDSManuConstraintSubTypeMemberSize = 0,
        kDSManuConstraintSubTypePullOutDirection = 1,
        kDSManuConstraintSubTypeExtrusion = 2,
        kDSManuConstraintSubTypeCyclic = 3,
        kDSManuConstraintSubTypeSymmetry = 4,
        kDSManuConstraintSubTypeOverhangAngle = 5,
    }

    /// <summary>
    /// Each specific filter is a distinct power of two, so filters combine with | and are tested
    /// with &amp;. For example, objectFilter_Prototype | objectFilter_Thickness is 1 | 4 = 5, a
    /// valid filter value that names no member. The enum has no Flags attribute, so ToString on
    /// such a combination prints the number.
    /// </summary>
    public enum DSMaterialObjectFilter
    {
        objectFilter_None = 0,
        objectFilter_Prototype = 1,// only for dsMaterialObject
        objectFilter_BeamConnection = 2,// only for dsMaterialObject
        objectFilter_Thickness = 4,// only for dsMaterialObject
        objectFilter_ACPSection = 8,// only for dsMaterialObject
        objectFilter_RemotePoint = 16,// only for dsMaterialObject
        objectFilter_Delamination = 32,// only for dsMaterialObject
        objectFilter_ContactRegion = 64,// only for dsMaterialObject
        objectFilter_ExternalMetalFraction = 128,// only for dsMaterialObject
        objectFilter_Spring = 256,// only for dsMaterialObject
        objectFilter_MaterialAssignment = 512,// only for dsMaterialObject
        objectFilter_SurfaceCoating = 1024,// only for dsMaterialObject
        /// <summary>
        /// Equals every single filter bit from Prototype to SurfaceCoating except Delamination: 1 +
        /// 2 + 4 + 8 + 16 + 64 + 128 + 256 + 512 + 1024 = 2015, so (2015 &amp;
        /// objectFilter_Delamination) is 0.
        /// </summary>
        objectFilter_ForMaterialCompleteness = 2015,
        /// <summary>
        /// An alias with the same value, 64, as objectFilter_ContactRegion, so the two compare
        /// equal and cannot both be case labels in one switch.
        /// </summary>
        objectFilter_SkipContactRegion = objectFilter_ContactRegion,
        /// <summary>
        /// Shares the value 0 with objectFilter_None, so a filter of All has no bits set and every
        /// &amp; test against it gives 0. Enum.ToString on 0 may return either name.
        /// </summary>
        objectFilter_All = objectFilter_None
    }

    /// <summary>
    /// Only two directions are coded, and 0 is kMatPolarDir_PosX, so an unset field of this type
    /// reads as the positive X direction.
    /// </summary>
    public enum DSMaterialPolarizationDirection
    {
        kMatPolarDir_PosX = 0,
        kMatPolarDir_NegX = 1,
    }

    /// <summary>
    /// Codes run 0 to 51 with no gaps. 0 is kUndefinedProperty, so default(DSMaterialProperty)
    /// marks an unset property rather than a real one.
    /// </summary>
    public enum DSMaterialProperty
    {
        kUndefinedProperty = 0,
        kYoungsModulus = 1,
        kPoissonRatio = 2,
        kDensity = 3,
        kCoeffThermalExpansion = 4,
        kTensileYieldStrength = 5,
        kTensileUltimateStrength = 6,
        kCompressiveYieldStrength = 7,
        kCompressiveUltimateStrength = 8,
        kDuctility = 9,
        kSpecificHeat = 10,
        kThermalConductivity = 11,
        kFatigueInterpolation = 12,
        kFatigueMeanCurveType = 13,
        kFatigueLowerStress = 14,
        kFatigueUpperStress = 15,
        kFatigueLowerCycles = 16,
        kFatigueUpperCycles = 17,
        kAlternatingStress = 18,
        kFatigueStrengthCoefficient = 19,
        kFatigueDuctilityCoefficient = 20,
        kFatigueStrengthExponent = 21,
        kFatigueDuctilityExponent = 22,
        kName = 23,
        kDescription = 24,
        kFilePath = 25,
        kBISOYieldStrength = 26, // Takes a BISO Table as a param. Tables aren't defined above.
        kBISOTangentModulus = 27, // Takes a BISO Table as a param. Tables aren't defined above.
        kStressStrain = 28, // Takes a table of 2D points that define a curve.
        kRelativePermeability = 29, // Only used for TMAG
        kElectricResistivity = 30, // Electric Resistivity only.
        kMagneticBH = 31,
        kDemagnetizationBH = 32,
        /// <summary>
        /// Axis members follow their group code in steps of one, e.g. 33 here, then _X 34, _Y 35,
        /// _Z 36, and the LIN permeability axes at 38 to 40 after 37. The NL permeability axes sit
        /// apart at 49 to 51, so they cannot be reached by adding 1 to 3 to
        /// kOrthotropicRelativePermeability.
        /// </summary>
        kOrthotropicResistivity = 33,
        kOrthotropicResistivity_X = 34,
        kOrthotropicResistivity_Y = 35,
        kOrthotropicResistivity_Z = 36,
        kOrthotropicRelativePermeability = 37,
        kOrthotropicRelativePermeabilityLIN_X = 38,
        kOrthotropicRelativePermeabilityLIN_Y = 39,
        kOrthotropicRelativePermeabilityLIN_Z = 40,
        kOrthotropicRelativePermittivity = 41,
        kOrthotropicRelativePermittivity_X = 42,
        kOrthotropicRelativePermittivity_Y = 43,
        kOrthotropicRelativePermittivity_Z = 44,
        kCoerciveForce = 45,
        kResidualInduction = 46,
        kFatigueRamburgOsgoodCoefficient = 47,
        kFatigueRamburgOsgoodExponent = 48,
        kOrthotropicRelativePermeabilityNL_X = 49,
        kOrthotropicRelativePermeabilityNL_Y = 50,
        kOrthotropicRelativePermeabilityNL_Z = 51,
    }

    /// <summary>
    /// Two choices only; 0 is kMEMORY_SETTINGS_PROGRAM_CHOOSES, so an unset value of this type
    /// means the program chooses.
    /// </summary>
    public enum DSMemorySettingsType
    {
        kMEMORY_SETTINGS_PROGRAM_CHOOSES = 0,
        kMEMORY_SETTINGS_MANUAL = 1,
    }

    /// <summary>
    /// Action codes run 0 to 8 with 0 as kMeshActionUnknown, so default(DSMeshActionType) denotes
    /// no known action.
    /// </summary>
    public enum DSMeshActionType
    {
        kMeshActionUnknown = 0,
        kMeshActionNodeMove = 1,
        kMeshActionFracture = 2,
        kMeshActionMeshConnection = 3,
        kMeshActionBaseMeshObsoleted = 4,
        kMeshActionRenumber = 5,
        KMeshActionMeshed = 6,
        kMeshActionNodeMerge = 7,
        KMeshActionMeshImported = 8,
    }

    /// <summary>
    /// This numbering is separate from DSMeshConnectionType below, and the same integer names
    /// different things: 1 is kNodeMergeGroup here but kManualNodeMerge there. Converting between
    /// the two therefore needs an explicit mapping rather than a cast.
    /// </summary>
    public enum DSMeshConnectionGroupType
    {
        kMeshConnectionGroup = 0,
        kNodeMergeGroup = 1,
        kContactMatchGroup = 2,
    }

    public enum DSMeshConnectionType
    {
        kManualMeshConnection = 0,
        kManualNodeMerge = 1,
        kAutomaticMeshConnection = 2,
        kAutomaticNodeMerge = 3,
        kContactMatch = 4,
    }

    public enum DSMeshControlEnabledType
    {
        kControlDisabled = 0,
        kControlEnabled = 1,
    }

    /// <summary>
    /// Codes are sparse: 0, 1, 11, 14, 21, 23, 26 and 28 to 44. An integer in a gap, such as 2 or
    /// 27, casts without error but names no member; Enum.IsDefined tells such values apart.
    /// </summary>
    public enum DSMeshControls
    {
        kRelevance = 0,
        kFaceGrouping = 1,
        kBodyMeshType = 11,
        kRefinement = 14,
        kUnknownMC = 21,
        kMappedFaceMeshing = 23,
        kSize = 26,
        kMeshMatch = 28,
        kProximity = 29,
        kContactSize = 30,
        kGapSize = 31,
        kInflation = 32,
        kMerge = 33,
        kNameTransfer = 34,
        kMeshGrouping = 35,
        kSharpAngle = 36,
        kFracture = 37,
        kMeshingRegion = 38,
        kOrphanGeometryInfo = 39,
        kWasher = 40,
        kAsymMappedMesh = 41,
        kGlobalSettings = 42,
        kMeshCopy = 43,
        kGasket = 44,
    }

    /// <summary>
    /// Styles 1 to 7 carry the same numbers and names as the matching DSMeshMetric members. This
    /// enum has kDisplayMeshByShellThickness at 9, so from kDisplayMeshByMinimumLength (10) on,
    /// each style is one above its metric (kMeshMetricMinLength is 9). A plain cast between the two
    /// enums lines up by name only for 1 to 7.
    /// </summary>
    public enum DSMeshDisplayStyle
    {
        kDisplayMeshByGeometrySetting = 0,
        kDisplayMeshByElementQuality = 1,
        kDisplayMeshByAspectRatio = 2,
        kDisplayMeshByJacobianRatio = 3,
        kDisplayMeshByWarpingFactor = 4,
        kDisplayMeshByParallelDeviation = 5,
        kDisplayMeshByMaximumCornerAngle = 6,
        kDisplayMeshBySkewness = 7,
        kDisplayMeshByOrthogonalQuality = 8,
        kDisplayMeshByShellThickness = 9,
        kDisplayMeshByMinimumLength = 10,
        kDisplayMeshByJacobianRatioCornerNodes = 11,
        kDisplayMeshByJacobianRatioGaussPoints = 12,
        kDisplayMeshByHydrodynamics = 13,
    }

    /// <summary>
    /// 0 is kMeshMetricNone, so default(DSMeshMetric) selects no metric, whereas 0 in
    /// DSMeshDisplayStyle is the geometry-setting style.
    /// </summary>
    public enum DSMeshMetric
    {
        kMeshMetricNone = 0,
        kMeshMetricElementQuality = 1,
        kMeshMetricAspectRatio = 2,
        kMeshMetricJacobianRatio = 3,
        kMeshMetricWarpingFactor = 4,
        kMeshMetricParallelDeviation = 5,
        kMeshMetricMaximumCornerAngle = 6,
        kMeshMetricSkewness = 7,
        kMeshMetricOrthogonalAngle = 8,
        kMeshMetricMinLength = 9,
        kMeshMetricJacobianRatioCornerNodes = 10,
        kMeshMetricJacobianRatioGaussPoints = 11,
        kMeshMetricHydrodynamics = 12,
    }

    public enum DSMeshRefinementType
    {
        DSRefinementNode = 0,
        DSRefinementElement = 1,
    }

    public enum DSMeshRenumberingControlType
    {
        kBodyMeshRenumberingControl = 0,
        kVertexMeshRenumberingControl = 1,
    }

    /// <summary>
    /// Unlike DSRestartControlsType further down, this has no Off member: only 0, program chooses,
    /// and 1, manual.
    /// </summary>
    public enum DSMeshRestartControlsType
    {
        kMeshRestartControlsProgramChooses = 0,
        kMeshRestartControlsManual = 1,
    }

    /// <summary>
    /// Yes is 0 and No is 1, the reverse of a 0/1 boolean, so default(DSMeshRestartRetainFilesType)
    /// and any zero read from elsewhere mean Yes.
    /// </summary>
    public enum DSMeshRestartRetainFilesType
    {
        kMeshRestartRetainFilesYes = 0,
        kMeshRestartRetainFilesNo = 1,
    }

    public enum DSMeshRestartSaveAtLoadStep
    {
        kMeshSaveLoadStepNone = 0,
        kMeshSaveLoadStepLast = 1,
        kMeshSaveLoadStepAll = 2,
    }

    /// <summary>
    /// Shares codes 0 to 3 with DSRestartSaveAtSubstep, which also has kSaveSubstepEquallySpaced at
    /// 4; casting 4 from that enum to this one yields a value with no name here.
    /// </summary>
    public enum DSMeshRestartSaveAtSubstep
    {
        kMeshSaveSubstepNone = 0,
        kMeshSaveSubstepLast = 1,
        kMeshSaveSubstepAll = 2,
        kMeshSaveSubstepUserDefined = 3,
    }

    /// <summary>
    /// 0 is kMSUnknown, so default(DSMeshingState) is the unknown state, not kMSEmpty (1).
    /// </summary>
    public enum DSMeshingState
    {
        kMSUnknown = 0,
        kMSEmpty = 1,
        kMSMeshed = 2,
        kMSRefined = 3,
        kMSFailed = 4,
        kMSMeshedNeedsRefined = 5,
        kMSEmptyScope = 6,
        kMSMeshedNeedsGenAxisym = 7,
    }

    /// <summary>
    /// Fields marshal in declaration order, the default sequential layout for a C# struct, so
    /// adding, removing or reordering a field changes the layout seen across the interop boundary.
    /// msgType marshals as its underlying int.
    /// </summary>
    public struct DSMessageInfo
    {
        public uint objectID;
        public DSFeedBackCodeSeverity severity;
        /// <summary>
        /// Marshaled as a COM BSTR rather than a null-terminated char array; customString below is
        /// marshaled the same way.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string errorIdentifier;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string customString;
        public DSMsgInfoMsgType msgType;
        /// <summary>
        /// Marshaled as a COM interface pointer of type idlDSLibrary.IDSListWrapper; geometryList
        /// at the end of the struct is marshaled the same way.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public idlDSLibrary.IDSListWrapper relatedObjectList;
        /// <summary>
        /// nodeID, elementID and dofFlag are signed int while objectID and bodyID are uint, so only
        /// these three can hold a negative value.
        /// </summary>
        public int nodeID;
        public int elementID;
        public int dofFlag;
        public uint bodyID;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public idlDSLibrary.IDSListWrapper geometryList;
    }

    public enum DSMicDefinitionMethodType
    {
        kMicDefinitionMethod_Coordinates = 0,
        kMicDefinitionMethod_Worksheet = 1,
    }

    public enum DSMinMax
    {
        DS_MIN = 0,
        DS_MAX = 1,
    }

    public enum DSModalFrequencyRangeType
    {
        kMODAL_FREQ_RANGE_PROGRAM_CHOOSES = 0,
        kMODAL_FREQ_RANGE_MANUAL = 1,
    }

    /// <summary>
    /// The value is not the number in the name: kModal_2_COMLEX_RESULTS is 1 and
    /// kModal_4_COMLEX_RESULTS is 2, so the integer cannot be used as a count.
    /// </summary>
    public enum DSModalResultsCase
    {
        kModal_NO_COMLEX_RESULTS = 0,
        kModal_2_COMLEX_RESULTS = 1,
        kModal_4_COMLEX_RESULTS = 2,
    }

    /// <summary>
    /// 0 is DSMsgInfo_None and 1 the generic kind; DSMessageInfo.msgType above holds one of these
    /// codes.
    /// </summary>
    public enum DSMsgInfoMsgType
    {
        DSMsgInfo_None = 0,
        DSMsgInfo_Generic = 1,
        DSMsgInfo_DOFLimit = 2,
        DSMsgInfo_PivotError = 3,
        DSMsgInfo_DistortionError = 4,
    }

    /// <summary>
    /// Only 0, kMPContact_No_Error, means success, and every other code names an error, so a
    /// success test compares with 0 rather than checking individual errors.
    /// </summary>
    public enum DSMultiPhysicsContactError
    {
        kMPContact_No_Error = 0,
        kMPContact_Source_On_DifferentPhysics_Error = 1,
        kMPContact_Target_On_DifferentPhysics_Error = 2,
        kMPContact_Source_On_Structural_Target_On_Acoustics_Error = 3,
        kMPContact_Source_ScopedTo_Acoustic_Edge_Error = 4,
    }

    public enum DSMultipleNodeType
    {
        thMINIMUM = 0,
        thMAXIMUM = 1,
        thAVERAGE = 2,
    }

    /// <summary>
    /// kDSNewtonRaphsonType_Unknown at 0 is separate from kDSNewtonRaphsonType_ProgramControlled at
    /// 1, so default(DSNewtonRaphsonType) is unknown rather than program controlled.
    /// </summary>
    public enum DSNewtonRaphsonType
    {
        kDSNewtonRaphsonType_Unknown = 0,
        kDSNewtonRaphsonType_ProgramControlled = 1,
        kDSNewtonRaphsonType_Full = 2,
        kDSNewtonRaphsonType_Modified = 3,
        kDSNewtonRaphsonType_Unsymmetric = 4,
    }

    /// <summary>
    /// 0 is the undefined action and 1 to 5 the real ones, so
    /// default(DSNonlinearAdaptivityActionType) names none of them.
    /// </summary>
    public enum DSNonlinearAdaptivityActionType
    {
        kDSNonlinearAdaptivityAction_Undefined = 0,
        kDSNonlinearAdaptivityAction_Add = 1,
        kDSNonlinearAdaptivityAction_Delete = 2,
        kDSNonlinearAdaptivityAction_On = 3,
        kDSNonlinearAdaptivityAction_Off = 4,
        kDSNonlinearAdaptivityAction_Default = 5,
    }

    /// <summary>
    /// Control codes 0 to 11 are contiguous, with the Val2 members at 7, 8 and 10 rather than next
    /// to their counterparts at 1, 4 and 9.
    /// </summary>
    public enum DSNonlinearAdaptivityControl
    {
        kNLADCtrlUnknown = 0,
        kNLADCtrlNumSculptedLayers = 1,
        kNLADCtrlBoundaryAngle = 2,
        kNLADCtrlRemeshingGradient = 3,
        kNLADCtrlGlobalSizeRatio = 4,
        kNLADCtrlEdgeSplitAngle = 5,
        kNLADCtrlLocalSizeRatio = 6,
        kNLADCtrlNumSculptedLayersVal2 = 7,
        kNLADCtrlGlobalSizeRatioVal2 = 8,
        kNLADCtrlRemeshingTolerance = 9,
        kNLADCtrlRemeshingToleranceVal2 = 10,
        kNLADCtrlRefinementAlgorithm = 11,
    }

    public enum DSNonlinearAdaptivityControlsRefinementAlgorithmType
    {
        kDSNonlinearAdaptivityControls_GeneralRemeshing = 0,
        kDSNonlinearAdaptivityControls_MeshSplitting = 1,
    }

    /// <summary>
    /// Each member's value equals the digit at the end of its name, 0 to 3.
    /// </summary>
    public enum DSNonlinearAdaptivityControlsRemeshingGradientType
    {
        kDSNonlinearAdaptivityControls_RemeshingGradientVal0 = 0,
        kDSNonlinearAdaptivityControls_RemeshingGradientVal1 = 1,
        kDSNonlinearAdaptivityControls_RemeshingGradientVal2 = 2,
        kDSNonlinearAdaptivityControls_RemeshingGradientVal3 = 3,
    }

    public enum DSNonlinearAdaptivityCriterionType
    {
        kDSNonlinearAdaptivityCriterion_Undefined = 0,
        kDSNonlinearAdaptivityCriterion_Contact = 1,
        kDSNonlinearAdaptivityCriterion_Energy = 2,
        kDSNonlinearAdaptivityCriterion_Box = 3,
        kDSNonlinearAdaptivityCriterion_Mesh = 4,
    }

    public enum DSNonlinearAdaptivityListType
    {
        kDSNonlinearAdaptivityList_None = 0,
        kDSNonlinearAdaptivityList_All = 1,
        kDSNonlinearAdaptivityList_CurrentComponent = 2,
    }

    public enum DSNonlinearAdaptivityOptionType
    {
        kDSNonlinearAdaptivityOption_Undefined = 0,
        kDSNonlinearAdaptivityOption_Skewness = 1,
        kDSNonlinearAdaptivityOption_Shape = 2,
        kDSNonlinearAdaptivityOption_JacobianRatio = 3,
        kDSNonlinearAdaptivityOption_SkewnessAndJacobianRatio = 4,
    }

    /// <summary>
    /// kDSNonlinearAdaptivityUpdateDefineBy_All is 3, which is also 1 | 2, so a bitwise test on All
    /// finds both the RecurrenceRate and SpacedPoints bits set.
    /// </summary>
    public enum DSNonlinearAdaptivityUpdateType
    {
        kDSNonlinearAdaptivityUpdateDefineBy_Undefined = 0,
        kDSNonlinearAdaptivityUpdateDefineBy_RecurrenceRate = 1,
        kDSNonlinearAdaptivityUpdateDefineBy_SpacedPoints = 2,
        kDSNonlinearAdaptivityUpdateDefineBy_All = 3,
    }

    public enum DSNonlinearFormulationType
    {
        kNONLINEAR_FORMULATION_PROGRAM_CHOOSES = 0,
        kNONLINEAR_FORMULATION_FULL = 1,
        kNONLINEAR_FORMULATION_QUASI = 2,
    }

    /// <summary>
    /// Members from kNLContact (1) through kNLNewtonRaphsonOption (32768), plus kNLElementControls
    /// (131072), are each a single bit. Several nonlinearities therefore combine with | into one
    /// int and are tested with (mask &amp; member) != 0; for example, contact plus large
    /// deformation is 1 | 4 = 5.
    /// </summary>
    public enum DSNonlinearityBitmask
    {
        kNLContact = 1,
        kNLPinnedSupport = 2,
        kNLLargeDeformation = 4,
        kNLTempDependentConductivity = 8,
        kNLTempDependentConvection = 16,
        kNLBISOMaterialStructural = 32,
        kNLThermalRadiation = 64,
        kNLTempDependentSpecificHeat = 128,
        kNLSpringDamping = 256,
        kNLMagneticMaterial = 512,
        kNLSpring = 1024,
        kNLGasketMaterial = 2048,
        kNLLayeredMaterial = 4096,
        kNLDebondingCZMMaterial = 8192,
        kNLJoint = 16384,
        kNLNewtonRaphsonOption = 32768,
        kNLHyperElasticMaterial = 90112,
        kNLElementControls = 131072,
    }

    /// <summary>
    /// 0 is unknown, and reference and mobile are 1 and 2, so an unset side reads as unknown.
    /// </summary>
    public enum DSObjectSideType
    {
        kDSObjectSideTypeUnknown = 0,
        kDSObjectSideTypeReference = 1,
        kDSObjectSideTypeMobile = 2,
    }

    /// <summary>
    /// Has a single member, 0, so default(DSOctaveBandType) is kOctaveBand_NarrowBands.
    /// </summary>
    public enum DSOctaveBandType
    {
        kOctaveBand_NarrowBands = 0,
    }

    /// <summary>
    /// Codes run 0 to 8 with 0 as unknown; the two range operations sit at 7 and 8, after the six
    /// single-value comparisons at 1 to 6.
    /// </summary>
    public enum DSOperationType
    {
        DSOperationTypeUnknown = 0,
        DSOperationTypeEqual = 1,
        DSOperationypeNotEqual = 2,
        DSOperationypeLessThan = 3,
        DSOperationypeLessThanEqual = 4,
        DSOperationypeGreaterThan = 5,
        DSOperationypeGreaterThanEqual = 6,
        DSOperationypeRangeExclude = 7,
        DSOperationypeRangeInclude = 8,
    }

    /// <summary>
    /// Starts at 1, so default(DSOptimizationType), which is 0, names no member and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum DSOptimizationType
    {
        kOptimizationTypeTopology = 1,
        kOptimizationTypeLattice = 2,
        kOptimizationTypeLevelSet = 3,
    }

    public enum DSOutcomeType
    {
        kOTUnknown = 0,
        kOTNoResults = 1,
        kOTResultsRange = 2,
        kOTAllResults = 3,
    }

    public enum DSPFactorResultType
    {
        kParticipationFactor = 0,
        kEffectiveMass = 1,
        kCumulativeEffectiveMassRatio = 2,
        kPFactorAll = 3,
        kRatioOfEffectiveMassToTotalMass = 4,
    }

    public enum DSPMLReflectionCoeffType
    {
        kPMLReflectionCoeffType_ProgramControlled = 0,
        kPMLReflectionCoeffType_Manual = 1,
    }

    /// <summary>
    /// kParamSetDone is 0, so default(DSParameterSetStatus) reads as done rather than ready (4) or
    /// invalid (5).
    /// </summary>
    public enum DSParameterSetStatus
    {
        kParamSetDone = 0,
        kParamSetFailed = 1,
        kParamSetAborted = 2,
        kParamSetObsolete = 3,
        kParamSetReady = 4,
        kParamSetInvalid = 5,
    }

    /// <summary>
    /// Starts at 1, so 0 names no member; DSPartTransformDefineByType below likewise starts at 1.
    /// </summary>
    public enum DSParameterType
    {
        kDouble = 1,
        kString = 2,
    }

    public enum DSPartTransformDefineByType
    {
        kDSDirectTransform = 1,
        kDSCoordinateSystemTransform = 2,
    }

    /// <summary>
    /// DS_UNKNOWN is 4, not 0, so default(DSPassFailResult) is DS_FAIL_BELOW.
    /// </summary>
    public enum DSPassFailResult
    {
        DS_FAIL_BELOW = 0,     // Below a minimum value
        DS_FAIL_ABOVE = 1,     // Above a maximum value
        DS_PASS_BELOW = 2,     // Below a maximum value
        DS_PASS_ABOVE = 3,     // Above a minimum value
        DS_UNKNOWN = 4         // Unknown value
    }

    public enum DSPathScopingType
    {
        kPathScopingTypePoints = 0,
        kPathScopingTypeEdge = 1,
        kPathScopingTypeRay = 2,
    }

    /// <summary>
    /// Physics kinds are distinct bits from 1 to 64 and combine with |; kPT_Unknown, 0, has no
    /// bits.
    /// </summary>
    public enum DSPhysicsType
    {
        kPT_Unknown = 0,
        kPT_Mechanical = 1,
        kPT_Thermal = 2,
        kPT_ElectricCond = 4,
        kPT_Electromagnetic = 8,
        kPT_ExplicitCDI = 16,
        kPT_Customizable = 32,
        kPT_Acoustic = 64,
        /// <summary>
        /// kPT_All is its own bit, 0x20000000 (536870912), not the OR of the bits above, which is
        /// 127. So (kPT_All &amp; kPT_Mechanical) is 0, and All has to be tested by equality or by
        /// its own bit.
        /// </summary>
        kPT_All = 0x20000000
    }

    public enum DSPipeLoadingType
    {
        kPipeLoadingUnknown = 0,
        kPipeLoadingInternal = 1,
        kPipeLoadingExternal = 2,
    }

    /// <summary>
    /// Starts at 1, so default(DSPlotType) names no member.
    /// </summary>
    public enum DSPlotType
    {
        kStandard = 1,
        kFactorSafety = 2,
        kMarginSafety = 3,
        kStress = 4,
        kStrain = 5,
        kDisplacement = 6,
        kTemperature = 7,
        kFrequency = 8,
        kShape = 9,
        kFlux = 10,
        kLife = 11,
        kHarmonic = 12,
        kContactStatus = 13,
        kProgressiveDamageStatus = 14,
    }

    public enum DSPostProcessingMeshSourceType
    {
        kDSPostProcessingMeshSource_PROGRAM_CHOOSES = 0,
        kDSPostProcessingMeshSource_MECHANICAL = 1,
        kDSPostProcessingMeshSource_RESULT_FILE = 2,
    }

    public enum DSPreStressContactStatus
    {
        kPreStressContactUnknown = 0,
        kPreStressContactTrueStatus = 1,
        kPreStressContactForceSticking = 2,
        kPreStressContactForceBonded = 3,
    }

    /// <summary>
    /// kPreStressUnknown is 0 and kPreStressProgramControlled is 1, so an unset choice reads as
    /// unknown.
    /// </summary>
    public enum DSPreStressStateChoice
    {
        kPreStressUnknown = 0,
        kPreStressProgramControlled = 1,
        kPreStressLoadStep = 2,
        kPreStressTime = 3,
    }

    /// <summary>
    /// Filter codes are contiguous from 0 to 46, and 0 is kShowAll, so
    /// default(DSProbeDisplayFilter) is kShowAll.
    /// </summary>
    public enum DSProbeDisplayFilter
    {
        kShowAll = 0,
        kShowComponents = 1,
        kShowPrincipals = 2,
        kShowXAxis = 3,
        kShowYAxis = 4,
        kShowZAxis = 5,
        kShowXYPlane = 6,
        kShowYZPlane = 7,
        kShowXZPlane = 8,
        kShowMinPrincipal = 9,
        kShowMiddlePrincipal = 10,
        kShowMaxPrincipal = 11,
        kShowIntensity = 12,
        kShowEquivalent = 13,
        kShowTotal = 14,
        kShowKinetic = 15,
        kShowPotential = 16,
        kShowDissipative = 17,
        kShowSpringForce = 18,
        kShowSpringElongation = 19,
        kShowSpringVelocity = 20,
        kShowSpringDampingForce = 21,
        kShowExternal = 22,
        kShowStrain = 23,
        kShowCoEnergy = 24,
        kShowAxialForce = 25,
        kShowShearForceAtI = 26,
        kShowShearForceAtJ = 27,
        kShowTorque = 28,
        kShowMomentAtI = 29,
        kShowMomentAtJ = 30,
        kShowNetRadiation = 31,
        kShowEmittedRadiation = 32,
        kShowReflectedRadiation = 33,
        kShowIncidentRadiation = 34,
        kShowBearingForce1 = 35,
        kShowBearingForce2 = 36,
        kShowBearingElongation1 = 37,
        kShowBearingElongation2 = 38,
        kShowBearingVelocity1 = 39,
        kShowBearingVelocity2 = 40,
        kShowBearingDampingForce1 = 41,
        kShowBearingDampingForce2 = 42,
        kShowInternal = 43,
        kShowPlasticWork = 44,
        kShowHourglass = 45,
        kShowContact = 46,
    }

    /// <summary>
    /// Result codes are contiguous from 0 to 51 with kProbeUnknown at 0, so
    /// default(DSProbeResultType) is unknown.
    /// </summary>
    public enum DSProbeResultType
    {
        kProbeUnknown = 0,
        kProbeStress = 1,
        kProbeStrain = 2,
        kProbeDeformation = 3,
        kProbeTemperature = 4,
        kProbeHeatFlux = 5,
        kProbeFluxDensity = 6,
        kProbeFieldIntensity = 7,
        kProbeRotation = 8,
        kProbeReaction = 9,
        kProbeVelocity = 10,
        kProbeAcceleration = 11,
        kProbeJoint = 12,
        kProbeSpring = 13,
        kProbeEnergy = 14,
        kProbeReactionForce = 15,
        kProbeReactionMoment = 16,
        kProbeEmagReaction = 17,
        kProbeAngularVelocity = 18,
        kProbeAngularAcceleration = 19,
        kProbePositional = 20,
        kProbePretentionBoltReaction = 21,
        kProbeGenPlaneStrain = 22,
        kProbeResponsePSD = 23,
        kProbeElectricPotential = 24,
        kProbeCurrentDensity = 25,
        kProbeElectricField = 26,
        kProbeEdgeFlux = 27,
        kProbeBeamConnection = 28,
        kProbeConstrainedForce = 29,
        kProbeElasticForce = 30,
        kProbeDampingForce = 31,
        kProbeConstrainedMoment = 32,
        kProbeElasticMoment = 33,
        kProbeDampingMoment = 34,
        kProbeRadiation = 35,
        kProbeBearing = 36,
        kProbeFrictionForce = 37,
        kProbeFrictionMoment = 38,
        kProbeFlexibleRotation = 39,
        kProbeJouleHeat = 40,
        kProbeCrackExtension = 41,
        kProbeNumberOfCycles = 42,
        kProbeFractureSIFSK1 = 43,
        kProbeFractureSIFSK2 = 44,
        kProbeFractureSIFSK3 = 45,
        kProbeFractureJINT = 46,
        kProbeFractureMFORX = 47,
        kProbeFractureMFORY = 48,
        kProbeFractureMFORZ = 49,
        kProbeEquivalentSIFS = 50,
        kProbeVolume = 51,
    }

    public enum DSProbeSelFreqRangeType
    {
        kSelFreqRangeTypeFull = 0,
        kSelFreqRangeTypeManual = 1,
    }

    public enum DSProbeType
    {
        kGeometryScopedProbe = 0,
        kLocationProbe = 1,
        kDSIdScopedProbe = 2,
        kGlobalScopedProbe = 3,
    }

    public enum DSProgContrExpdResSubType
    {
        kProgContrExpdResSubType_Unknown = 0,
        kProgContrExpdResSubType_ModalSolution = 1,
        kProgContrExpdResSubType_HarmonicSolution = 2,
        kProgContrExpdResSubType_TransientSolution = 3,
    }

    public enum DSPrototypeBehavior
    {
        kBehaviorNone = 0,
        kBehaviorConstructionBody = 1,
    }

    public enum DSPrototypeDisplayStyle
    {
        kDisplayByBodyColor = 0,
        kDisplayByThickness = 1,
        kDisplayByMaterial = 2,
        kDisplayByNonLinear = 3,
        kDisplayByStiffness = 4,
        kDisplayByPartColor = 5,
        kDisplayByVisibleThickness = 6,
        kDisplayByAssemblyColor = 7,
        kDisplayByCondensedPartsColor = 8,
        kDisplayByCrossSection = 9,
        kDisplayByBodyType = 10,
    }

    public enum DSPullOutDirectionType
    {
        kDSPullOutDirectionPositive = 0,
        kDSPullOutDirectionNegative = 1,
        kDSPullOutDirectionBoth = 2,
    }

    public enum DSRBDContactDetection
    {
        kCDProgramControlled = 0,
        kCDGeometryBased = 1,
        kCDMeshBased = 2,
    }

    public enum DSRadialAxisBoundsType
    {
        kRadialAxisBoundsSetting_ProgramControlled = 0,
        kRadialAxisBoundsSetting_Manual = 1,
    }

    public enum DSRandomSamplingOption
    {
        kRandomSampling_All = 0,
        kRandomSampling_Multiple = 1,
        kRandomSampling_Single = 2,
    }

    public enum DSReactionDisplayFilter
    {
        kShowAllReactions = 0,
        kShowNoReactions = 1,
        kShowComponentReactions = 2,
        kShowMagnitudeReactions = 3,
    }

    public enum DSReferenceFrameType
    {
        kReferenceFrameTypeUnknown = 0,
        kReferenceFrameTypeLagrangian = 1,
        kReferenceFrameTypeEulerianVirtual = 2,
    }

    public enum DSRemoteApplicationType
    {
        kApplied_UnknownAttachment = 0,
        kApplied_DirectAttachment = 1,
        kApplied_RemoteAttachment = 2,
    }

    public enum DSRemotePointDOFSelectionType
    {
        kDOF_SELECTION_PROGRAM_CHOOSES = 0,
        kDOF_SELECTION_MANUAL = 1,
    }

    public enum DSResponseConstraintDefineBy
    {
        kDSResponseConstraintDefineByConstant = 0,
        kDSResponseConstraintDefineByRange = 1,
    }

    /// <summary>
    /// 0 is unknown and 1 to 9 are the constraint kinds, so default(DSResponseConstraintType) is
    /// not a real constraint.
    /// </summary>
    public enum DSResponseConstraintType
    {
        kDSResponseConstraintTypeUnknown = 0,
        kDSResponseConstraintTypeMass = 1,
        kDSResponseConstraintTypeVolume = 2,
        kDSResponseConstraintTypeVonMisesStress = 3,
        kDSResponseConstraintTypeFrequency = 4,
        kDSResponseConstraintTypeDisplacement = 5,
        kDSResponseConstraintTypeLocalStress = 6,
        kDSResponseConstraintTypeReactionForce = 7,
        kDSResponseConstraintTypeTemperature = 8,
        kDSResponseConstraintTypeCompliance = 9,
    }

    public enum DSRestartAction
    {
        kRestartContinueAnalysis = 0,
        kRestartWriteResultFile = 1,
    }

    public enum DSRestartCombineMultiFramesType
    {
        kRestartCombineMultiFramesProgramControlled = 0,
        kRestartCombineMultiFramesYes = 1,
        kRestartCombineMultiFramesNo = 2,
    }

    /// <summary>
    /// Shares 0 program chooses, 1 manual and 2 off with DSRestartType below, so the same number
    /// carries the same name in both; DSMeshRestartControlsType stops at 1.
    /// </summary>
    public enum DSRestartControlsType
    {
        kRestartControlsProgramChooses = 0,
        kRestartControlsManual = 1,
        kRestartControlsOff = 2,
    }

    public enum DSRestartLoadModType
    {
        kRestartLoadModTypeNone = 0,
        kRestartLoadModTypeTabularData = 1,
        kRestartLoadModTypeSFECommand = 2,
    }

    /// <summary>
    /// Neither member is 0, so default(DSRestartPointIndex) names no member; the two codes are
    /// consecutive, 1000001 and 1000002.
    /// </summary>
    public enum DSRestartPointIndex
    {
        kInitialRestartPointIndex = 1000001,
        kSolvedRestartPointIndex = 1000002,
    }

    /// <summary>
    /// Yes is 0 and No is 1, as in DSMeshRestartRetainFilesType, so a zero value means Yes.
    /// </summary>
    public enum DSRestartRetainFilesType
    {
        kRestartRetainFilesYes = 0,
        kRestartRetainFilesNo = 1,
    }

    public enum DSRestartSaveAtLoadStep
    {
        kSaveLoadStepNone = 0,
        kSaveLoadStepLast = 1,
        kSaveLoadStepAll = 2,
    }

    /// <summary>
    /// kSaveSubstepEquallySpaced at 4 has no counterpart in DSMeshRestartSaveAtSubstep, which stops
    /// at 3.
    /// </summary>
    public enum DSRestartSaveAtSubstep
    {
        kSaveSubstepNone = 0,
        kSaveSubstepLast = 1,
        kSaveSubstepAll = 2,
        kSaveSubstepUserDefined = 3,
        kSaveSubstepEquallySpaced = 4,
    }

    public enum DSRestartType
    {
        kRestartProgramChooses = 0,
        kRestartManual = 1,
        kRestartOff = 2,
    }

    /// <summary>
    /// 0 lets the program decide and 1 is No; the three _Yes_ members occupy 2 to 4, so they can be
    /// told apart from the others by value &gt;= 2.
    /// </summary>
    public enum DSResulDataProcessingEvaluationType
    {
        kDSResultDataProcessingEvaluation_ProgramControlled = 0,
        kDSResultDataProcessingEvaluation_No = 1,
        kDSResultDataProcessingEvaluation_Yes_RstFile = 2,
        kDSResultDataProcessingEvaluation_Yes_MsupFiles = 3,
        kDSResultDataProcessingEvaluation_Yes_CmsFiles = 4,
    }

    /// <summary>
    /// Codes are contiguous from 0 to 8; 0 is kDSAveraging_Unaveraged, so
    /// default(DSResultAveragingType) is the unaveraged choice.
    /// </summary>
    public enum DSResultAveragingType
    {
        kDSAveraging_Unaveraged = 0,
        kDSAveraging_Averaged = 1,
        kDSAveraging_NodalDifference = 2,
        kDSAveraging_NodalFraction = 3,
        kDSAveraging_ElementalDifference = 4,
        kDSAveraging_ElementalFraction = 5,
        kDSAveraging_ElementalMean = 6,
        kDSAveraging_ElementalMaximum = 7,
        kDSAveraging_PlyMaximum = 8,
    }

    /// <summary>
    /// NOPLOT is 2, last rather than 0, so default(DSResultChartGraphType) is HISTOGRAM.
    /// </summary>
    public enum DSResultChartGraphType
    {
        HISTOGRAM = 0,
        XYPLOT = 1,
        NOPLOT = 2,
    }

    public enum DSResultGraphType
    {
        kRESULTGRAPH_TIME = 0,
        kRESULTGRAPH_S = 1,
        kRESULTGRAPH_MODE = 2,
        kRESULTGRAPH_FREQUENCY = 3,
        kRESULTGRAPH_PHASE = 4,
    }

    public enum DSResultScopeType
    {
        kGeometryScopedResult = 0,
        kLocationScopedResult = 1,
        kBoundaryScopedResult = 2,
        kContactScopedResult = 3,
        kRemotePointScopedResult = 4,
    }

    public enum DSResultSetsType
    {
        kRST_Auto = 0,
        kRST_Manual = 1,
    }

    /// <summary>
    /// Starts at 0 with kInductanceTable, so default(DSResultTableType) is the inductance table.
    /// </summary>
    public enum DSResultTableType
    {
        kInductanceTable = 0,
        kFluxLinkageTable = 1,
        kForceTable = 2,
        kTorqueTable = 3,
        kReactionTable = 4,
    }

    /// <summary>
    /// kTimeValues is 0, so an unset x-axis setting reads as time values.
    /// </summary>
    public enum DSResultTrackerXAxisDisplay
    {
        kTimeValues = 0,
        kCumulativeIterationValues = 1,
    }
}
