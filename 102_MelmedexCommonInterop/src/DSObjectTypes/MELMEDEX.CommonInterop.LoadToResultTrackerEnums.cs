/*
 * Declares integer-backed enumerations under one namespace: named constants only, with no methods,
 * fields or shared state. All but two enums give each member an explicit number, so reordering
 * members leaves their values unchanged. Many put an unknown, undefined or program-chooses member
 * at 0, which is what default(T) and an unassigned field hold. DSMaterialObjectFilter,
 * DSNonlinearityBitmask and DSPhysicsType use power-of-two members that combine with bitwise OR.
 * The rest are plain choice lists, some with gaps, shared values or implicit numbering, noted
 * below.
 */
namespace Melmedex.Common.Interop.DSObjectTypes {
	/// <summary>
	/// kRigid is 0, so a default-initialized value reads as rigid rather than as an unset state.
	/// </summary>
	public enum DSLoadBehavior : int {
		kRigid = 0,
		kDeformable = 1,
		kBeamLB = 2,
		kCoupledLB = 3
	}

	public enum DSLoadGroupDataTypeOptions : int {
		kLGImportForceMoment = 0,
		kLGImportForceOnly = 1,
		kLGImportMomentOnly = 2
	}

	/// <summary>
	/// kLGStatusUnknown is the default at 0. kLGStatusFailed comes after kLGStatusUptodate at 4, so
	/// an ordering test such as status &gt;= kLGStatusUptodate also matches the failed state.
	/// </summary>
	public enum DSLoadGroupStatus : int {
		kLGStatusUnknown = 0,
		kLGStatusNoData = 1,
		kLGStatusObsolete = 2,
		kLGStatusUptodate = 3,
		kLGStatusFailed = 4
	}

	public enum DSLoadGroupType : int {
		kLGTypeUnknown = 0,
		kConductor = 1,
		kLGTypeImported = 2
	}

	public enum DSLoadGroupUpdateOptions : int {
		kLGUpdateRegenerate = 0,
		kLGUpdateReuse = 1
	}

	/// <summary>
	/// kRealandImg is 0, so both parts are the default choice.
	/// </summary>
	public enum DSLoadRealImaginaryType : int {
		kRealandImg = 0,
		kRealOnly = 1,
		kImgOnly = 2
	}

	public enum DSLoadSequenceType : int {
		kLOAD_SEQUENCE_UNKNOWN = 0,
		kLOAD_SEQUENCE_SCALAR = 1,
		kLOAD_SEQUENCE_VECTOR = 2,
		kLOAD_SEQUENCE_PRETENSION = 3
	}

	/// <summary>
	/// Values run from 0 to 12 without gaps. NO_SELECTION is 4, not 0, so a default-initialized
	/// value means GEOMETRY_SELECTION, and the no-selection case can only be detected by comparing
	/// against 4.
	/// </summary>
	public enum DSLocationDefinitionMethod : int {
		GEOMETRY_SELECTION = 0,
		COORDINATE_SYSTEM_SELECTION = 1,
		NAMED_SELECTION = 2,
		BOUNDARY_CONDITION_SELECTION = 3,
		NO_SELECTION = 4,
		CONTACT_REGION_SELECTION = 5,
		REMOTE_POINT_SELECTION = 6,
		BEAM_CONNECTION_SELECTION = 7,
		USER_DEFINED_COORDINATES = 8,
		MESH_CONNECTION_SELECTION = 9,
		SPRING_CONNECTION_SELECTION = 10,
		SLICE_PLANE_SURFACE_SELECTION = 11,
		BEARING_CONNECTION_SELECTION = 12
	}

	public enum DSMBDStabilizationType : int {
		kMBDStabilization_PROGRAM_CHOOSES = 0,
		kMBDStabilization_ON = 1,
		kMBDStabilization_OFF = 2
	}

	public enum DSMBDTimeIntegrationType : int {
		kMBDTimeInt_Unknown = 0,
		kMBDTimeInt_RK4 = 1,
		kMBDTimeInt_RK5 = 2
	}

