using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Codes are shared with native components; the numeric values, not the names, are the
    /// contract, so existing values must not change.
    /// </summary>
    public enum AnalysisType
    {
        /// <summary>
        /// Zero is unknown, so an unset field never reads as a real analysis kind.
        /// </summary>
        ATUnknown = 0,
        ATStress = 1,
        ATModal = 2,
        ATShape = 3,
        ATThermal = 4,
        ATHarmonic = 5,
        ATEmag = 6,
        ATInitialContact = 7,
        ATSpectral = 8,
        ATElectric = 9,
        ATResponseSpectrum = 10,
        ATThermoElectric = 11,
        ATExplicit = 12,
        ATDesignAssessment = 13,
        ATSolvePostSnippet = 14,
        ATCondenseParts = 15,
        ATGenerateCDB = 16,
        ATTopologyOptimization = 17,
        ATCoupledphysics = 18,
    }

    /// <summary>
    /// DS nodal loads and supports displacement types.
    /// </summary>
    public enum BC_DISP_TYPE
    {
        /// <summary>
        /// Components are numbered from zero in X, Y, Z order, three translations then three
        /// rotations, so a value can index a six-slot per-node array.
        /// </summary>
        k_UX = 0,    //Translation along X axis.
        k_UY = 1,    //Translation along Y axis.
        k_UZ = 2,    //Translation along Z axis.
        k_ROTX = 3,    //Rotation about X axis.
        k_ROTY = 4,    //Rotation about Y axis.
        k_ROTZ = 5,    //Rotation about Z axis.
    }
    public enum CFCCoreFailureConf
    {
        CFC_CoreFailure_ShearStresses = 0,
        CFC_CoreFailure_NormalStresses = 1,
        CFC_CoreFailure_WeightingFactor = 2,
        /// <summary>
        /// LastEntry marks the count of configuration entries before it, here three, and can size
        /// tables indexed by this enum; new entries go before it and it moves up.
        /// </summary>
        CFC_CoreFailure_LastEntry = 3,
    }
    public enum CFCCrimpingConf
    {
        CFC_Crimping_Parameter_CoreFactor = 0,
        CFC_Crimping_Parameter_FaceSheetFactor = 1,
        CFC_Crimping_WeightingFactor = 2,
        /// <summary>
        /// Count sentinel: three entries precede it, so tables indexed by the enum need three
        /// slots.
        /// </summary>
        CFC_Crimping_LastEntry = 3,
    }
    public enum CFCCriteriaCatalog
    {
        /// <summary>
        /// Zero is the unknown catalog, so a default-initialized value reads as unknown rather than
        /// as a real catalog.
        /// </summary>
        CFC_Catalog_Unknown = 0,
        CFC_Catalog_ReinforcedPly = 1,
        CFC_Catalog_Sandwich = 2,
        CFC_Catalog_Isotropic_Material = 3
    }
    public enum CFCCriteriaType
    {
        CFC_MaxStrain = 0,
        CFC_MaxStress = 1,
        CFC_TsaiWu = 2,
        CFC_TsaiHill = 3,
        CFC_Hoffman = 4,
        CFC_Hashin = 5,
        CFC_Puck = 6,
        CFC_LaRC = 7,
        CFC_Cuntze = 8,
        CFC_Wrinkling = 9,
        CFC_CoreFailure = 10,
        CFC_VonMises = 11,
        CFC_ShearCrimping = 12,
        /// <summary>
        /// Count sentinel equal to the number of criteria, thirteen; adding a criterion means
        /// inserting it before this member and raising the value.
        /// </summary>
        CFC_LastEntry = 13,
    }
    public enum CFCCuntzeConf
    {
        CFC_Cuntze_Dimension = 0,
        CFC_Cuntze_FiberTension = 1,
        CFC_Cuntze_FiberCompression = 2,
        CFC_Cuntze_MatrixTension = 3,
        CFC_Cuntze_MatrixCompression = 4,
        CFC_Cuntze_MatrixWedgeShape = 5,
        CFC_Cuntze_Parameter_ModeInteractionCoefficient = 6,
        CFC_Cuntze_Parameter_InPlaneShearFriction = 7,
        CFC_Cuntze_Parameter_OutOfPlaneShearFriction = 8,
        CFC_Cuntze_Parameter_FacturePlaneAngle = 9,
        /// <summary>
        /// Count sentinel: ten Cuntze entries precede it.
        /// </summary>
        CFC_Cuntze_LastEntry = 10,
    }
    public enum CFCHashinConf
    {
        CFC_Hashin_Dimension = 0,
        CFC_Hashin_FiberFailure = 1,
        CFC_Hashin_MatrixFailure = 2,
        CFC_Hashin_Delamination = 3,
        /// <summary>
        /// Count sentinel: four Hashin entries precede it.
        /// </summary>
        CFC_Hashin_LastEntry = 4,
    }
    public enum CFCHoffmanConf
    {
        CFC_Hoffman_Dimension = 0,
        CFC_Hoffman_WeightingFactor = 1,
        /// <summary>
        /// Count sentinel: two Hoffman entries precede it.
        /// </summary>
        CFC_Hoffman_LastEntry = 2,
    }
    public enum CFCLaRCConf
    {
        CFC_LaRC_Dimension = 0,
        CFC_LaRC_FiberTension = 1,
        CFC_LaRC_FiberCompression = 2,
        CFC_LaRC_MatrixTension = 3,
        CFC_LaRC_MatrixCompression = 4,
        /// <summary>
        /// Count sentinel: five LaRC entries precede it.
        /// </summary>
        CFC_LaRC_LastEntry = 5,
    }
    public enum CFCMaxStrainConf
    {
        CFC_MaxStrain_Fiber = 0,
        CFC_MaxStrain_Matrix = 1,
        CFC_MaxStrain_3D = 2,
        CFC_MaxStrain_ShearOneTwo = 3,
        CFC_MaxStrain_ShearOneThree = 4,
        CFC_MaxStrain_ShearTwoThree = 5,
        CFC_MaxStrain_ForceGlobalStrain = 6,
        CFC_MaxStrain_Limit_eXt = 7,
        CFC_MaxStrain_Limit_eXc = 8,
        CFC_MaxStrain_Limit_eYt = 9,
        CFC_MaxStrain_Limit_eYc = 10,
        CFC_MaxStrain_Limit_eZt = 11,
        CFC_MaxStrain_Limit_eZc = 12,
        CFC_MaxStrain_Limit_eSxy = 13,
        CFC_MaxStrain_Limit_eSxz = 14,
        CFC_MaxStrain_Limit_eSyz = 15,
        /// <summary>
        /// Count sentinel: sixteen max strain entries precede it, the last nine being strain
        /// limits.
        /// </summary>
        CFC_MaxStrain_LastEntry = 16,
    }
    public enum CFCMaxStressConf
    {
        CFC_MaxStress_Fiber = 0,
        CFC_MaxStress_Matrix = 1,
        CFC_MaxStress_InPlaneShear = 2,
        CFC_MaxStress_OutOfPlaneShearOneThree = 3,
        CFC_MaxStress_OutOfPlaneShearTwoThree = 4,
        CFC_MaxStress_Delamination = 5,
        /// <summary>
        /// Count sentinel: six max stress entries precede it.
        /// </summary>
        CFC_MaxStress_LastEntry = 6,
    }
    public enum CFCPuckConf
    {
        CFC_Puck_Specification = 0,
        CFC_Puck_FiberParallelStresses = 1,
        CFC_Puck_Fiber = 2,
        CFC_Puck_MatrixTension = 3,
        CFC_Puck_MatrixCompression = 4,
        CFC_Puck_MatrixShear = 5,
        CFC_Puck_Delamination = 6,
        CFC_Puck_ForceConstants = 7,
        CFC_Puck_p21Positive = 8,
        CFC_Puck_p21Negative = 9,
        CFC_Puck_p22Positive = 10,
        CFC_Puck_p22Negative = 11,
        CFC_Puck_Factor_s = 12,
        CFC_Puck_Factor_M = 13,
        CFC_Puck_WeakeningFactor = 14,
        /// <summary>
        /// Count sentinel: fifteen Puck entries precede it.
        /// </summary>
        CFC_Puck_LastEntry = 15,
    }
    public enum CFCTsaiHillConf
    {
        CFC_TsaiHill_Dimension = 0,
        CFC_TsaiHill_WeightingFactor = 1,
        /// <summary>
        /// Count sentinel: two Tsai-Hill entries precede it.
        /// </summary>
        CFC_TsaiHill_LastEntry = 2,
    }
    public enum CFCTsaiWuConf
    {
        CFC_TsaiWu_Dimension = 0,
        CFC_TsaiWu_WeightingFactor = 1,
        /// <summary>
        /// Count sentinel: two Tsai-Wu entries precede it.
        /// </summary>
        CFC_TsaiWu_LastEntry = 2,
    }
    public enum CFCVonMisesConf
    {
        CFC_VonMises_StrainFailure = 0,
        CFC_VonMises_StressFailure = 1,
        CFC_VonMises_InterlaminarShearStresses = 2,
        CFC_VonMises_InterlaminarNormalStresses = 3,
        /// <summary>
        /// Count sentinel: four von Mises entries precede it.
        /// </summary>
        CFC_VonMises_LastEntry = 4,
    }
    public enum CFCWrinklingConf
    {
        CFC_Wrinkling_BottomFace = 0,
        CFC_Wrinkling_TopFace = 1,
        CFC_Wrinkling_HomogeneousCore = 2,
        CFC_Wrinkling_HoneycombCore = 3,
        /// <summary>
        /// Count sentinel: four wrinkling entries precede it.
        /// </summary>
        CFC_Wrinkling_LastEntry = 4,
    }
    public enum COEFFICIENT_EVAL_TYPE
    {
        AVERAGE_FILM_TEMPERATURE = 0,
        SURFACE_TEMPERATURE = 1,
        BULK_TEMPERATURE = 2,
        DIFFERENCE_SURFACE_BULK = 3,
    }
    public enum CellState
    {
        kStateUnknown = 0,
        kStateModified = 1,
        kStateAttentionRequired = 2,
        kStateOutputGenerated = 3,
        kStateSolving = 4,
        kStateSolvedRemotelyAwaitingDownload = 5,
    }
    public enum CintOrientationType
    {
        /// <summary>
        /// Ten orientation components numbered from zero, so a value can index a ten-slot array.
        /// </summary>
        kWorldComponent1 = 0,
        kWorldComponent2 = 1,
        kWorldComponent3 = 2,
        kWorldComponent4 = 3,
        kWorldComponent5 = 4,
        kWorldComponent6 = 5,
        kWorldComponent7 = 6,
        kWorldComponent8 = 7,
        kWorldComponent9 = 8,
        kWorldComponent10 = 9,
    }
    public enum ContactResultType
    {
        /// <summary>
        /// Codes start at zero and run contiguously to five, suitable for indexing per-field
        /// arrays.
        /// </summary>
        kPressure = 0,
        kPenetration = 1,
        kGap = 2,
        kFrictionalStress = 3,
        kSlidingDistance = 4,
        kStatus = 5,
    }
    public enum DOFActiveOrInactive
    {
        /// <summary>
        /// The DOF is active.
        /// </summary>
        kDOFActive = 0,
        /// <summary>
        /// The DOF is inactive. (mixed formulation)
        /// </summary>
        kDOFInactive = 1
    }
    public enum DS2DModelBehavior
    {
        /// <summary>
        /// Minus one marks that nothing has been chosen, so code that validates this value cannot
        /// assume it is non-negative.
        /// </summary>
        kNoSelection = -1,
        kPlaneStress = 0,
        kAxiSymmetric = 1,
        kPlaneStrain = 2,
        kGeneralizedPlaneStrain = 3,
        kByBody = 4,
        kGeneralAxisymmetric2D = 5,
    }
    public enum DSAMLayerHeightType
    {
        /// <summary>
        /// Program Controlled layer height
        /// </summary>
        kDSAMLayerHeightProgramControlled = 0,
        /// <summary>
        /// Manual layer height
        /// </summary>
        kDSAMLayerHeightManual = 1
    }
    public enum DSAMProcess
    {
        /// <summary>
        /// The No option disables the simulation for the current step.
        /// </summary>
        kDSAMProcessSimulationNo = 0,
        /// <summary>
        /// The Yes option enables the simulation for the current step.
        /// </summary>
        kDSAMProcessSimulationYes = 1,
        /// <summary>
        /// The Program Controlled option enables the simulation ONLY for the
        /// <see cref="DSAMProcessStepType.kDSAMProcessBuildStep"/> and the <see cref="DSAMProcessStepType.kDSAMProcessCooldownStep"/>, and disables it for all other steps.
        /// </summary>
        kDSAMProcessSimulationProgramControlled = 2,
    }
    public enum DSAMProcessSettingsType
    {
        /// <summary>
        /// Room temperature.
        /// </summary>
        kDSAMProcessSettingsRoomTemp = 0,
        /// <summary>
        /// Specified temperature.
        /// </summary>
        kDSAMProcessSettingsSpecifiedTemp = 1,
        /// <summary>
        /// Preheat temperature.
        /// </summary>
        kDSAMProcessSettingsPreheatTemp = 2
    }
    /// <summary>
    /// Zero is the build step, the same value the program-controlled process option in DSAMProcess
    /// relies on together with the cooldown step.
    /// </summary>
    public enum DSAMProcessStepType
    {
        kDSAMProcessBuildStep = 0,
        kDSAMProcessCooldownStep = 1,
        kDSAMProcessBaseRemovalStep = 2,
        kDSAMProcessSupportRemovalStep = 3,
        kDSAMProcessUserStep = 4,
        kDSAMProcessHeatTreatmentStep = 5
    }
    public enum DSAMProcessType
    {
        kDSAMProcessUnknown = 0,
        kDSAMProcessPBF = 1,
        kDSAMProcessDED = 2
    }

    public enum DSAMScopingType
    {
        /// <summary>
        /// The Geometry option scopes the support removal to given Mechanical geometry objects.
        /// </summary>
        kDSAMScopingTypeGeometry = 0,
        /// <summary>
        /// The STL option scopes the support removal to given STL trimming shape.
        /// </summary>
        kDSAMScopingTypeSTL = 1
    }
    /// <summary>
    /// Identifiers differ from DSAMProcessStepType numbering; the two enums are not interchangeable
    /// by value.
    /// </summary>
    public enum DSAMStepIdentifier
    {
        /// <summary>
        /// Numbering starts at one, so a zero value is not a defined step identifier.
        /// </summary>
        kDSAMIdentifierPreHeat = 1,
        kDSAMIdentifierBuild = 2,
        kDSAMIdentifierCooldown = 3,
        kDSAMIdentifierHotIsostaticProcess = 4,
        kDSAMIdentifierRemove = 5,
        kDSAMIdentifierUser = 6,
        kDSAMIdentifierHeatTreat = 7
    }
    public enum DSAMStlType
    {
        /// <summary>
        /// The file option for scoping an STL shape.
        /// </summary>
        kDSAMStlTypeFile = 0,
        /// <summary>
        /// The construction geometry option for scoping an STL shape.
        /// </summary>
        kDSAMStlTypeConstructionGeom = 1
    }
    public enum DSAMSupportGroupDetectGroupType
    {
        /// <summary>
        /// Detect groups by body.
        /// </summary>
        kDSAMSupportGroupDetectGroupByBody = 0
    }
    public enum DSAMSupportGroupDetectOutputType
    {
        /// <summary>
        /// Specifies output type is named selection.
        /// </summary>
        kDSAMSupportGroupDetectOutputTypeNamedSelection = 0,
        /// <summary>
        /// Specifies output type is support.
        /// </summary>
        kDSAMSupportGroupDetectOutputTypeSupport = 1
    }
    public enum DSAMSupportSTLViewType
    {
        kDSAMSupportSTLViewTypeSTL = 0,
        kDSAMSupportSTLViewTypeMesh = 1,
        kDSAMSupportSTLViewTypeKnockdownFactor = 2
    }
    public enum DSAMSupportSecType
    {
        kDSAMSupportSecTypeUnknown = 0,
        kDSAMSupportSecTypeBlock = 1,
        kDSAMSupportSecTypeASEC = 2
    }
    public enum DSAMSupportStlWallType
    {
        kDSAMStlThinWall = 0,
        kDSAMStlThickWall = 1
    }
    public enum DSAMSupportType
    {
        kDSAMSupportTypeUnknown = 0,
        kDSAMSupportTypePredefined = 1,
        kDSAMSupportTypeAutogenerated = 2,
        kDSAMSupportTypeStl = 3
    }
    /// <summary>
    /// Specifies whether the mesh will morph during solution or if it will remain in
    /// its original position.
    /// </summary>
    public enum DSAcousticElementMorphing
    {
        /// <summary>
        /// Program controlled (Off).
        /// </summary>
        kAcousticElementMorphing_ProgramControlled = 0,
        /// <summary>
        /// Off.
        /// </summary>
        kAcousticElementMorphing_Off = 1,
        /// <summary>
        /// On - Forced Morphing.
        /// </summary>
        kAcousticElementMorphing_On = 2,
    }
    /// <summary>
    /// Specifies the element type.
    /// </summary>
    public enum DSAcousticElementType
    {
        /// <summary>
        /// Coupled.
        /// </summary>
        kAcousticET_Coupled = 0,
        /// <summary>
        /// Uncoupled.
        /// </summary>
        kAcousticET_Uncoupled = 1
    }
    /// <summary>
    /// Specifies a fluid body's behavior. Defines how the acoustic pressure wave propagates within the fluid.
    /// </summary>
    public enum DSAcousticFluidBehavior
    {
        /// <summary>
        /// Acoustically compressible.
        /// </summary>
        kAcousticFB_Compressible = 0,
        /// <summary>
        /// Acoustically incompressible.
        /// </summary>
        kAcousticFB_Incompressible = 1,
        /// <summary>
        /// Acoustically compressible and ignores damping.
        /// </summary>
        kAcousticFB_Compressible_IgnoreDamping = 2
    }
    /// <summary>
    /// Specifies the location of the Acoustic Wave.
    /// </summary>
    public enum DSAcousticIncidentWaveLocation
    {
        /// <summary>
        /// No explicit values here, so members number from zero in declaration order; inserting or
        /// reordering members shifts every code the native side reads.
        /// </summary>
        kAcoustic_IncidentWave_Outside_The_Model,
        kAcoustic_IncidentWave_Inside_The_Model,
    }
    /// <summary>
    /// Specifies the model type of the acoustics model.
    /// </summary>
    public enum DSAcousticModelType
    {
        /// <summary>
        /// 3D model.
        /// </summary>
        kAcousticModelType_3D = 0,
        /// <summary>
        /// Z-extruded 2pt5D Model.
        /// </summary>
        kAcousticModelType_2pt5D_Z_Extrusion = 1,
        /// <summary>
        /// Y-rotated 2pt5D Model.
        /// </summary>
        kAcousticModelType_2pt5D_Y_Rotation = 2,
        /// <summary>
        /// Vibrating Structural Panel.
        /// </summary>
        kAcousticModelType_VibratingStructuralPanel = 3,
    }
    /// <summary>
    /// Specifies the PML(Perfectly Matched Layer) region type.
    /// </summary>
    public enum DSAcousticPMLRegionType
    {
        /// <summary>
        /// Implicitly numbered from zero, so order is part of the contract with native code.
        /// </summary>
        kAcousticPMLRegion_3D,
        kAcousticPMLRegion_1D,
    }
    /// <summary>
    /// Specifies the attribution of a Acoustic Port.
    /// </summary>
    public enum DSAcousticPortAttribution
    {
        /// <summary>
        /// Implicit numbering: inlet is zero, outlet is one; keep the order stable.
        /// </summary>
        kAcoustic_Port_Attribution_Inlet,
        kAcoustic_Port_Attribution_Outlet,
    }
    /// <summary>
    /// Specifies the behavior of a Acoustic Port.
    /// </summary>
    public enum DSAcousticPortBehavior
    {
        /// <summary>
        /// Vibration on the port 
        /// </summary>
        kAcoustic_Port_Behavior_Vibro,
        /// <summary>
        /// The surface is transparent.
        /// </summary>
        kAcoustic_Port_Behavior_Transparent,
    }
    /// <summary>
    /// Specifies the location of the acoustic port.
    /// </summary>
    public enum DSAcousticPortPosition
    {
        /// <summary>
        /// Implicit numbering from zero; the declaration order fixes the exchanged codes.
        /// </summary>
        kAcoustic_Port_Position_OnExteriorFace,
        kAcoustic_Port_Position_OnInteriorFace,
    }
    /// <summary>
    /// Specifies the type of the Acoustic Wave Excitation.
    /// </summary>
    public enum DSAcousticWaveExcitationType
    {
        /// <summary>
        /// The magnitude of the incident wave will be specified in terms of Pressure.
        /// </summary>
        kAcoustic_Pressure_Wave,
        /// <summary>
        /// The magnitude of the incident wave will be specified in terms of Velocity Potential.
        /// </summary>
        kAcoustic_Velocity_Wave,
    }
    /// <summary>
    /// Specifies the type of the Acoustic Wave.
    /// </summary>
    public enum DSAcousticWaveType
    {
        /// <summary>
        /// Planar acoustic wave.
        /// </summary>
        kAcoustic_Planar_Wave,
        /// <summary>
        /// Monopole acoustic wave. 
        /// </summary>
        kAcoustic_Monopole_Wave,
        /// <summary>
        /// Dipole acoustic wave.
        /// </summary>
        kAcoustic_Dipole_Wave,
        /// <summary>
        /// Back Enclosed Loud Speaker acoustic wave. 
        /// </summary>
        kAcoustic_BackEnclosedLoudSpeaker_Wave,
        /// <summary>
        /// Bare Loud Speaker acoustic wave. 
        /// </summary>
        kAcoustic_BareLoudSpeaker_Wave,
        /// <summary>
        /// Rectangular Duct.
        /// </summary>
        kAcoustic_Rectangular_Duct,
        /// <summary>
        /// Circular Duct.
        /// </summary>
        kAcoustic_Circular_Duct,
        /// <summary>
        /// Cylindrical Coaxial Duct.
        /// </summary>
        kAcoustic_Cylindrical_Coaxial_Duct,
    }
    public enum DSActionType
    {
        DSActionTypeUnknown = 0,
        DSActionTypeAdd = 1,
        DSActionTypeConvertTo = 2,
    }
    public enum DSAdjustedLegendState
    {
        kLegendNotAdjusted = 0,
        kLegendAdjusted = 1,
        /// <summary>
        /// Kept as its own code so older stored states still map to a defined member.
        /// </summary>
        kLegendAdjustedObsolete = 2,
    }
    public enum DSAnalysisSettingsAMCooldownTimeType
    {
        /// <summary>
        /// Specifies the cooldown time type is Default.
        /// </summary>
        kDSAnalysisSettingsAMCooldownTimeDefault = 0,
        /// <summary>
        /// Specifies the cooldown time type is user specified.
        /// </summary>
        kDSAnalysisSettingsAMCooldownTimeUserSpecified = 1
    }
    public enum DSAnalysisSettingsAMReferenceTemperatureType
    {
        /// <summary>
        /// Specifies the Reference Temperature type is Default.
        /// </summary>
        kDSAnalysisSettingsAMReferenceTemperatureDefault = 0,
        /// <summary>
        /// Specifies the Reference Temperature type is user specified.
        /// </summary>
        kDSAnalysisSettingsAMReferenceTemperatureUserSpecified = 1
    }
    public enum DSAnalysisSettingsAMRelaxationTemperatureType
    {
        /// <summary>
        /// Specifies the Relaxation Temperature type is None.
        /// </summary>
        kDSAnalysisSettingsAMRelaxationTemperatureNone = 0,
        /// <summary>
        /// Specifies the Relaxation temperature type is user specified.
        /// </summary>
        kDSAnalysisSettingsAMRelaxationTemperatureUserSpecified = 1
    }
    public enum DSAnalysisSettingsContactSummary
    {
        kAnalysisSettingsContactSummaryNone = 0,
        kAnalysisSettingsContactSummaryProgramControlled = 1,
        kAnalysisSettingsContactSummarySolverOutput = 2,
        kAnalysisSettingsContactSummaryCmmFile = 3,
    }
    public enum DSAnalysisSettingsOutputCtrlsNodalForcesType
    {
        /// <summary>
        /// Indicates there is no nodal force
        /// </summary>
        kDSAnalysisSettingsOutputCtrlsNodalForcesTypeNo = 0,
        /// <summary>
        /// Indicates there are nodal forces.
        /// </summary>
        kDSAnalysisSettingsOutputCtrlsNodalForcesTypeYes = 1,
        /// <summary>
        /// A third state beyond plain yes and no, limited to constrained nodes.
        /// </summary>
        kDSAnalysisSettingsOutputCtrlsNodalForcesTypeConstrainNode = 2
    }
    public enum DSAnalysisSettingsSolverPivotChecking
    {
        kSolverPivotChecking_PROGRAM_CONTROLLED = 0,
        kSolverPivotChecking_WARNING = 1,
        kSolverPivotChecking_ERROR = 2,
        kSolverPivotChecking_OFF = 3
    }
    public enum DSAnalysisSettingsSolverUnitsControlType
    {
        kASettingsSolverUnitsControlType_ActiveSystem = 0,
        kASettingsSolverUnitsControlType_Manual = 1
    }
    public enum DSAnalysisType
    {
        /// <summary>
        /// Modal analysis type.
        /// </summary>
        kEIGEN_MODAL = 0,
        /// <summary>
        /// Buckling analysis type
        /// </summary>
        kEIGEN_BUCKLING = 1
    }
    /// <summary>
    /// Layout must match the native record field for field, since the struct is marshalled across
    /// the interop boundary; reordering or retyping a field breaks the exchange.
    /// </summary>
    public struct DSAnnotationInfo
    {
        /// <summary>
        /// The native side expects exactly three doubles inline, so dPosition must hold at least
        /// three elements when marshalled; a shorter array fails marshalling rather than being
        /// padded.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] dPosition;
        /// <summary>
        /// Packed color value carried as a single 32-bit unsigned integer; the channel order is
        /// whatever the native side defines.
        /// </summary>
        public uint uColor;
        /// <summary>
        /// Marshalled as a BSTR, so the text crosses the boundary as an allocated COM string rather
        /// than a raw char pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string bsText;
        /// <summary>
        /// Kept as a signed byte rather than bool so the field stays one byte wide on both sides;
        /// treat zero as not valid and any other value as valid.
        /// </summary>
        public sbyte isValid;
    }
    public enum DSArtificialViscosityForShellsEnum
    {
        /// <summary>
        /// The value is No.
        /// </summary>
        kDSArtificialViscosityForShellsNo = 0,
        /// <summary>
        /// The value is Yes.
        /// </summary>
        kDSArtificialViscosityForShellsYes = 1,
    }
    /// <summary>
    /// Specifies the Artificially Matched Layers (AML) Mode.
    /// </summary>
    public enum DSArtificiallyMatchedLayersCondition
    {
        /// <summary>
        /// AML inactive.
        /// </summary>
        kArtificiallyMatchedLayersCondition_Off = 0,
        /// <summary>
        /// AML PML mode.
        /// </summary>
        kArtificiallyMatchedLayersCondition_PML = 1,
        /// <summary>
        /// AML IPML mode.
        /// </summary>
        kArtificiallyMatchedLayersCondition_IPML = 2,
    }
    public enum DSAttachClassType
    {
        /// <summary>
        /// The type is Unknown.
        /// </summary>
        kDSAttachTypeUnknown = 0,
        /// <summary>
        /// The type is Geometry.
        /// </summary>
        kDSAttachTypeGeometry = 1,
        /// <summary>
        /// The type is Mesh.
        /// </summary>
        kDSAttachTypeMesh = 2,
        /// <summary>
        /// The type is Solver.
        /// </summary>
        kDSAttachTypeSolver = 3,
        /// <summary>
        /// The type is Mixed.
        /// </summary>
        kDSAttachTypeMixed = 4,
        /// <summary>
        /// The type is Object.
        /// </summary>
        kDSAttachTypeObject = 5
    }
    public enum DSAttachedType
    {
        kATNone = 0,
        kATSource = 1,
        kATTarget = 2,
    }
    public enum DSAutoDetectionType
    {
        kContactDetection = 0,
        kMeshConnectionDetection = 1,
        kJointDetection = 2,
    }
    /// <summary>
    /// Auto or Man enumeration. It is specific value for some simulation properties.
    /// </summary>
    public enum DSAutoOrMan
    {
        /// <summary>
        /// Manual option is used.
        /// </summary>
        Manual = 0,
        /// <summary>
        /// Automatic option is used.
        /// </summary>
        Automatic = 1,
    }
    public enum DSAutoTimeSteppingType
    {
        /// <summary>
        /// Program Controlled.
        /// </summary>
        kAUTO_TIME_STEPPING_PROGRAM_CHOOSES = 0,
        /// <summary>
        /// On.
        /// </summary>
        kAUTO_TIME_STEPPING_ON = 1,
        /// <summary>
        /// Off.
        /// </summary>
        kAUTO_TIME_STEPPING_OFF = 2
    }
    /// <summary>
    /// Selects an axis or all axes.
    /// </summary>
    public enum DSAxisSelectionType
    {
        /// <summary>
        /// Value of 0.
        /// </summary>
        kDSAxisSelectionTypeAll = 0,
        /// <summary>
        /// Value of 1.
        /// </summary>
        kDSAxisSelectionTypeX = 1,
        /// <summary>
        /// Value of 2.
        /// </summary>
        kDSAxisSelectionTypeY = 2,
        /// <summary>
        /// Value of 3.
        /// </summary>
        kDSAxisSelectionTypeZ = 3,
    }
    public enum DSBeamBeamDetection
    {
        /// <summary>
        /// One segment per element - default
        /// </summary>
        EXTERNAL_ONE_SEGMENT = 0,
        /// <summary>
        /// four segments per element
        /// </summary>
        EXTERNAL_FOUR_SEGMENT = 1,
        /// <summary>
        /// Values continue the segment counts in order; pipe contact follows as a separate mode.
        /// </summary>
        EXTERNAL_EIGHT_SEGMENT = 2,
        INTERNAL_PIPE_CONTACT = 3,
    }
    /// <summary>
    /// Specifies the beam end release behavior.
    /// </summary>
    public enum DSBeamEndReleaseBehavior
    {
        /// <summary>
        /// Uses Coupled behavior.
        /// </summary>
        kBeamEndReleaseCoupled = 0,
        /// <summary>
        /// Uses Joint behavior.
        /// </summary>
        kBeamEndReleaseJoint = 1,
        /// <summary>
        /// Uses CE behavior.
        /// </summary>
        kBeamEndReleaseCE = 2
    }
    /// <summary>
    /// Specifies the beam offset type.
    /// </summary>
    public enum DSBeamOffsetType
    {
        /// <summary>
        /// Uses centroid as beam offset.
        /// </summary>
        kDSBeamCentroid = 0,
        /// <summary>
        /// Uses shear center as beam offset.
        /// </summary>
        kDSBeamShearCenter = 1,
        /// <summary>
        /// Uses origin as beam offset.
        /// </summary>
        kDSBeamOrigin = 2,
        /// <summary>
        /// Uses user defined beam offset.
        /// </summary>
        kDSBeamUserDefined = 3
    }
    public enum DSBeamSolutionTypeEnum
    {
        kDSBeamSolutionType_Bending = 0,
        kDSBeamSolutionType_Truss = 1,
    }
    /// <summary>
    /// Specifies the Damping Type
    /// </summary>
    public enum DSBetaDampingType
    {
        /// <summary>
        /// Consider the Beta Damping value as a direct input.
        /// </summary>
        kDIRECT_INPUT = 0,
        /// <summary>
        /// Consider its input as Beta Damping vs Frequency.
        /// </summary>
        kDAMPING_VS_FREQUENCY = 1,
    }
    /// <summary>
    /// Specifies the body interaction formulation.
    /// </summary>
    public enum DSBodyInteractionFormulation
    {
        /// <summary>
        /// Decomposition response formulation.
        /// </summary>
        bifDECOMPOSITION_RESPONSE = 0,
        /// <summary>
        /// Penalty formulation. 
        /// </summary>
        bifPENALTY = 1
    }
    public enum DSBodyMesh
    {
        kFREE_TET = 0,
        kSWEPT_HEX = 1,
        kSWEPT_WEDGE = 2,
        kHEX_DOMINANT = 3,
        kMAPPED_HEX = 4
    }
    public enum DSBodyViewType
    {
        /// <summary>
        /// Numbering starts at one, so zero is not a defined member and a default-initialized field
        /// holds no valid view type.
        /// </summary>
        kBodyViewTypeReference = 1,
        kBodyViewTypeMobile = 2
    }
    public enum DSBoltLoadDefineByType
    {
        kPreload = 0,
        kPreadjustment = 1,
        kLock = 2,
        kOpen = 3,
        kIncrement = 4
    }
    public enum DSBoltLoadSolveBehaviourType
    {
        kCombined = 0,
        kIndividual = 1
    }
    public enum DSBondedBreakable
    {
        /// <summary>
        /// This No option specifies the bonded contact won't break.
        /// </summary>
        bbNO = 0,
        /// <summary>
        /// This Force Criteria option specifies the bonded contact breaks on a force criterion.
        /// </summary>
        bbFORCE_CRITERIA = 1,
        /// <summary>
        /// This Stress Criteria option specifies the bonded contact breaks on a stress criterion.
        /// </summary>
        bbSTRESS_CRITERIA = 2
    }
    /// <summary>
    /// Specifies the boundary condition along the fiber direction.
    /// kBcAlongFiberFree is the default value.
    /// </summary>
    public enum DSBoundCondAlongFiber
    {
        kBcAlongFiberFree = 0,
        kBcAlongFiberForce = 1,
        kBcAlongFiberDisplacement = 2
    }
    /// <summary>
    /// Specifies the rotation boundary condition.
    /// kBcRotationFree is the default value.
    /// </summary>
    public enum DSBoundCondRotation
    {
        kBcRotationFree = 0,
        kBcRotationMoment = 1,
        kBcRotationRotation = 2
    }
    /// <summary>
    /// The BoundaryConditionSelection enumeration defines the selection type of all Boundary Condition objects.
    /// </summary>
    public enum DSBoundaryConditionSelectionType
    {
        /// <summary>
        /// OBSOLETE: The Selection is set to "None."
        /// </summary>
        kBoundaryConditionSelectedNone = 0,
        /// <summary>
        /// The Selection is set to "All Loads."
        /// </summary>
        kBoundaryConditionSelectedAllLoads = 1,
        /// <summary>
        /// The Selection is set to "All Loads and Supports."
        /// </summary>
        kBoundaryConditionSelectedAllLoadsAndSupports = 2,
        /// <summary>
        /// The Selection is set to "All Supports."
        /// </summary>
        kBoundaryConditionSelectedAllSupports = 3
    }
    public enum DSBrickIntegrationScheme
    {
        kFull = 0,
        kReduced = 1
    }
    public enum DSCNDFileOutputType
    {
        /// <summary>
        /// The output type is Unknown.
        /// </summary>
        kCNDFileTypeUnknown = 0,
        /// <summary>
        /// The output type is Contact Pair ID.
        /// </summary>
        kCNDFileContactPairId = 1,
        /// <summary>
        /// The output type is Number of elements in contact.
        /// </summary>
        kCNDFileNumElementsInContact = 2,
        /// <summary>
        /// The output type is number of elements in sticking.
        /// </summary>
        kCNDFileNumElementsInSticking = 3,
        /// <summary>
        /// The output type is chattering level.
        /// </summary>
        kCNDFileChatteringLevel = 4,
        kCNDFileMaxPenetration = 5,
        kCNDFileMaxClosedGap = 6,
        kCNDFileMaxNormalStiffness = 7,
        kCNDFileMinNormalStiffness = 8,
        kCNDFileResultingPinball = 9,
        kCNDFileElasticSlipDistance = 10,
        kCNDFileMaxTangentialStiffness = 11,
        kCNDFileMinTangentialStiffness = 12,
        kCNDFileMaxSlidingDistance = 13,
        kCNDFileMaxContactPressure = 14,
        kCNDFileMaxFrictionStress = 15,
        kCNDFileAverageContactDepth = 16,
        kCNDFileMaxClosedPenetration = 17,
        kCNDFileNumContactPointsTooMuchPenetration = 18,
        kCNDFileContactingArea = 19,
        kCNDFileMaxDampingPressure = 20,
        kCNDFileMaxDampingTangentialStress = 21,
        kCNDFileMaxSlidingDistanceWithNearField = 22,
        kCNDFileMinSlidingDistanceWithNearField = 23,
        kCNDFileMaxFluidPenetrationPressureContact = 24,
        kCNDFileMaxFluidPenetrationPressureTarget = 25,
        kCNDFileTotalVolumeLoss = 26,
        kCNDFileTotalStrainEnergy = 27,
        kCNDFileFrictionalDissipationEngergy = 28,
        kCNDFileContactDampingDissipationEnergy = 29,
        /// <summary>
        /// Distinct from kCNDFileContactPairId; both identify a contact pair, so pick the one
        /// matching the numbering scheme the consumer expects.
        /// </summary>
        kCNDFileWBContactPairId = 30,
        kCNDFileTotalForceContactPressureX = 31,
        kCNDFileTotalForceContactPressureY = 32,
        kCNDFileTotalForceContactPressureZ = 33,
        kCNDFileTotalForceTangentialPressureX = 34,
        kCNDFileTotalForceTangentialPressureY = 35,
        kCNDFileTotalForceTangentialPressureZ = 36,
        /// <summary>
        /// This code sits far outside the otherwise consecutive range, so code that sizes arrays or
        /// loops from the first to the last member must not assume the values are dense.
        /// </summary>
        kCNDFileSlidingIndication = 999,
        /// <summary>
        /// Declared after the 999 entry but numbered 37, so the highest contiguous code is this
        /// one, not the one above it; new codes should continue from 38.
        /// </summary>
        kCNDFileTooMuchSliding = 37,
    }
    public enum DSCacheResultsInMemoryType
    {
        /// <summary>
        /// Zero means results are never cached, so an unset field disables caching.
        /// </summary>
        kNever = 0,
        kAfterSolution = 1,
        kAsRequested = 2
    }
    /// <summary>
    /// Specifies the status for Calculate Participation Factor Result.
    /// </summary>
    public enum DSCalculateParticipationFactorResult
    {
        /// <summary>
        /// The Program Controlled status.
        /// </summary>
        kCalculateParticipationFactorResult_ProgramControlled = 0,
        /// <summary>
        /// The Yes status enables the participation factor distribution for the current analysis.
        /// </summary>
        kCalculateParticipationFactorResult_Yes = 1,
        /// <summary>
        /// The No value disables the participation factor distribution for the current analysis.
        /// </summary>
        kCalculateParticipationFactorResult_No = 2
    }
    /// <summary>
    /// Specifies the X axis range of the Campbell Diagram chart.
    /// </summary>
    public enum DSCampbellAxisRange
    {
        kCAMPBELL_AXIS_RANGE_PROGRAM_CONTROLLED = 0,
        kCAMPBELL_AXIS_RANGE_MANUAL = 1
    }
    /// <summary>
    /// Specifies the Campbell Diagram content type.
    /// </summary>
    public enum DSCampbellContentType
    {
        CHART = 0,
        TABLE = 1,
        CHART_AND_TABLE = 2
    }
    /// <summary>
    /// Specifies the stable sign of logarithmic decrement when method is set to <see cref="DSCampbellYAxisDataType.LOGARITHMIC_DECREMENT"/>.
    /// </summary>
    public enum DSCampbellLogarithmicDecrementStableSign
    {
        kCAMPBELL_LOGDECREMENT_STABLE_SIGN_UNKNOWN = 0,
        kCAMPBELL_LOGDECREMENT_STABLE_SIGN_POSITIVE = 1,
        kCAMPBELL_LOGDECREMENT_STABLE_SIGN_NEGATIVE = 2
    }
    /// <summary>
    /// Specifies the X-axis unit type of the Campbell Diagram chart.
    /// </summary>
    public enum DSCampbellXAxisUnit
    {
        RAD_PER_SECOND = 0,
        /// <summary>
        /// The member name differs in style from its siblings; the value, not the name, is what is
        /// exchanged.
        /// </summary>
        kHZ = 1,
        RPM = 2
    }
    /// <summary>
    /// Specifies the Y-axis data type of the Campbell Diagram chart.
    /// </summary>
    public enum DSCampbellYAxisDataType
    {
        /// <summary>
        /// Zero selects frequency, so an unset Y-axis type plots frequency.
        /// </summary>
        FREQUENCY = 0,
        STABILITY = 1,
        LOGARITHMIC_DECREMENT = 2,
        MODAL_DAMPING_RATIO = 3
    }
    /// <summary>
    /// The gridline style for a chart.
    /// </summary>
    public enum DSChartGridlines
    {
        /// <summary>
        /// Zero shows gridlines on both axes, so a default-initialized chart gets both.
        /// </summary>
        kChartBothAxis = 0,
        kChartXAxis = 1,
        kChartYAxis = 2,
        kChartNoAxis = 3
    }
    /// <summary>
    /// The plot style for a chart.
    /// </summary>
    public enum DSChartPlotStyle
    {
        kChartLines = 0,
        kChartPoints = 1,
        kChartBoth = 2
    }
    /// <summary>
    /// The scale style for a chart.
    /// </summary>
    public enum DSChartScale
    {
        kChartScaleLinear = 0,
        kChartScaleSemiLogX = 1,
        kChartScaleSemiLogY = 2,
        kChartScaleLogLog = 3
    }
    public enum DSClipboardOption
    {
        /// <summary>
        /// Starts at one, so a zero default does not correspond to either mode.
        /// </summary>
        DS_COPY_MODE = 1,
        DS_CUT_MODE = 2
    }
}
