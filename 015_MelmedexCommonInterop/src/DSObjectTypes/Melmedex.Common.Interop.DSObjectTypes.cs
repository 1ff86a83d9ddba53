/*
 * Declares the value sets for solver, solution, spring, stabilization, thickness, time,
 * topology-optimization, tree, weld and interface options, plus one struct that groups a thermal
 * condition with its numeric settings. Every member without an initializer takes the previous
 * value plus one, starting at 0, so its number depends on its position. Inserting or reordering
 * members changes the numbers of the members after them. Five enums assign explicit values
 * instead. The only link between the types is the struct's first field, which is typed by
 * DSThermalConditionType; that enum is declared just after the struct, which C# allows within a
 * namespace.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// kDSEvaluateAll is 0 and kDSRetrieveSingleResult is 1, so a zero-initialized field of this
    /// type reads as kDSEvaluateAll.
    /// </summary>
    public enum DSSolutionCombinationGoal
    {
        kDSEvaluateAll,
        kDSRetrieveSingleResult
    }
    /// <summary>
    /// kDSLinear is 0 and kDSQuadratic is 1, so the default value of this type is kDSLinear.
    /// </summary>
    public enum DSSolutionCombinationType
    {
        kDSLinear,
        kDSQuadratic
    }
    /// <summary>
    /// kSolutionCombinationOldWorksheet is 0 and KSolutionCombinationNewWorksheet is 1, in
    /// declaration order.
    /// </summary>
    public enum DSSolutionCombinationWorksheetType
    {
        kSolutionCombinationOldWorksheet,
        KSolutionCombinationNewWorksheet
    }
    /// <summary>
    /// The largest enum here has 51 members numbered 0 to 50 by position: kRAW_OUTPUT is 0,
    /// kSOLUTION_STATISTICS is 40 and kLOADSTEP_CONVERGED_POINTS_ATD is 50. Adding a member
    /// anywhere but the end shifts the number of every member after it, which changes the meaning
    /// of any value already held as an integer.
    /// </summary>
    public enum DSSolutionOutputType
    {
        kRAW_OUTPUT,
        kFORCE_CONVERGENCE,
        kDISP_CONVERGENCE,
        kHEAT_COVERGENCE,
        kTEMP_CONVERGENCE,
        kMAX_DOF_INC,
        kTIMEINC_VS_TIME,
        kLINE_SEARCH,
        kITERATION_VS_TIME,
        kBISECTION_POINTS,
        kTIME_INCREMENT,
        kSUBSTEP_CONVERGED_POINTS,
        kLOADSTEP_CONVERGED_POINTS,
        kCSG_CONVERGENCE,
        kTEMPERATURE_CHANGE,
        kPROP_CHANGE_PERCENT,
        kMOMENT_CONVERGENCE,
        kROTATION_CONVERGENCE,
        kENERGY_CONSERVATION,
        kMOMENTUM_SUMMARY,
        kENERGY_SUMMARY,
        kAMPS_CONVERGENCE,
        kCONTACT_OUTPUT,
        kDAEVALUATE,
        kDASOLVE,
        kPOST_OUTPUT,
        kREMESH_POINT,
        kFREQUENCY_CONVERGENCE,
        kPARTICIPATION_FACTOR,
        kTOPOLOGY_OPTIMIZATION_OUTPUT,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_OBJECTIVE,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_MASS,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_MANUFACTURING,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_VOLUME,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_GLOBALVMSTRESS,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_NATURAL_FREQUENCY,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_DISPLACEMENT,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_LOCAL_VMSTRESS,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_REACTION_FORCE,
        kTOPOLOGY_OPT_MESH_REFINEMENT_HISTORY,
        /// <summary>
        /// Value 40; the count continues past it, so
        /// kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_TEMPERATURE is 41, apart from the other
        /// _RESPONSE_ members, whose values lie between 31 and 38.
        /// </summary>
        kSOLUTION_STATISTICS,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_RESPONSE_TEMPERATURE,
        kTOPOLOGY_OPT_OBJECTIVE_CONSTRAINT_ALL,
        kMAX_FORCE_RESIDUAL,
        kSOLUTION_TRACKING,
        /// <summary>
        /// The _VS_TIME members are 45 to 48. They pair with kBISECTION_POINTS (9),
        /// kSUBSTEP_CONVERGED_POINTS (11), kLOADSTEP_CONVERGED_POINTS (12) and kREMESH_POINT (26)
        /// by name only, since no arithmetic relation links a member to its counterpart.
        /// </summary>
        kBISECTION_POINTS_VS_TIME,
        kSUBSTEP_CONVERGED_POINTS_VS_TIME,
        kLOADSTEP_CONVERGED_POINTS_VS_TIME,
        kREMESH_POINT_VS_TIME,
        kADR_CONVERGENCE,
        kLOADSTEP_CONVERGED_POINTS_ATD
    }
    /// <summary>
    /// kST_Unknown is 0, so an unset field of this type reads as unknown; the other 15 members run
    /// from kST_Structural at 1 to kST_ResponseSpectrum at 15.
    /// </summary>
    public enum DSSolutionType
    {
        kST_Unknown,
        kST_Structural,
        kST_Modal,
        kST_Thermal,
        kST_Shape,
        kST_PreStressedModal,
        kST_ThermalStress,
        kST_ThermalPreStressedModal,
        kST_ThermalShape,
        kST_Buckling,
        kST_Harmonic,
        kST_PreStressedHarmonic,
        kST_ElectroMagnetic,
        kST_SequenceStructural,
        kST_RandomVibration,
        kST_ResponseSpectrum
    }
    /// <summary>
    /// kJobAssignQueue is 0 and kJobAssignServer is 1.
    /// </summary>
    public enum DSSolveJobAssignmentType
    {
        kJobAssignQueue,
        kJobAssignServer
    }
    /// <summary>
    /// Five sites are numbered 0 to 4; kSolveOnLocalMachine, at 0, is what a default value selects.
    /// </summary>
    public enum DSSolveProcessSiteType
    {
        kSolveOnLocalMachine,
        kSolveOnLSFCluster,
        kSolveOnUNIXServer,
        kSolveOnCE,
        kSolveOnRSM
    }
    /// <summary>
    /// Six component kinds are numbered from kMaterialIDs at 0 to kNodeIDs at 5.
    /// </summary>
    public enum DSSolverComponentTypeEnum
    {
        kMaterialIDs,
        kElementNameIDs,
        kElementTypeIDs,
        kComponentName,
        kElementIDs,
        kNodeIDs
    }
    /// <summary>
    /// ProgramControlled comes first at 0, then Yes at 1 and No at 2. DSSolverCtrlsModeReuse,
    /// DSThermoelasticDampingType and DSUseExistingModesymmFile use the same order, but
    /// DSYesNoPControlled does not, so values cannot be converted between them by number.
    /// </summary>
    public enum DSSolverCtrlsIncludeNegativeLoadMultiplier
    {
        kDSIncludeNegativeLoadMultiplier_ProgramControlled,
        kDSIncludeNegativeLoadMultiplier_Yes,
        kDSIncludeNegativeLoadMultiplier_No
    }
    public enum DSSolverCtrlsModeReuse
    {
        kDSModeReuse_ProgramControlled,
        kDSModeReuse_Yes,
        kDSModeReuse_No
    }
    /// <summary>
    /// Verbosity grows with the value (Minimal 0, Medium 1, Verbose 2), so a comparison such as
    /// &gt;= kSolverFileVerbosityMedium selects the two higher levels.
    /// </summary>
    public enum DSSolverFileVerbosity
    {
        kSolverFileVerbosityMinimal,
        kSolverFileVerbosityMedium,
        kSolverFileVerbosityVerbose
    }
    /// <summary>
    /// kSOLVER_PROGRAM_CHOOSES is 0 and therefore the default; the other nine solvers take 1 to 9
    /// in declaration order.
    /// </summary>
    public enum DSSolverType
    {
        kSOLVER_PROGRAM_CHOOSES,
        kSOLVER_DIRECT,
        kSOLVER_ITERATIVE,
        kSOLVER_UNSYMM,
        kSOLVER_DAMP,
        kSOLVER_QRDAMP,
        kSOLVER_SNODE,
        kSOLVER_SUBSPACE,
        kSOLVER_SEQCONVPROGRAMMING,
        kSOLVER_OPTIMALITYCRITERIA
    }
    /// <summary>
    /// Values equal the dimension count, so (int)kSourceDimension3D is 3. No member is 0, so
    /// default(DSSourceDimension) holds an unnamed value for which Enum.IsDefined returns false.
    /// </summary>
    public enum DSSourceDimension
    {
        kSourceDimension2D = 2,
        kSourceDimension3D = 3,
    }
    /// <summary>
    /// Numbering starts at 1, which leaves 0, the default of any field of this type, without a
    /// named member.
    /// </summary>
    public enum DSSourceTargetSelection
    {
        kManualSource = 1,
        kManualSourceTarget = 2
    }
    public enum DSSpatialRadiationType
    {
        kSpatialRadiationType_Full,
        kSpatialRadiationType_Partial
    }
    /// <summary>
    /// Values count down from int.MaxValue: kSolutionCoordSystem is 2147483647, kNodalCoordSystem
    /// 2147483646, kElementalCoordSystem 2147483645 and kEndReleaseCoordSystem 2147483644. No
    /// member is 0, and adding one to kSolutionCoordSystem in unchecked int arithmetic wraps to
    /// int.MinValue.
    /// </summary>
    public enum DSSpecialCoordinateSystemType
    {
        kSolutionCoordSystem = int.MaxValue,
        kNodalCoordSystem = int.MaxValue - 1,
        kElementalCoordSystem = int.MaxValue - 2,
        kEndReleaseCoordSystem = int.MaxValue - 3
    }
    /// <summary>
    /// SpotWeldFileInput is 0 and SpotWeldManualInput is 1.
    /// </summary>
    public enum DSSpotWeldConnectionCreationMethod
    {
        SpotWeldFileInput,
        SpotWeldManualInput
    }
    /// <summary>
    /// SpotWeldMesh_Dependent is 0 and SpotWeldMesh_Independent is 1.
    /// </summary>
    public enum DSSpotWeldTypes
    {
        SpotWeldMesh_Dependent,
        SpotWeldMesh_Independent
    }
    /// <summary>
    /// kLinearSpring is 0; the three nonlinear behaviours follow at 1, 2 and 3, with
    /// kNonLinearSpring last.
    /// </summary>
    public enum DSSpringBehavior
    {
        kLinearSpring,
        kNonLinearSpringCompressionOnly,
        kNonLinearSpringTensionOnly,
        kNonLinearSpring
    }
    /// <summary>
    /// kSpringPreloadTypeNone is 0, so a default value means no preload; the four preload kinds
    /// take 1 to 4.
    /// </summary>
    public enum DSSpringPreloadType
    {
        kSpringPreloadTypeNone,
        kSpringPreloadTypeLoad,
        kSpringPreloadTypeTorque,
        kSpringPreloadTypeLength,
        kSpringPreloadTypeRotation
    }
    /// <summary>
    /// Only ELONGATION has an explicit value, 290; the rest follow from it, giving VELOCITY 291,
    /// ELASTIC_FORCE 292 and DAMPING_FORCE 293. Changing 290 moves all four, and 0 is not a member.
    /// </summary>
    public enum DSSpringResultType
    {
        ELONGATION = 290,
        VELOCITY,
        ELASTIC_FORCE,
        DAMPING_FORCE
    }
    public enum DSSpringScopingType
    {
        kSpringScopingTypeBodyToBody,
        kSpringScopingTypeBodyToGround
    }
    public enum DSSpringType
    {
        kSPRING_Longitudinal,
        kSPRING_Torsional
    }
    /// <summary>
    /// This has the same three-way shape as DSStiffnessValueType: program choice at 0, factor at 1
    /// and manual entry at 2.
    /// </summary>
    public enum DSSpringsStiffnessType
    {
        kStiffness_SPRINGS_PROGRAM_CHOOSES,
        kStiffness_SPRINGS_FACTOR,
        kStiffness_SPRINGS_MANUAL,
    }
    /// <summary>
    /// The order is No 0, MinTime 1, Yes 2, so MinTime sits between the other two by number.
    /// </summary>
    public enum DSStabilizationFirstSubstepOption
    {
        kStabilization_FirstSubstepOption_No,
        kStabilization_FirstSubstepOption_MinTime,
        kStabilization_FirstSubstepOption_Yes
    }
    public enum DSStabilizationMethod
    {
        kStabilization_Method_Energy,
        kStabilization_Method_Damping
    }
    /// <summary>
    /// kStabilization_Off is 0 and ProgramControlled is last at 3, so the default value of this
    /// type is off rather than program controlled.
    /// </summary>
    public enum DSStabilizationType
    {
        kStabilization_Off,
        kStabilization_Constant,
        kStabilization_Reduce,
        kStabilization_ProgramControlled,
    }
    public enum DSStageBehavior
    {
        kStageBehaviorNormal,
        kStageBehaviorCyclic
    }
    /// <summary>
    /// Eight behaviours are numbered 0 to 7; kStiffnessBehaviorDeformable, at 0, is the default and
    /// kStiffnessBehaviorExplicit is 7.
    /// </summary>
    public enum DSStiffnessBehavior
    {
        kStiffnessBehaviorDeformable,
        kStiffnessBehaviorRigid,
        kStiffnessBehaviorBeam,
        kStiffnessBehaviorRigidBeam,
        kStiffnessBehaviorSuperelement,
        kStiffnessBehaviorGasket,
        kStiffnessBehaviorStiffBeam,
        kStiffnessBehaviorExplicit
    }
    public enum DSStiffnessValueType
    {
        kSTIFFNESS_PROGRAM_CHOOSES,
        kSTIFFNESS_FACTOR,
        kSTIFFNESS_ABSOLUTE
    }
    /// <summary>
    /// ProgramControlled is 0, No is 1 and ForFutureSpectrum is 2.
    /// </summary>
    public enum DSStoreModalResult
    {
        kStoreModalResult_ProgramControlled,
        kStoreModalResult_No,
        kStoreModalResult_ForFutureSpectrum
    }
    /// <summary>
    /// kNonStressOrStrainResult is 0, so a zero value means neither stress nor strain; stress is 1
    /// and strain is 2.
    /// </summary>
    public enum DSStressOrStrainResultType
    {
        kNonStressOrStrainResult,
        kStressResult,
        kStrainResult
    }
    /// <summary>
    /// kStressStrainNone is the last member, 9, not 0, so a zero-initialized value reads as
    /// kEquivalent. Code that tests for none has to compare with kStressStrainNone explicitly.
    /// </summary>
    public enum DSStressStrainType
    {
        kEquivalent,
        kMaxPrincipal,
        kMidPrincipal,
        kMinPrincipal,
        kMaxShear,
        kIntensity,
        knormal,
        kShear,
        kThermal,
        kStressStrainNone
    }
    /// <summary>
    /// kSubScopingDefineByPly (1) and kSubScopingDefineByPlies (3) are separate values and do not
    /// compare equal.
    /// </summary>
    public enum DSSubScopingDefineByType
    {
        kSubScopingDefineByLayer,
        kSubScopingDefineByPly,
        kSubScopingDefineByEntireSection,
        kSubScopingDefineByPlies
    }
    /// <summary>
    /// Eight support kinds are numbered from FIXED_SURFACE at 0 to FRICTIONLESS_SURFACE at 7.
    /// </summary>
    public enum DSSupportTypes
    {
        FIXED_SURFACE,
        FIXED_FULL_EDGE,
        FIXED_VERTEX,
        FIXED_CYLINDER,
        RADIALLY_SUPPORTED_CYLINDER,
        RADIALLY_AND_AXIALLY_SUPPORTED_CYLINDER,
        PINNED_CYLINDER,
        FRICTIONLESS_SURFACE,
    }
    public enum DSSurfaceStiffnessBehavior
    {
        kSurfaceStiffnessMembraneBending,
        kSurfaceStiffnessMembraneOnly,
        kSurfaceStiffnessStressEval
    }
    public enum DSSymmetryBehavior
    {
        kSymmetryBehaviorFree,
        kSymmetryBehaviorCoupled
    }
    /// <summary>
    /// Each member repeats the enum name as a prefix; Manual is 0, SolverChosen 1 and Automatic 2.
    /// </summary>
    public enum DSSymmetryBoundaryDOFOrientation
    {
        DSSymmetryBoundaryDOFOrientation_Manual,
        DSSymmetryBoundaryDOFOrientation_SolverChosen,
        DSSymmetryBoundaryDOFOrientation_Automatic
    }
    public enum DSSymmetryExpansionType
    {
        kExpansionType_Cartesian,
        kExpansionType_Polar,
        kExpansionType_Axisymmetric,
    }
    /// <summary>
    /// UNKNOWN is 0; the seven symmetry kinds take 1 to 7, ending with EXTERNAL_CYCLIC.
    /// </summary>
    public enum DSSymmetryType
    {
        UNKNOWN,
        SYMMETRIC_S,
        ANTI_SYMMETRIC,
        EVEN_PERIODIC,
        ODD_PERIODIC,
        CYCLIC_S,
        LINEAR_PERIODIC,
        EXTERNAL_CYCLIC
    }
    public enum DSTableFittingMethod
    {
        kTableFittingProgramControlled,
        kTableFittingFFT
    }
    public enum DSTargetCorrection
    {
        kTNoCorrection,
        kTSmoothingCorrection,
    }
    public enum DSTargetOrientation
    {
        kTProgramControlledOrientation,
        kTManualCircleOrientation,
        kTManualSphereOrientation,
        kTManualCylinderOrientation
    }
    public enum DSTetIntegrationTypeEnum
    {
        kDSTetIntegrationType_ANP,
        kDSTetIntegrationType_SCP,
        kDSTetIntegrationType_NBS
    }
    /// <summary>
    /// A plain value type with four public fields and no constructor, so new
    /// DSThermalConditionSequenceInfo() zeroes everything: the condition type becomes
    /// kThermalConditionUniform, the id becomes 0 and both doubles become 0.0. Assigning or passing
    /// it copies all four fields, so a change made to a copy does not reach the original.
    /// </summary>
    public struct DSThermalConditionSequenceInfo
    {
        public DSThermalConditionType eThermalConditionType;
        /// <summary>
        /// As an unsigned 32-bit field it ranges from 0 to 4294967295; an int source needs an
        /// explicit cast, and unchecked (uint)-1 becomes 4294967295.
        /// </summary>
        public uint ulThermalEnvReferenceId;
        public double dUniformTemperatureValue;
        public double dThermalEnvironmentTime;
    }
    /// <summary>
    /// kThermalConditionNone is 2 rather than 0, so the zero default selects
    /// kThermalConditionUniform.
    /// </summary>
    public enum DSThermalConditionType
    {
        kThermalConditionUniform,
        kThermalConditionNonUniform,
        kThermalConditionNone
    }
    public enum DSThermalStrainCouplingType
    {
        kCouplingType_ProgramControlled,
        kCouplingType_Strong,
        kCouplingType_Weak
    }
    public enum DSThermoelasticDampingType
    {
        kThermoelasticDamping_ProgramControlled,
        kThermoelasticDamping_Yes,
        kThermoelasticDamping_No
    }
    /// <summary>
    /// kDataTypeUnknown at 0 makes unknown the default; thickness is 1 and offset is 2.
    /// </summary>
    public enum DSThicknessDataType
    {
        kDataTypeUnknown,
        kDataTypeThickness,
        kDataTypeOffset,
    }
    /// <summary>
    /// kTypeUnknown at 0 makes unknown the default; thickness is 1 and layered section is 2.
    /// </summary>
    public enum DSThicknessType
    {
        kTypeUnknown,
        kTypeThickness,
        kTypeLayeredSection,
    }
    /// <summary>
    /// kIncludeBendingStress is 0 and therefore the default; the Y-direction formula variant is 2.
    /// </summary>
    public enum DSThroughThicknessBendingStress
    {
        kIncludeBendingStress,
        kIgnoreBendingStress,
        kIncludeBendingStressUsingYDirFormula
    }
    public enum DSTimeDisplayType
    {
        kSinglePoint,
        kAllPoints
    }
    /// <summary>
    /// Four choices are numbered 0 to 3; kTimePointsAll is the default and kTimePointsSpecified is
    /// 3.
    /// </summary>
    public enum DSTimePointsOptions
    {
        kTimePointsAll,
        kTimePointsLast,
        kTimePointsEquallySpaced,
        kTimePointsSpecified
    }
    public enum DSTimeStepDefineByType
    {
        kTIME_STEP_DEFINEBY_SUBSTEPS,
        kTIME_STEP_DEFINEBY_TIME
    }
    /// <summary>
    /// kTT_Static is 0; kTT_Spectrum (4) and kTT_ResponseSpectrum (5) are distinct values.
    /// </summary>
    public enum DSTimeType
    {
        kTT_Static,
        kTT_Sequence,
        kTT_Harmonic,
        kTT_Transient,
        kTT_Spectrum,
        kTT_ResponseSpectrum
    }
    public enum DSToleranceType
    {
        k_ToleranceType_ProgramControlled,
        k_ToleranceType_Manual
    }
    /// <summary>
    /// kToolScopingOpUnknown at 0 keeps the default apart from Add (1), Remove (2), Activate (3)
    /// and Deactivate (4).
    /// </summary>
    public enum DSToolScopingOperation
    {
        kToolScopingOpUnknown,
        kToolScopingOpAdd,
        kToolScopingOpRemove,
        kToolScopingOpActivate,
        kToolScopingOpDeactivate
    }
    /// <summary>
    /// The member names end in 0 and 2, but their values are 0 and 1 because neither has an
    /// initializer; casting kTopOptEntry_2 to int gives 1, not 2.
    /// </summary>
    public enum DSTopOptEntryType
    {
        kTopOptEntry_0,
        kTopOptEntry_2
    }
    public enum DSTopoBoundType
    {
        kLowerBound,
        kUpperBound
    }
    public enum DSTopoConstraintStressType
    {
        kDSTopoConstraintVonMisesStress,
        kDSTopoConstraintMaximumPrincipalStress,
    }
    public enum DSTopoConstraintType
    {
        kDSResponseConstraintType,
        kDSManufacturingConstraintType
    }
    /// <summary>
    /// Eleven base result kinds are numbered 0 to 10 by position; kBaseResultTypeFrequency is 9 and
    /// kBaseResultTypeRobustFrequencies is 10.
    /// </summary>
    public enum DSTopoCriterionBaseResultType
    {
        kBaseResultTypeDisplacement,
        kBaseResultTypeTemperature,
        kBaseResultTypeReactionForce,
        kBaseResultCenterOfGravity,
        kBaseResultMomentOfIntertia,
        kBaseResultMass,
        kBaseResultVolume,
        kBaseResultRotation,
        kBaseResultTypeReactionMoment,
        kBaseResultTypeFrequency,
        kBaseResultTypeRobustFrequencies
    }
    public enum DSTopoCriterionReferenceType
    {
        kCriterionReferenceTypeNone,
        kCriterionReferenceTypeConstant
    }
    public enum DSTopoCriterionRobustFrequenciesReductionType
    {
        kCriterionRobustFrequenciesReductionTypeAverage,
        kCriterionRobustFrequenciesReductionTypeSmoothMin
    }
    public enum DSTopoCriterionSpatialReductionMethodType
    {
        kCriterionSpatialReductionMethodTypeDiscrete,
        kCriterionSpatialReductionMethodTypeContinuous
    }
    public enum DSTopoCriterionSpatialReductionType
    {
        kCriterionSpatialReductionTypeAverage,
        kCriterionSpatialReductionTypeMin,
        kCriterionSpatialReductionTypeAbsoluteMax,
        kCriterionSpatialReductionTypeStandardDeviation,
        kCriterionSpatialReductionTypeSum
    }
    public enum DSTopoCriterionType
    {
        kDSTopoPrimaryCriterion,
        kDSTopoCompositeCriterion
    }
    /// <summary>
    /// Eleven members are numbered 0 to 10: the X, Y and Z axes are 0, 1 and 2, then Total 3,
    /// FaceNormal 4, Directional 5, the three shear members 6 to 8, Principal 9 and Equivalent 10.
    /// </summary>
    public enum DSTopoCriterionVectorReductionType
    {
        kCriterionVectorReductionTypeXAxis,
        kCriterionVectorReductionTypeYAxis,
        kCriterionVectorReductionTypeZAxis,
        kCriterionVectorReductionTypeTotal,
        kCriterionVectorReductionTypeFaceNormal,
        kCriterionVectorReductionTypeDirectional,
        kCriterionVectorReductionTypeXYShear,
        kCriterionVectorReductionTypeYZShear,
        kCriterionVectorReductionTypeXZShear,
        kCriterionVectorReductionTypePrincipal,
        kCriterionVectorReductionTypeEquivalent
    }
    public enum DSTopoInitializationModifier
    {
        kTopoOInitializationModifierNone,
        kTopoOInitializationModifierHoles
    }
    public enum DSTopoModeTrackingOption
    {
        kTopoModeTrackingNone,
        kTopoModeTrackingStepToStep,
        kTopoModeTrackingToInital
    }
    public enum DSTopoNonLinearContact
    {
        kDSTopoNonLinearContactProgramControlled,
        kDSTopoNonLinearContactManual
    }
    /// <summary>
    /// kFormulationUndefined is 0 and distinct from kFormulationProgramControlled at 1, so a
    /// default value is undefined, not program controlled.
    /// </summary>
    public enum DSTopoObjectiveFormulation
    {
        kFormulationUndefined,
        kFormulationProgramControlled,
        kFormulationForce,
        kFormulationDisplacement,
        kFormulationTemperature,
        kFormulationThermalLoad,
        kFormulationVonMisesStress,
        kFormulationMaximumPrincipalStress,
    }
    /// <summary>
    /// kGoalUndefined is 0, so neither minimize (1) nor maximize (2) is chosen by default.
    /// </summary>
    public enum DSTopoObjectiveGoal
    {
        kGoalUndefined,
        kGoalMinimize,
        kGoalMaximize
    }
    /// <summary>
    /// kResponseTypeUndefined is 0; kResponseTypeCriterion is 6 and
    /// kResponseTypeEquivalentPlasticStrain is 8.
    /// </summary>
    public enum DSTopoObjectiveResponseType
    {
        kResponseTypeUndefined,
        kReponseTypeCompliance,
        kReponseTypeFrequency,
        kReponseTypeMass,
        kReponseTypeVolume,
        kResponseTypeThermalCompliance,
        kResponseTypeCriterion,
        kResponseTypeStress,
        kResponseTypeEquivalentPlasticStrain
    }
    public enum DSTopoObjectiveType
    {
        kObjectiveTypeUnknown,
        kObjectiveTypeSingle,
        kObjectiveTypeMultiple
    }
    /// <summary>
    /// Apart from the zero KFeederSIMULATION_UNKNOWN, the values are distinct powers of two, so
    /// several kinds fit in one value with bitwise OR. For example, STATIC_STRUCTURAL | MODAL is 3,
    /// STATIC_THERMAL | HARMONIC is 12, and (value &amp; KFeederSIMULATION_MODAL) != 0 tests for
    /// modal. The type has no [Flags] attribute, so ToString on a combination such as 3 prints the
    /// number, not member names.
    /// </summary>
    public enum DSTopoOptCombinedFeederSimType
    {
        KFeederSIMULATION_UNKNOWN = 0,
        KFeederSIMULATION_STATIC_STRUCTURAL = 1,
        KFeederSIMULATION_MODAL = 2,
        KFeederSIMULATION_STATIC_THERMAL = 4,
        KFeederSIMULATION_HARMONIC = 8
    }
    public enum DSTopoOptReactionForceCriteria
    {
        kTopoOptReactionForceCriteriaSumMax,
        kTopoOptReactionForceCriteriaNormMax
    }
    public enum DSTopoOptimizationDensityFilter
    {
        kDSTopoOptimizationDensityFilterProgControlled,
        kDSTopoOptimizationDensityFilterLinear,
        kDSTopoOptimizationDensityFilterNonLinear
    }
    /// <summary>
    /// No is 0, so export is off by default; the other three values, 1 to 3, pick which designs are
    /// exported.
    /// </summary>
    public enum DSTopoOptimizationExportDesignProperties
    {
        kDSTopoOptimizationExportDesignPropertiesNo,
        kDSTopoOptimizationExportDesignPropertiesOnFinalDesign,
        kDSTopoOptimizationExportDesignPropertiesAllAcceptedIterations,
        kDSTopoOptimizationExportDesignPropertiesCurrentIteration
    }
    public enum DSTopoOptimizationExportDesignPropertiesFileFormat
    {
        kDSTopoOptimizationExportDesignPropertiesFileFormatVTK,
        kDSTopoOptimizationExportDesignPropertiesFileFormatHDF5
    }
    /// <summary>
    /// ProgramControlled is 0, then Low 1, Medium 2 and High 3, so the levels after 0 rise with the
    /// value.
    /// </summary>
    public enum DSTopoOptimizationOutputLog
    {
        kDSTopoOptimizationOutputLogProgControlled,
        kDSTopoOptimizationOutputLogLow,
        kDSTopoOptimizationOutputLogMedium,
        kDSTopoOptimizationOutputLogHigh
    }
    public enum DSTopoPropertyControl
    {
        kTopoPropertyControl_ProgramControlled,
        kTopoPropertyControl_Manual
    }
    /// <summary>
    /// kTopoOptOutUndefined is 0; the five output choices are 1 to 5, with
    /// kTopoOptOutFinalShapeAsPmdb last.
    /// </summary>
    public enum DSTopologyOptimizationOutputs
    {
        kTopoOptOutUndefined,
        kTopoOptOutFinalShapeAsStl,
        kTopoOptOutInitialAndFinalShapeAsPmdbAndStl,
        kTopoOptOutInitialAndFinalShapeAsPmdbAndObj,
        kTopoOptOutFinalShapeAsCdb,
        kTopoOptOutFinalShapeAsPmdb,
    }
    public enum DSTransferAdmittanceModelType
    {
        kTransferAdmittanceModelType_PerforatedPlate,
        kTransferAdmittanceModelType_SquareGridStructure,
        kTransferAdmittanceModelType_HexagonalGridStructure
    }
    /// <summary>
    /// Six application kinds are numbered 0 to 5, from kImpact first to kUserSpecified last.
    /// </summary>
    public enum DSTransientApplicationType
    {
        kImpact,
        kHighSpeedDynamics,
        kModerateSpeedDynamics,
        kLowSpeedDynamics,
        kQuasiStatic,
        kUserSpecified
    }
    public enum DSTransientDampingType
    {
        kTransient_Damping_Program_Chooses,
        kTransient_Damping_Manual
    }
    public enum DSTreeGraphicsFilter
    {
        TreeGraphicsFilter_All,
        TreeGraphicsFilter_Visible,
        TreeGraphicsFilter_Invisible
    }
    /// <summary>
    /// SearchType_None at 0 is the default; the nine search kinds follow, from SearchType_Name at 1
    /// to SearchType_Scoping at 9.
    /// </summary>
    public enum DSTreeSearchType
    {
        SearchType_None,
        SearchType_Name,
        SearchType_Tag,
        SearchType_Class,
        SearchType_State,
        SearchType_Coordinate,
        SearchType_Assembly,
        SearchType_Graphics,
        SearchType_Environment,
        SearchType_Scoping
    }
    /// <summary>
    /// kDSTreeSectionUnknown is 0 and the last member, kDSTreeSectionChart, is 5.
    /// </summary>
    public enum DSTreeSectionType
    {
        kDSTreeSectionUnknown,
        kDSTreeSectionBranch,
        kDSTreeSectionSolComb,
        kDSTreeSectionTrunk,
        kDSTreeSectionRoot,
        kDSTreeSectionChart
    }
    /// <summary>
    /// Values follow declaration order only: ucsNEVER is 0, ucsEACH_SUBSTEP 2,
    /// ucsPROGRAM_CONTROLLED 4 and ucsEACH_EQUILIBRIUM_ITERATION_EXPONENTIAL 5, so the
    /// program-controlled choice is not the default.
    /// </summary>
    public enum DSUpdateContactStiffness
    {
        ucsNEVER,
        ucsEACH_EQUILIBRIUM_ITERATION,
        ucsEACH_SUBSTEP,
        ucsEACH_EQUILIBRIUM_ITERATION_AGGRESSIVE,
        ucsPROGRAM_CONTROLLED,
        ucsEACH_EQUILIBRIUM_ITERATION_EXPONENTIAL
    }
    public enum DSUseExistingModesymmFile
    {
        kDSUseExistingModesymmFile_ProgramControlled,
        kDSUseExistingModesymmFile_Yes,
        kDSUseExistingModesymmFile_No
    }
    /// <summary>
    /// kWEAK_SPRINGS_PROGRAM_CHOOSES is 0, ON is 1 and OFF is 2.
    /// </summary>
    public enum DSWeakSpringsType
    {
        kWEAK_SPRINGS_PROGRAM_CHOOSES,
        kWEAK_SPRINGS_ON,
        kWEAK_SPRINGS_OFF
    }
    /// <summary>
    /// Six creation modes are numbered 0 to 5. The curve-based modes take 0 to 2 and the edge-based
    /// modes 3 to 5, each group in the order alone, with bodies, with faces.
    /// </summary>
    public enum DSWeldControlCreateUsing
    {
        kWeldControlCreateUsingCurves,
        kWeldControlCreateUsingCurvesAndBodies,
        kWeldControlCreateUsingCurvesAndFaces,
        kWeldControlCreateUsingEdges,
        kWeldControlCreateUsingEdgesAndBodies,
        kWeldControlCreateUsingEdgesAndFaces
    }
    /// <summary>
    /// kWeldControlGenerateNSNo is 0; HAZ1 to HAZ3 are 4 to 6.
    /// </summary>
    public enum DSWeldControlGenerateNamedSelection
    {
        kWeldControlGenerateNSNo,
        kWeldControlGenerateNSTentExtension,
        kWeldControlGenerateNSTent,
        kWeldControlGenerateNSExtension,
        kWeldControlGenerateNSHAZ1,
        kWeldControlGenerateNSHAZ2,
        kWeldControlGenerateNSHAZ3
    }
    /// <summary>
    /// kWeldControlModeledAsTentAndExtension is 0 and therefore the default;
    /// kWeldControlModeledAs1D is 4.
    /// </summary>
    public enum DSWeldControlModeledAs
    {
        kWeldControlModeledAsTentAndExtension,
        kWeldControlModeledAsParentBodiesConnection,
        kWeldControlModeledAsTent,
        kWeldControlModeledAsExtension,
        kWeldControlModeledAs1D
    }
    public enum DSWeldControlSource
    {
        kWeldControlSourceGeometry,
        kWeldControlSourceMesh
    }
    public enum DSWeldControlTentDirection
    {
        kWeldControlTentDirectionNormal,
        kWeldControlTentDirectionReversed,
        kWeldControlTentDirectionBoth
    }
    /// <summary>
    /// ProgramControlled is 0, Min 1, Max 2, Both 3 and UserDefined 4.
    /// </summary>
    public enum DSWeldControlThicknessType
    {
        kWeldControlThicknessProgramControlled,
        kWeldControlThicknessMin,
        kWeldControlThicknessMax,
        kWeldControlThicknessBoth,
        kWeldControlThicknessUserDefined
    }
    public enum DSWeldControlType
    {
        kWeldControlTypeSeam,
        kWeldControlTypeSkip
    }
    /// <summary>
    /// Twenty-eight members are numbered 0 to 27 by position; for example, kWeldWorksheetMaterialId
    /// is 20 and kWeldWorksheetIntersectionTag is 27. Where these values are used as positional
    /// indexes, inserting or reordering members shifts every index after the change.
    /// </summary>
    public enum DSWeldWorkSheetColumns
    {
        kWeldWorksheetActive,
        kWeldWorksheetStepNumber,
        kWeldWorksheetSurf0,
        kWeldWorksheetSurf1,
        kWeldWorksheetWeldCurve,
        kWeldWorksheetEdge,
        kWeldWorksheetEdgeMeshSize,
        kWeldWorksheetAdjustHeight,
        kWeldWorksheetWeldAngle,
        kWeldWorksheetWeldLength,
        kWeldWorksheetWeldPitch,
        kWeldWorksheetNumberofWelds,
        kWeldWorksheetOffset1,
        kWeldWorksheetOffset2,
        kWeldWorksheetOffsetLayerHeight,
        kWeldWorksheetNumberofLayers,
        kWeldWorksheetGenerateEndcaps,
        kWeldWorksheetSharpAngle,
        kWeldWorksheetConnectionTolerance,
        kWeldWorksheetLapAngleTolerance,
        kWeldWorksheetMaterialId,
        kWeldWorksheetThicknessValue,
        kWeldWorksheetMinThicknessFactor,
        kWeldWorksheetMaxThicknessFactor,
        kWeldWorksheetSmoothing,
        kWeldWorksheetOffsetLayerGrowthRate,
        kWeldWorksheetCrossSectionId,
        kWeldWorksheetIntersectionTag,
    }
    /// <summary>
    /// kYNP_No is 0, kYNP_Yes 1 and kYNP_PControlled 2, so the default is No, unlike the enums here
    /// that put program control at 0.
    /// </summary>
    public enum DSYesNoPControlled
    {
        kYNP_No,
        kYNP_Yes,
        kYNP_PControlled
    }
    /// <summary>
    /// kNoCMS is 0; the three passes follow as 1, 2 and 3 in declaration order.
    /// </summary>
    public enum DS_CMS_SolutionStage
    {
        kNoCMS,
        kGenPass,
        kUsePass,
        kExpansionPass
    }
    /// <summary>
    /// Thirteen conditions are numbered 0 to 12, with the unknown condition first and
    /// CP_Interface_DistributedMassCondition at 12.
    /// </summary>
    public enum DS_CP_InterfaceCondition
    {
        CP_Interface_UnknownCondition,
        CP_Interface_ContactCondition,
        CP_Interface_BeamCondition,
        CP_Interface_JointCondition,
        CP_Interface_SpotWeldCondition,
        CP_Interface_MeshConnectionCondition,
        CP_Interface_SpringCondition,
        CP_Interface_BearingCondition,
        CP_Interface_LoadCondition,
        CP_Interface_NamedSelectionCondition,
        CP_Interface_RemotePointCondition,
        CP_Interface_PointMassCondition,
        CP_Interface_DistributedMassCondition
    }
    /// <summary>
    /// CP_Interface_UnknownSide is 0, and the sides run to CP_Interface_SlaveGeometrySide at 6.
    /// </summary>
    public enum DS_CP_InterfaceSide
    {
        CP_Interface_UnknownSide,
        CP_Interface_ContactSide,
        CP_Interface_TargetSide,
        CP_Interface_ReferenceSide,
        CP_Interface_MobileSide,
        CP_Interface_MasterGeometrySide,
        CP_Interface_SlaveGeometrySide,
    }
    /// <summary>
    /// The unknown source is 0, automatic is 1 and manual is 2.
    /// </summary>
    public enum DS_CP_InterfaceSource
    {
        CP_Interface_UnknownSource,
        CP_Interface_AutomaticSource,
        CP_Interface_ManualSource
    }
    /// <summary>
    /// The unknown subtype is 0; face, edge, vertex and node take 1 to 4.
    /// </summary>
    public enum DS_CP_InterfaceSubType
    {
        CP_Interface_SubType_Unknown,
        CP_Interface_SubType_Face,
        CP_Interface_SubType_Edge,
        CP_Interface_SubType_Vertex,
        CP_Interface_SubType_Node
    }
    /// <summary>
    /// CP_Interface_AllType is the last value, 3, after the general type (1) and the remote point
    /// type (2).
    /// </summary>
    public enum DS_CP_InterfaceType
    {
        CP_Interface_UnknownType,
        CP_Interface_GeneralType,
        CP_Interface_RemotePointType,
        CP_Interface_AllType,
    }
    /// <summary>
    /// NS_UnknownAction is 0; NS_Add is 4 because it follows Filter, Remove and Invert, and
    /// NS_Diagnostics is 6.
    /// </summary>
    public enum DS_NSAction
    {
        NS_UnknownAction,
        NS_Filter,
        NS_Remove,
        NS_Invert,
        NS_Add,
        NS_Convert,
        NS_Diagnostics
    }
}