	public enum DSMPIType : int {
		kMPI_TYPE_PCMPI = 0,
		kMPI_TYPE_INTELMPI = 1,
		kMPI_TYPE_MSMPI = 2
	}

	/// <summary>
	/// Single members are powers of two from 1 to 256, so they can be OR-ed into one mask and
	/// tested with (mask &amp; member) != 0. For example, Thickness | Spring is 4 | 256 = 260.
	/// </summary>
	public enum DSMaterialObjectFilter : int {
		objectFilter_None = 0,
		objectFilter_Prototype = 1,
		objectFilter_BeamConnection = 2,
		objectFilter_Thickness = 4,
		objectFilter_ACPSection = 8,
		objectFilter_RemotePoint = 16,
		objectFilter_Delamination = 32,
		objectFilter_ContactRegion = 64,
		objectFilter_ExternalMetalFraction = 128,
		objectFilter_Spring = 256,
		/// <summary>
		/// 479 is 256+128+64+16+8+4+2+1, the OR of every single-bit member except
		/// objectFilter_Delamination. For example, (479 &amp; 32) gives 0, while (479 &amp; 64)
		/// gives 64.
		/// </summary>
		objectFilter_ForMaterialCompleteness = 479,
		/// <summary>
		/// Shares the value 64 with objectFilter_ContactRegion, so both names are the same
		/// constant. A switch cannot list them as separate cases, and converting 64 to text may
		/// give either name.
		/// </summary>
		objectFilter_SkipContactRegion = 64,
		/// <summary>
		/// Equals 0, the same as objectFilter_None. Masking any value with it gives 0, so it can
		/// only be recognized by comparing the whole value to 0, and that comparison also matches
		/// objectFilter_None.
		/// </summary>
		objectFilter_All = 0
	}

	public enum DSMaterialPolarizationDirection : int {
		kMatPolarDir_PosX = 0,
		kMatPolarDir_NegX = 1
	}

	/// <summary>
	/// Values are contiguous from 0 to 51, with kUndefinedProperty as the default. A new property
	/// needs a number above 51 so that no existing number shifts.
	/// </summary>
	public enum DSMaterialProperty : int {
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
		kBISOYieldStrength = 26,
		kBISOTangentModulus = 27,
		kStressStrain = 28,
		kRelativePermeability = 29,
		kElectricResistivity = 30,
		kMagneticBH = 31,
		kDemagnetizationBH = 32,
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
		kOrthotropicRelativePermeabilityNL_Z = 51
	}

	/// <summary>
	/// PROGRAM_CHOOSES is 0, so an unassigned value already means the program chooses, and only
	/// kMEMORY_SETTINGS_MANUAL needs to be set explicitly.
	/// </summary>
	public enum DSMemorySettingsType : int {
		kMEMORY_SETTINGS_PROGRAM_CHOOSES = 0,
		kMEMORY_SETTINGS_MANUAL = 1
	}

	public enum DSMeshActionType : int {
		kMeshActionUnknown = 0,
		kMeshActionNodeMove = 1,
		kMeshActionFracture = 2,
		kMeshActionMeshConnection = 3,
		kMeshActionBaseMeshObsoleted = 4,
		kMeshActionRenumber = 5,
		KMeshActionMeshed = 6,
		kMeshActionNodeMerge = 7,
		KMeshActionMeshImported = 8
	}

	public enum DSMeshConnectionGroupType : int {
		kMeshConnectionGroup = 0,
		kNodeMergeGroup = 1,
		kContactMatchGroup = 2
	}

	public enum DSMeshConnectionType : int {
		kManualMeshConnection = 0,
		kManualNodeMerge = 1,
		kAutomaticMeshConnection = 2,
		kAutomaticNodeMerge = 3,
		kContactMatch = 4
	}

	/// <summary>
	/// Disabled is 0 and enabled is 1, matching false and true when the value is cast to int.
	/// </summary>
	public enum DSMeshControlEnabledType : int {
		kControlDisabled = 0,
		kControlEnabled = 1
	}

	/// <summary>
	/// Numbers are sparse: 0, 11, 14, 21, 23, 26, then 28 to 42. An int in a gap, such as 12 or 27,
	/// still casts to this type without error but matches no member, so Enum.IsDefined is needed to
	/// reject it.
	/// </summary>
	public enum DSMeshControls : int {
		kRelevance = 0,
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
		kGlobalSettings = 42
	}

	public enum DSMeshDisplayStyle : int {
		kDisplayMeshByBodyColor = 0,
		kDisplayMeshByElementQuality = 1,
		kDisplayMeshByAspectRatio = 2,
		kDisplayMeshByJacobianRatio = 3,
		kDisplayMeshByWarpingFactor = 4,
		kDisplayMeshByParallelDeviation = 5,
		kDisplayMeshByMaximumCornerAngle = 6,
		kDisplayMeshBySkewness = 7,
		kDisplayMeshByOrthogonalQuality = 8,
		kDisplayMeshByShellThickness = 9
	}

	public enum DSMeshRenumberingControlType : int {
		kBodyMeshRenumberingControl = 0,
		kVertexMeshRenumberingControl = 1
	}

	public enum DSMeshingState : int {
		kMSUnknown = 0,
		kMSEmpty = 1,
		kMSMeshed = 2,
		kMSRefined = 3,
		kMSFailed = 4,
		kMSMeshedNeedsRefined = 5,
		kMSEmptyScope = 6
	}

	public enum DSMinMax : int {
		DS_MIN = 0,
		DS_MAX = 1
	}

	public enum DSModalFrequencyRangeType : int {
		kMODAL_FREQ_RANGE_PROGRAM_CHOOSES = 0,
		kMODAL_FREQ_RANGE_MANUAL = 1
	}

	/// <summary>
	/// The number is not the count in the member's name: two complex results is value 1 and four is
	/// value 2. A count therefore cannot be cast directly to this type.
	/// </summary>
	public enum DSModalResultsCase : int {
		kModal_NO_COMLEX_RESULTS = 0,
		kModal_2_COMLEX_RESULTS = 1,
		kModal_4_COMLEX_RESULTS = 2
	}

	public enum DSMultipleNodeType : int {
		thMINIMUM = 0,
		thMAXIMUM = 1,
		thAVERAGE = 2
	}

	/// <summary>
	/// Unknown at 0 comes before ProgramControlled at 1, so a default value is unknown rather than
	/// program controlled, unlike enums such as DSMemorySettingsType.
	/// </summary>
	public enum DSNewtonRaphsonType : int {
		kDSNewtonRaphsonType_Unknown = 0,
		kDSNewtonRaphsonType_ProgramControlled = 1,
		kDSNewtonRaphsonType_Full = 2,
		kDSNewtonRaphsonType_Modified = 3,
		kDSNewtonRaphsonType_Unsymmetric = 4
	}

	public enum DSNonlinearAdaptivityActionType : int {
		kDSNonlinearAdaptivityAction_Undefined = 0,
		kDSNonlinearAdaptivityAction_Add = 1,
		kDSNonlinearAdaptivityAction_Delete = 2,
		kDSNonlinearAdaptivityAction_On = 3,
		kDSNonlinearAdaptivityAction_Off = 4,
		kDSNonlinearAdaptivityAction_Default = 5
	}

	public enum DSNonlinearAdaptivityControl : int {
		kNLADCtrlUnknown = 0,
		kNLADCtrlNumSculptedLayers = 1,
		kNLADCtrlBoundaryAngle = 2,
		kNLADCtrlRemeshingGradient = 3,
		kNLADCtrlGlobalSizeRatio = 4,
		kNLADCtrlEdgeSplitAngle = 5,
		kNLADCtrlLocalSizeRatio = 6
	}

	public enum DSNonlinearAdaptivityCriterionType : int {
		kDSNonlinearAdaptivityCriterion_Undefined = 0,
		kDSNonlinearAdaptivityCriterion_Contact = 1,
		kDSNonlinearAdaptivityCriterion_Energy = 2,
		kDSNonlinearAdaptivityCriterion_Box = 3,
		kDSNonlinearAdaptivityCriterion_Mesh = 4
	}

	public enum DSNonlinearAdaptivityListType : int {
		kDSNonlinearAdaptivityList_None = 0,
		kDSNonlinearAdaptivityList_All = 1,
		kDSNonlinearAdaptivityList_CurrentComponent = 2
	}

	public enum DSNonlinearAdaptivityOptionType : int {
		kDSNonlinearAdaptivityOption_Undefined = 0,
		kDSNonlinearAdaptivityOption_Skewness = 1,
		kDSNonlinearAdaptivityOption_Shape = 2
	}

	/// <summary>
	/// _All is 3, which equals 1 | 2. A bitwise test reads it as both RecurrenceRate and
	/// SpacedPoints, while an equality test treats it as a separate choice.
	/// </summary>
	public enum DSNonlinearAdaptivityUpdateType : int {
		kDSNonlinearAdaptivityUpdateDefineBy_Undefined = 0,
		kDSNonlinearAdaptivityUpdateDefineBy_RecurrenceRate = 1,
		kDSNonlinearAdaptivityUpdateDefineBy_SpacedPoints = 2,
		kDSNonlinearAdaptivityUpdateDefineBy_All = 3
	}

	public enum DSNonlinearFormulationType : int {
		kNONLINEAR_FORMULATION_PROGRAM_CHOOSES = 0,
		kNONLINEAR_FORMULATION_FULL = 1,
		kNONLINEAR_FORMULATION_QUASI = 2
	}

	/// <summary>
	/// Sixteen single-bit flags, from 1 to 32768, all within the low 16 bits. Contact with large
	/// deformation is 1 | 4 = 5, and each flag is tested with (mask &amp; flag) != 0. No member is
	/// 0, so an empty mask has no name.
	/// </summary>
	public enum DSNonlinearityBitmask : int {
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
		kNLNewtonRaphsonOption = 32768
	}

	public enum DSObjectSideType : int {
		kDSObjectSideTypeUnknown = 0,
		kDSObjectSideTypeReference = 1,
		kDSObjectSideTypeMobile = 2
	}

	public enum DSOutcomeType : int {
		kOTUnknown = 0,
		kOTNoResults = 1,
		kOTResultsRange = 2,
		kOTAllResults = 3
	}

	/// <summary>
	/// kPFactorAll is simply the next number after the three single results. Because
	/// kParticipationFactor is 0, it cannot be OR-ed in, so 3 does not work as a mask of the other
	/// three.
	/// </summary>
	public enum DSPFactorResultType : int {
		kParticipationFactor = 0,
		kEffectiveMass = 1,
		kCumulativeEffectiveMassRatio = 2,
		kPFactorAll = 3
	}

	public enum DSParameterSetStatus : int {
		kParamSetDone = 0,
		kParamSetFailed = 1,
		kParamSetAborted = 2,
		kParamSetObsolete = 3,
		kParamSetReady = 4,
		kParamSetInvalid = 5
	}

	/// <summary>
	/// Numbering starts at 1, so default(DSParameterType) is 0, which names no member and is
	/// neither kDouble nor kString.
	/// </summary>
	public enum DSParameterType : int {
		kDouble = 1,
		kString = 2
	}

	/// <summary>
	/// There are no explicit values, so members take 0 to 4 in declaration order: DS_FAIL_BELOW is
	/// 0 and DS_UNKNOWN is 4. Inserting or reordering members changes the number of every member
	/// after the change.
	/// </summary>
	public enum DSPassFailResult {
		DS_FAIL_BELOW,
		DS_FAIL_ABOVE,
		DS_PASS_BELOW,
		DS_PASS_ABOVE,
		DS_UNKNOWN
	}

	public enum DSPathScopingType : int {
		kPathScopingTypePoints = 0,
		kPathScopingTypeEdge = 1,
		kPathScopingTypeRay = 2
	}

	/// <summary>
	/// Members from 1 to 32 are single bits whose OR is 63. kPT_All is 536870912, which is 2 to the
	/// 29th, a separate bit rather than that union. So (kPT_All &amp; kPT_Thermal) is 0, and
	/// kPT_All has to be checked on its own.
	/// </summary>
	public enum DSPhysicsType : int {
		kPT_Unknown = 0,
		kPT_Mechanical = 1,
		kPT_Thermal = 2,
		kPT_ElectricCond = 4,
		kPT_Electromagnetic = 8,
		kPT_ExplicitCDI = 16,
		kPT_Customizable = 32,
		kPT_All = 536870912
	}

	public enum DSPipeLoadingType : int {
		kPipeLoadingUnknown = 0,
		kPipeLoadingInternal = 1,
		kPipeLoadingExternal = 2
	}

	/// <summary>
	/// Numbering starts at 1, as in DSParameterType, so a zero value names no plot type.
	/// </summary>
	public enum DSPlotType : int {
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
		kProgressiveDamageStatus = 14
	}

	public enum DSPostProcessingMeshSourceType : int {
		kDSPostProcessingMeshSource_PROGRAM_CHOOSES = 0,
		kDSPostProcessingMeshSource_MECHANICAL = 1,
		kDSPostProcessingMeshSource_RESULT_FILE = 2
	}

	public enum DSPreStressContactStatus : int {
		kPreStressContactUnknown = 0,
		kPreStressContactTrueStatus = 1,
		kPreStressContactForceSticking = 2,
		kPreStressContactForceBonded = 3
	}

	/// <summary>
	/// kPreStressUnknown is 0, so a default value is unknown rather than program controlled.
	/// </summary>
	public enum DSPreStressStateChoice : int {
		kPreStressUnknown = 0,
		kPreStressProgramControlled = 1,
		kPreStressLoadStep = 2,
		kPreStressTime = 3
	}

	/// <summary>
	/// Values run from 0 to 42 without gaps, with kShowAll as the default.
	/// </summary>
	public enum DSProbeDisplayFilter : int {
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
		kShowBearingDampingForce2 = 42
	}

	public enum DSProbeResultType : int {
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
		kProbeBearing = 36
	}

	public enum DSProbeSelFreqRangeType : int {
		kSelFreqRangeTypeFull = 0,
		kSelFreqRangeTypeManual = 1
	}

	public enum DSProbeType : int {
		kGeometryScopedProbe = 0,
		kLocationProbe = 1,
		kDSIdScopedProbe = 2,
		kGlobalScopedProbe = 3
	}

	public enum DSProgContrExpdResSubType : int {
		kProgContrExpdResSubType_Unknown = 0,
		kProgContrExpdResSubType_ModalSolution = 1,
		kProgContrExpdResSubType_HarmonicSolution = 2,
		kProgContrExpdResSubType_TransientSolution = 3
	}

	public enum DSPrototypeBehavior : int {
		kBehaviorNone = 0,
		kBehaviorConstructionBody = 1
	}

	public enum DSPrototypeDisplayStyle : int {
		kDisplayByBodyColor = 0,
		kDisplayByThickness = 1,
		kDisplayByMaterial = 2,
		kDisplayByNonLinear = 3,
		kDisplayByStiffness = 4,
		kDisplayByPartColor = 5,
		kDisplayByVisibleThickness = 6,
		kDisplayByAssemblyColor = 7,
		kDisplayByCondensedPartsColor = 8
	}

	public enum DSRBDContactDetection : int {
		kCDProgramControlled = 0,
		kCDGeometryBased = 1,
		kCDMeshBased = 2
	}

	public enum DSReactionDisplayFilter : int {
		kShowAllReactions = 0,
		kShowNoReactions = 1,
		kShowComponentReactions = 2,
		kShowMagnitudeReactions = 3
	}

	public enum DSReferenceFrameType : int {
		kReferenceFrameTypeUnknown = 0,
		kReferenceFrameTypeLagrangian = 1,
		kReferenceFrameTypeEulerianVirtual = 2
	}

	public enum DSRemoteApplicationType : int {
		kApplied_UnknownAttachment = 0,
		kApplied_DirectAttachment = 1,
		kApplied_RemoteAttachment = 2
	}

	public enum DSRemotePointDOFSelectionType : int {
		kDOF_SELECTION_PROGRAM_CHOOSES = 0,
		kDOF_SELECTION_MANUAL = 1
	}

	public enum DSRestartAction : int {
		kRestartContinueAnalysis = 0,
		kRestartWriteResultFile = 1
	}

	public enum DSRestartControlsType : int {
		kRestartControlsProgramChooses = 0,
		kRestartControlsManual = 1,
		kRestartControlsOff = 2
	}

	public enum DSRestartLoadModType : int {
		kRestartLoadModTypeNone = 0,
		kRestartLoadModTypeTabularData = 1,
		kRestartLoadModTypeSFECommand = 2
	}

	/// <summary>
	/// Holds only two fixed numbers, 1000001 and 1000002. Any other int cast to this type keeps its
	/// number but matches neither member.
	/// </summary>
	public enum DSRestartPointIndex : int {
		kInitialRestartPointIndex = 1000001,
		kSolvedRestartPointIndex = 1000002
	}

	/// <summary>
	/// Yes is 0 and No is 1, the reverse of a boolean cast, so (int)value being nonzero means files
	/// are not retained.
	/// </summary>
	public enum DSRestartRetainFilesType : int {
		kRestartRetainFilesYes = 0,
		kRestartRetainFilesNo = 1
	}

	public enum DSRestartSaveAtLoadStep : int {
		kSaveLoadStepNone = 0,
		kSaveLoadStepLast = 1,
		kSaveLoadStepAll = 2
	}

	public enum DSRestartSaveAtSubstep : int {
		kSaveSubstepNone = 0,
		kSaveSubstepLast = 1,
		kSaveSubstepAll = 2,
		kSaveSubstepUserDefined = 3,
		kSaveSubstepEquallySpaced = 4
	}

	public enum DSRestartType : int {
		kRestartProgramChooses = 0,
		kRestartManual = 1,
		kRestartOff = 2
	}

	/// <summary>
	/// There is no explicit numbering, so HISTOGRAM is 0, XYPLOT is 1 and NOPLOT is 2. A default
	/// value is HISTOGRAM, not NOPLOT, and inserting a member shifts the numbers that follow it.
	/// </summary>
	public enum DSResultChartGraphType {
		HISTOGRAM,
		XYPLOT,
		NOPLOT
	}

	public enum DSResultGraphType : int {
		kRESULTGRAPH_TIME = 0,
		kRESULTGRAPH_S = 1,
		kRESULTGRAPH_MODE = 2,
		kRESULTGRAPH_FREQUENCY = 3,
		kRESULTGRAPH_PHASE = 4
	}

	public enum DSResultScopeType : int {
		kGeometryScopedResult = 0,
		kLocationScopedResult = 1,
		kBoundaryScopedResult = 2,
		kContactScopedResult = 3,
		kRemotePointScopedResult = 4
	}

	/// <summary>
	/// kRST_Auto is 0, so an unassigned value means automatic result sets.
	/// </summary>
	public enum DSResultSetsType : int {
		kRST_Auto = 0,
		kRST_Manual = 1
	}

	public enum DSResultTableType : int {
		kInductanceTable = 0,
		kFluxLinkageTable = 1,
		kForceTable = 2,
		kTorqueTable = 3,
		kReactionTable = 4
	}

	/// <summary>
	/// kTimeValues is 0 and is therefore the default, while kCumulativeIterationValues is 1.
	/// </summary>
	public enum DSResultTrackerXAxisDisplay : int {
		kTimeValues = 0,
		kCumulativeIterationValues = 1
	}
}
