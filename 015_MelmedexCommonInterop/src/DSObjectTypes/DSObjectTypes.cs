using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.DSObjectTypes
{
/// <remarks>
/// This is one of 3 options for controlling what the analysis type will be for a solution.
/// Scripting will use the <see cref="Melmedex.ACT.Interfaces.Mechanical.ISettings.ISettingsAnalysisSettings.Solver">Solver</see>
/// type to set the analysis type.
/// </remarks> 
public enum AnalysisType
{
    /// <summary>
    /// Unknown.  Will not be returned by scripting.
    /// </summary>
    ATUnknown = 0,
    /// <summary>
    /// Specifies a Structural Analysis.
    /// </summary>
    ATStress = 1,
    /// <summary>
    /// Specifies a Modal Analysis.
    /// </summary>
    ATModal = 2,
    /// <summary>
    /// Specifies a Buckling/Eigenvalue Buckling Analysis.
    /// </summary>
    ATShape = 3,
    /// <summary>
    /// Specifies a Steady State Thermal Analysis.
    /// </summary>
    ATThermal = 4,
    /// <summary>
    /// Specifies a Harmonic Response Analysis.
    /// </summary>
    ATHarmonic = 5,
    /// <summary>
    /// Specifies a Magnetostatic Analysis.
    /// </summary>
    ATEmag = 6,
    /// <summary>
    /// Specifies an Initial Contact Analysis.
    /// </summary>
    ATInitialContact = 7,
    /// <summary>
    /// Specifies a Harmonic Response PSD Analysis.
    /// </summary>
    ATSpectral = 8,
    /// <summary>
    /// Specifies an Electrostatic Analysis.
    /// </summary>
    ATElectric = 9,
    /// <summary>
    /// Specifies a Structural-Shock Response Spectrum Analysis.
    /// </summary>
    ATResponseSpectrum = 10,
    /// <summary>
    /// Specifies a Steady State Thermal-Electric Analysis.
    /// </summary>
    ATThermoElectric = 11,
    /// <summary>
    /// Specifies a Transient Dynamic Analysis.
    /// </summary>
    ATExplicit = 12,
    /// <summary>
    /// Specifies a Design Assessment Analysis.
    /// </summary>
    ATDesignAssessment = 13,
    /// <summary>
    /// Specifies a Solve Post Snippet Only or Solve Only analysis.
    /// </summary>
    ATSolvePostSnippet = 14,
    /// <summary>
    /// Specifies a Condense Parts analysis.
    /// </summary>
    ATCondenseParts = 15,
    /// <summary>
    /// Specifies a Generate CDB file analysis.
    /// </summary>
    ATGenerateCDB = 16,
    /// <summary>
    /// Specifies a Topology Optimization analysis.
    /// </summary>
    ATTopologyOptimization = 17,
    /// <summary>
    /// Specifies a Coupled Physics analysis.
    /// </summary>
    ATCoupledphysics = 18,
    };


/// <summary>
/// BC_DISP_TYPE
/// </summary>
public enum BC_DISP_TYPE
{

  /// <summary>
  /// The three translation components come first, 0 to 2, followed by the three rotation
  /// components, 3 to 5. A value of 3 or more therefore means a rotation.
  /// </summary>
  k_UX = 0,

  k_UY = 1,
 
  k_UZ = 2,

  k_ROTX = 3,
 
  k_ROTY = 4,
 
  /// <summary>
  /// This is the last component. Six values, 0 to 5, suit use as an index into a six-entry array of
  /// degrees of freedom.
  /// </summary>
  k_ROTZ = 5
};



/// <summary>
/// Configuration information for the CFC - Core Failure Criteria.
/// </summary>
public enum CFCCoreFailureConf
{

  /// <summary>
  /// ShearStresses
  /// </summary>
  CFC_CoreFailure_ShearStresses,

  /// <summary>
  ///NormalStresses.
  /// </summary>
  CFC_CoreFailure_NormalStresses,

  /// <summary>
  /// WeightingFactor.
  /// </summary>
  CFC_CoreFailure_WeightingFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_CoreFailure_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Shear Crimping.
/// </summary>
public enum CFCCrimpingConf
{

  /// <summary>
  /// Crimping Failure Factor Core.
  /// </summary>
  CFC_Crimping_Parameter_CoreFactor,

  /// <summary>
  /// Crimping Failure Factor FaceSheet.
  /// </summary>
  CFC_Crimping_Parameter_FaceSheetFactor,

  /// <summary>
  /// Crimping Stability Factor.
  /// </summary>
  CFC_Crimping_WeightingFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Crimping_LastEntry
} ;


/// <summary>
/// Criteria catalog.
/// </summary>
public enum CFCCriteriaCatalog
{
  /// <summary>
  /// Criteria catalog for unknown materials. It is currently not used and will be not created by scripting.
  /// </summary>
  CFC_Catalog_Unknown,
  /// <summary>
  /// Criteria catalog for Reinforced Plies.
  /// 
  /// </summary>
  CFC_Catalog_ReinforcedPly,
  /// <summary>
  /// Criteria catalog for Sandwich.
  /// 
  /// </summary>
  CFC_Catalog_Sandwich,
  /// <summary>
  /// Criteria catalog for Isotropic Materials.
  /// 
  /// </summary>
  CFC_Catalog_Isotropic_Material
};



/// <summary>
/// Criteria type.
/// </summary>
public enum CFCCriteriaType
{
  /// <summary>
  /// Failure Criteria: Maximum Strain.
  /// 
  /// </summary>
  CFC_MaxStrain,
  /// <summary>
  /// Failure Criteria: Maximum Stress.
  /// 
  /// </summary>
  CFC_MaxStress,
  /// <summary>
  /// Failure Criteria: Tsai Wu.
  /// 
  /// </summary>
  CFC_TsaiWu,
  /// <summary>
  /// Failure Criteria: Tsai Hill.
  /// 
  /// </summary>
  CFC_TsaiHill,
  /// <summary>
  /// Failure Criteria: Hoffman.
  /// 
  /// </summary>
  CFC_Hoffman,
  /// <summary>
  /// Failure Criteria: Hashin.
  /// 
  /// </summary>
  CFC_Hashin,
  /// <summary>
  /// Failure Criteria: Puck.
  /// 
  /// </summary>
  CFC_Puck,
  /// <summary>
  /// Failure Criteria: LaRC.
  /// 
  /// </summary>
  CFC_LaRC,
  /// <summary>
  /// Failure Criteria: Cuntze.
  /// 
  /// </summary>
  CFC_Cuntze,
  /// <summary>
  /// Failure Criteria: Wrinkling.
  /// 
  /// </summary>
  CFC_Wrinkling,
  /// <summary>
  /// Failure Criteria: Core Failure.
  /// 
  /// </summary>
  CFC_CoreFailure,
  /// <summary>
  /// Failure Criteria: Von Mises Failure Criteria.
  /// 
  /// </summary>
  CFC_VonMises,
  /// <summary>
  /// Failure Criteria: Shear Crimping.
  /// </summary>
  CFC_ShearCrimping,
  /// <summary>
  /// This member is the count of the criteria above it. With implicit numbering from 0 through
  /// CFC_ShearCrimping = 12, it equals 13. Add new criteria above it so the count stays correct.
  /// Inserting a member in the middle renumbers every later member, which changes the integers
  /// exchanged with any code that stores them.
  /// </summary>
  CFC_LastEntry
};



/// <summary>
/// Configuration identifier for Cuntze.
/// </summary>
public enum CFCCuntzeConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_Cuntze_Dimension,

  /// <summary>
  /// Fiber Tension.
  /// </summary>
  CFC_Cuntze_FiberTension,

  /// <summary>
  /// Fiber Compression.
  /// </summary>
  CFC_Cuntze_FiberCompression,

  /// <summary>
  /// Matrix Tension.
  /// </summary>
  CFC_Cuntze_MatrixTension,

  /// <summary>
  /// Matrix Compression.
  /// </summary>
  CFC_Cuntze_MatrixCompression,

  /// <summary>
  /// Matrix Wedge Shape.
  /// </summary>
  CFC_Cuntze_MatrixWedgeShape,

  /// <summary>
  /// Parameter mode interaction coefficient.
  /// </summary>
  CFC_Cuntze_Parameter_ModeInteractionCoefficient,

  /// <summary>
  /// Parameter in plane shear friction.
  /// </summary>
  CFC_Cuntze_Parameter_InPlaneShearFriction,

  /// <summary>
  /// Parameter out of plane shear friction.
  /// </summary>
  CFC_Cuntze_Parameter_OutOfPlaneShearFriction,

  /// <summary>
  /// Parameter fracture plane angle.
  /// </summary>
  CFC_Cuntze_Parameter_FacturePlaneAngle,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Cuntze_LastEntry
} ;


/// <summary>
/// Configuration identifier for Hashin.
/// </summary>
public enum CFCHashinConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_Hashin_Dimension,

  /// <summary>
  /// Fiber Failure.
  /// </summary>
  CFC_Hashin_FiberFailure,

  /// <summary>
  /// Matrix Failure.
  /// </summary>
  CFC_Hashin_MatrixFailure,

  /// <summary>
  /// Delamination.
  /// </summary>
  CFC_Hashin_Delamination,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Hashin_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Hoffman failure criteria.
/// </summary>
public enum CFCHoffmanConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_Hoffman_Dimension,

  /// <summary>
  /// WeightingFactor.
  /// </summary>
  CFC_Hoffman_WeightingFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Hoffman_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - LaRC failure criteria.
/// </summary>
public enum CFCLaRCConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_LaRC_Dimension,

  /// <summary>
  /// Fiber Tension.
  /// </summary>
  CFC_LaRC_FiberTension,

  /// <summary>
  /// Fiber Compression.
  /// </summary>
  CFC_LaRC_FiberCompression,

  /// <summary>
  /// Matrix Tension.
  /// </summary>
  CFC_LaRC_MatrixTension,

  /// <summary>
  /// Matrix Compression.
  /// </summary>
  CFC_LaRC_MatrixCompression,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_LaRC_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Maximum Strain failure criteria.
/// </summary>
public enum CFCMaxStrainConf
{

  /// <summary>
  /// Fiber.
  /// </summary>
  CFC_MaxStrain_Fiber,

  /// <summary>
  /// Matrix.
  /// </summary>
  CFC_MaxStrain_Matrix,

  /// <summary>
  /// 3-Dimensional.
  /// </summary>
  CFC_MaxStrain_3D,

  /// <summary>
  /// Shear One-Two.
  /// </summary>
  CFC_MaxStrain_ShearOneTwo,

  /// <summary>
  /// Shear One-Three.
  /// </summary>
  CFC_MaxStrain_ShearOneThree,

  /// <summary>
  /// Shear Two-Three.
  /// </summary>
  CFC_MaxStrain_ShearTwoThree,

  /// <summary>
  /// Eliminate the Strain-Effect due to Poisson's Ratio Effect (lateral Contraction).
  /// </summary>
  CFC_MaxStrain_ForceGlobalStrain,

  /// <summary>
  /// Maximum extension.
  /// </summary>
  CFC_MaxStrain_Limit_eXt,

  /// <summary>
  /// Maximum contraction.
  /// </summary>
  CFC_MaxStrain_Limit_eXc,

  /// <summary>
  /// Maximum extension.
  /// </summary>
  CFC_MaxStrain_Limit_eYt,

  /// <summary>
  /// Maximum contraction.
  /// </summary>
  CFC_MaxStrain_Limit_eYc,

  /// <summary>
  /// Maximum extension.
  /// </summary>
  CFC_MaxStrain_Limit_eZt,

  /// <summary>
  /// Maximum contraction.
  /// </summary>
  CFC_MaxStrain_Limit_eZc,

  /// <summary>
  /// Maximum shear strain.
  /// </summary>
  CFC_MaxStrain_Limit_eSxy,

  /// <summary>
  /// Maximum shear strain.
  /// </summary>
  CFC_MaxStrain_Limit_eSxz,

  /// <summary>
  /// Maximum shear strain.
  /// </summary>
  CFC_MaxStrain_Limit_eSyz,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_MaxStrain_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Maximum Stress failure criteria.
/// </summary>
public enum CFCMaxStressConf
{

  /// <summary>
  /// Fiber.
  /// </summary>
  CFC_MaxStress_Fiber,

  /// <summary>
  /// Matrix.
  /// </summary>
  CFC_MaxStress_Matrix,

  /// <summary>
  /// In-Plane Shear.
  /// </summary>
  CFC_MaxStress_InPlaneShear,

  /// <summary>
  /// Out-of-Plane Shear One-Three.
  /// </summary>
  CFC_MaxStress_OutOfPlaneShearOneThree,

  /// <summary>
  /// Out-of-Plane Shear Two-Three.
  /// </summary>
  CFC_MaxStress_OutOfPlaneShearTwoThree,

  /// <summary>
  /// Delamination.
  /// </summary>
  CFC_MaxStress_Delamination,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_MaxStress_LastEntry
} ;


/// <summary>
/// Configuration identifier for Puck.
/// </summary>
public enum CFCPuckConf
{

  /// <summary>
  /// Consider specification Information.
  /// </summary>
  CFC_Puck_Specification,

  /// <summary>
  /// Compute new Fiber Parallel Stresses.
  /// </summary>
  CFC_Puck_FiberParallelStresses,

  /// <summary>
  /// Fiber.
  /// </summary>
  CFC_Puck_Fiber,

  /// <summary>
  /// Matrix Tension.
  /// </summary>
  CFC_Puck_MatrixTension,

  /// <summary>
  /// Matrix Compression.
  /// </summary>
  CFC_Puck_MatrixCompression,

  /// <summary>
  /// Matrix Shear.
  /// </summary>
  CFC_Puck_MatrixShear,

  /// <summary>
  /// Delamination.
  /// </summary>
  CFC_Puck_Delamination,

  /// <summary>
  /// Specify additional Constants for Puck.
  /// </summary>
  CFC_Puck_ForceConstants,

  /// <summary>
  /// Inclination Coefficient p21+.
  /// </summary>
  CFC_Puck_p21Positive,

  /// <summary>
  /// Inclination Coefficient p21-.
  /// </summary>
  CFC_Puck_p21Negative,

  /// <summary>
  /// Inclination Coefficient p22+.
  /// </summary>
  CFC_Puck_p22Positive,

  /// <summary>
  /// Inclination Coefficient p22-.
  /// </summary>
  CFC_Puck_p22Negative,

  /// <summary>
  /// Inclination Parameter s.
  /// </summary>
  CFC_Puck_Factor_s,

  /// <summary>
  /// Magnification Factor for transverse shear stress.
  /// </summary>
  CFC_Puck_Factor_M,

  /// <summary>
  /// Weakening Factor under transverse shear stress.
  /// </summary>
  CFC_Puck_WeakeningFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Puck_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Tsai Hill failure criteria.
/// </summary>
public enum CFCTsaiHillConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_TsaiHill_Dimension,

  /// <summary>
  /// WeightingFactor.
  /// </summary>
  CFC_TsaiHill_WeightingFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_TsaiHill_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Tsai-Wu failure criteria.
/// </summary>
public enum CFCTsaiWuConf
{

  /// <summary>
  /// Dimension.
  /// </summary>
  CFC_TsaiWu_Dimension,

  /// <summary>
  /// WeightingFactor.
  /// </summary>
  CFC_TsaiWu_WeightingFactor,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_TsaiWu_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Von Mises failure criteria.
/// </summary>
public enum CFCVonMisesConf
{

  /// <summary>
  /// Strain Failure.
  /// </summary>
  CFC_VonMises_StrainFailure,

  /// <summary>
  /// Stress Failure.
  /// </summary>
  CFC_VonMises_StressFailure,

  /// <summary>
  /// InterlaminarShearStresses.
  /// </summary>
  CFC_VonMises_InterlaminarShearStresses,

  /// <summary>
  /// InterlaminarNormalStresses.
  /// </summary>
  CFC_VonMises_InterlaminarNormalStresses,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_VonMises_LastEntry
} ;


/// <summary>
/// Configuration information for the CFC - Wrinkling failure criteria.
/// </summary>
public enum CFCWrinklingConf
{

  /// <summary>
  /// Bottom Face.
  /// </summary>
  CFC_Wrinkling_BottomFace,

  /// <summary>
  /// Top Face.
  /// </summary>
  CFC_Wrinkling_TopFace,

  /// <summary>
  /// Homogeneous Core.
  /// </summary>
  CFC_Wrinkling_HomogeneousCore,

  /// <summary>
  /// Honeycomb Core.
  /// </summary>
  CFC_Wrinkling_HoneycombCore,

  /// <summary>
  /// LastEntry.
  /// </summary>
  CFC_Wrinkling_LastEntry
} ;


/// <summary>
/// Enum of integration types.
/// </summary>
public enum COEFFICIENT_EVAL_TYPE
{

  /// <summary>
  /// The values are explicit from 0 to 3, so reordering the names in the source does not change
  /// what is stored.
  /// </summary>
  AVERAGE_FILM_TEMPERATURE = 0,

  SURFACE_TEMPERATURE = 1,
 
  BULK_TEMPERATURE = 2,

  DIFFERENCE_SURFACE_BULK = 3
};



/// <summary>
/// Cell State.
/// </summary>
public enum CellState
{
  /// <summary>
  /// Unknown.  Will not be returned by scripting.
  /// </summary>
  kStateUnknown = 0,

  /// <remarks>
  /// Remote only.
  /// </remarks>
  kStateModified = 1,

  /// <remarks>
  /// May be either local or remote
  /// </remarks>
  kStateAttentionRequired = 2,
  /// <summary>
  /// The shown comments mark the modified state as remote only and the solving state as local only.
  /// This member and the next carry no such note, so neither locality can be assumed from the shown
  /// code.
  /// </summary>
  kStateOutputGenerated = 3,

  /// <remarks>
  /// Local only.
  /// </remarks>
  kStateSolving = 4,
  /// <summary>
  /// This is the highest value, 5. Code that range-checks cell states against 0 to 5 needs updating
  /// when a state is added.
  /// </summary>
  kStateSolvedRemotelyAwaitingDownload = 5
};



/// <summary>
/// Enum of orientation types.
/// </summary>
public enum CintOrientationType
{

  /// <summary>
  /// The stored value is the component number minus one. For example, kWorldComponent1 is 0 and
  /// kWorldComponent10 is 9, so value + 1 gives the suffix.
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

  kWorldComponent10 = 9
};



/// <summary>
/// The result types available.
/// </summary>
public enum ContactResultType
{

  /// <summary>
  /// The stored values are 0 to 5, with status last. The comments stand beside each value but
  /// describe the member written before them.
  /// </summary>
  kPressure = 0, // Contact Pressure.

  kPenetration = 1, // Contact Penetration.

  kGap = 2, // Contact Gap.

  kFrictionalStress = 3, // Contact Frictional Stress.

  kSlidingDistance = 4, // Contact Sliding Distance.

  /// <summary>
  /// This member's comment ("Contact Status.") sits after the closing brace of the enum.
  /// </summary>
  kStatus = 5
};//Contact Status.


/// <summary>
/// Distortion Control DOF Active/Inactive Status Flags.
/// </summary>
public enum DOFActiveOrInactive
{

  /// <summary>
  /// The values run the opposite way to a truth flag: active is 0 and inactive is 1. A nonzero
  /// value therefore means inactive.
  /// </summary>
  kDOFActive = 0, // DOF is active.

  kDOFInactive = 1// DOF is inactive.
};


/// <summary>
/// 2D Model Behavior types.
/// </summary>
public enum DS2DModelBehavior
{
  /// <summary>
  /// This is the only negative value in the file. It marks "nothing chosen", so a zero-initialised
  /// field reads as plane stress, not as no selection. Set this member explicitly when no behaviour
  /// has been picked.
  /// </summary>
  kNoSelection = -1,
  /// <summary>
  /// Plane Stress.
  /// </summary>
  kPlaneStress = 0,
  /// <summary>
  /// Axisymmetric.
  /// </summary>
  kAxiSymmetric = 1,
  /// <summary>
  /// Plane Strain.
  /// </summary>
  kPlaneStrain = 2,
  /// <summary>
  /// Generalized Plane Strain.
  /// </summary>
  kGeneralizedPlaneStrain = 3,
  /// <summary>
  /// By Body.
  /// </summary>
  kByBody = 4,
  /// <summary>
  /// General Axisymmetric.
  /// </summary>
  kGeneralAxisymmetric2D = 5,
  /// <summary>
  /// Mesh Extrusion.
  /// </summary>
  kMeshExtrusion = 6
};


public enum DSAMInherentStrainDefinition
{
    /// <summary>
    /// This enum has no summary. Isotropic is 0 and therefore also the default value.
    /// </summary>
    kAMInherentStrainIsotropic = 0,
    kAMInherentStrainAnisotropic = 1
};

/// <summary>
/// Additive Manufacturing Print Setting.
/// </summary>
public enum DSAMLayerHeightType
{
  /// <summary>
  /// Program control is 0, so an unset value means program controlled, not manual.
  /// </summary>
  kDSAMLayerHeightProgramControlled = 0,		// Layer Height Program controlled.
  kDSAMLayerHeightManual = 1		// Layer Height Manual.
};

/// <summary>
/// Additive Manufacturing Process Types.
/// </summary>
public enum DSAMProcess
{
  /// <summary>
  /// Here "No" is 0, "Yes" is 1 and program controlled is 2. This is unlike the participation
  /// factor enum below, where program controlled is 0.
  /// </summary>
  kDSAMProcessSimulationNo = 0,             // Process Simulation: No.
  kDSAMProcessSimulationYes = 1,            // Process Simulation: Yes.
  kDSAMProcessSimulationProgramControlled = 2,     // Process Simulation: Program Controlled.
};


/// <summary>
/// Additive Manufacturing Default Process Settings Types.
/// </summary>
public enum DSAMProcessSettingsType
{
  /// <summary>
  /// Room temperature is 0 and therefore the default.
  /// </summary>
  kDSAMProcessSettingsRoomTemp = 0,	    // Default Process Settings Type: Room Temperature.
  kDSAMProcessSettingsSpecifiedTemp = 1,    // Default Process Settings Type: Specified Temperature.
  kDSAMProcessSettingsPreheatTemp = 2,	    // Default Process Settings Type: Preheat Temperature.
};


/// <summary>
/// Additive Manufacturing Step Types.
/// </summary>
public enum DSAMProcessStepType
{
  /// <summary>
  /// A cast to or from the step identifier enum gives the wrong step, because Build is 0 here but 2
  /// there.
  /// </summary>
  kDSAMProcessBuildStep = 0,				// Process Step Type: Build.
  kDSAMProcessCooldownStep = 1,			// Process Step Type: Cooldown.
  kDSAMProcessBaseRemovalStep = 2,			// Process Step Type: Base Removal.
  kDSAMProcessSupportRemovalStep = 3,       // Process Step Type: Support Removal.
  kDSAMProcessUserStep = 4,				    // Process Step Type: User.
  kDSAMProcessHeatTreatmentStep = 5,		// Process Step Type: Heat Treatment.
};

/// <summary>
/// Additive Manufacturing Process Types.
/// </summary>
public enum DSAMProcessType
{
  /// <summary>
  /// Zero is reserved for unknown. Valid process types start at 1.
  /// </summary>
  kDSAMProcessUnknown = 0,                  // Process Type: Unknown, will not be returned by scripting.
  kDSAMProcessPBF = 1,                      // Process Type: Powder bed.
  kDSAMProcessDED = 2,                      // Process Type: Directed energy deposition.
};

/// <summary>
/// Additive Manufacturing scoping type.
/// </summary>
public enum DSAMScopingType
{
  /// <summary>
  /// The two scoping types are 0 and 1. The trailing comma after the last member has no effect on
  /// the values.
  /// </summary>
  kDSAMScopingTypeGeometry = 0,             // BC Scoping type: Geometry.
  kDSAMScopingTypeSTL      = 1,             // BC Scoping type: STL.
};

/// <summary>
/// Enumeration of Solution Types.
/// </summary>
public enum DSAMStepIdentifier
{
  /// <summary>
  /// The numbering starts at 1, unlike the process step type enum above, which starts at 0. The two
  /// sets of step values do not line up one to one and must not be cast into each other. For
  /// example, Build is 0 in the step type enum and 2 here.
  /// </summary>
  kDSAMIdentifierPreHeat = 1,				    // Process Pre-Heat and Interpass step.
  kDSAMIdentifierBuild = 2,				        // Process Build step.
  kDSAMIdentifierCooldown = 3,			        // Process Cooldown step.
  kDSAMIdentifierHotIsostaticProcess = 4,	    // Process HIP step.
  kDSAMIdentifierRemove = 5,			        // Remove Base and Support step.
  kDSAMIdentifierUser = 6,				        // User step.
  kDSAMIdentifierHeatTreat = 7				    // Process Heat Treatment step.
};

/// <summary>
/// This enum has no summary. A file is 0, construction geometry is 1 and imported is 2.
/// </summary>
public enum DSAMStlType
{
    kDSAMStlTypeFile = 0,                       // STL Type: Stl File.
    kDSAMStlTypeConstructionGeom = 1,           // STL Type: Construction Geometry.
    kDSAMStlTypeImported = 2                    // STL Type: Imported.
};

/// <summary>
/// There is only one member, by body, with value 0. It is also the default, so every unset value
/// reads as by body.
/// </summary>
public enum DSAMSupportGroupDetectGroupType
{
  kDSAMSupportGroupDetectGroupByBody = 0			// SupportGroup detect input group type: By Body.
};

public enum DSAMSupportGroupDetectOutputType
{
  /// <summary>
  /// Named selection is 0 and is the default output type.
  /// </summary>
  kDSAMSupportGroupDetectOutputTypeNamedSelection = 0,		// SupportGroup detect output type: Named Selection.
  kDSAMSupportGroupDetectOutputTypeSupport = 1				// SupportGroup detect output type: Support.
};

public enum DSAMSupportSTLViewType
{
  /// <summary>
  /// The view types run 0 to 2. The knockdown factor view is the highest value.
  /// </summary>
  kDSAMSupportSTLViewTypeSTL = 0,		      // STL preview type: STL.
  kDSAMSupportSTLViewTypeMesh = 1,				// STL preview type: Mesh.
  kDSAMSupportSTLViewTypeKnockdownFactor = 2	// STL preview type: KnockdownFactor.
};

public enum DSAMSupportSecType
{
  /// <summary>
  /// Zero is unknown. Block is 1 and ASEC is 2.
  /// </summary>
  kDSAMSupportSecTypeUnknown = 0,			// Support SEC type: Unknown.
  kDSAMSupportSecTypeBlock = 1,				// Support SEC type: Block.
  kDSAMSupportSecTypeASEC = 2				// Support SEC type: ASEC.
};

public enum DSAMSupportStlWallType
{
    /// <summary>
    /// Thin wall is 0 and therefore the default.
    /// </summary>
    kDSAMStlThinWall = 0,		    // Wall type: Thin wall.
    kDSAMStlThickWall = 1           // Wall type: Thick wall.
};

public enum DSAMSupportType
{
  /// <summary>
  /// Zero is unknown. The real methods are 1 to 3, with STL stiffness last.
  /// </summary>
  kDSAMSupportTypeUnknown = 0,		      // Support Method type: Unknown.
  kDSAMSupportTypePredefined = 1,        // Support Method type: Predefined.
  kDSAMSupportTypeAutogenerated = 2,     // Support Method type: Autogenerated.
  kDSAMSupportTypeStl = 3                 // Support Method type: Stl stiffness.
};

/// <summary>
/// Acoustic Element Morphing types.
/// </summary>
public enum DSAcousticElementMorphing
{
  /// <summary>
  /// Program controlled is 0, so "Off" is 1, not 0. This enum cannot be read as a boolean.
  /// </summary>
  kAcousticElementMorphing_ProgramControlled = 0, // Element Morphing: Program Controlled.
  kAcousticElementMorphing_Off = 1,		      // Element Morphing: Off.
  kAcousticElementMorphing_On = 2		      // Element Morphing: On.
};


/// <summary>
/// Acoustic Element Types.
/// </summary>
public enum DSAcousticElementType
{
  /// <summary>
  /// Coupled is 0 and is the default.
  /// </summary>
  kAcousticET_Coupled = 0, // Element Type: Coupled.
  kAcousticET_Uncoupled = 1// Element Type: Uncoupled.
};


/// <summary>
/// Acoustic Fluid Behaviors
/// </summary>
public enum DSAcousticFluidBehavior
{
  /// <summary>
  /// Value 2 is compressible with damping ignored. It is not a third fluid state, so code that
  /// tests only 0 for compressible will miss it.
  /// </summary>
  kAcousticFB_Compressible = 0, // Fluid Behavior: Compressible.
  kAcousticFB_Incompressible = 1, // Fluid Behavior: Incompressible.
  kAcousticFB_Compressible_IgnoreDamping = 2// Fluid Behavior: Compressible Ignores Damping.
};


/// <summary>
/// Acoustic Incident Wave Locations
/// </summary>
public enum DSAcousticIncidentWaveLocation
{
  kAcoustic_IncidentWave_Outside_The_Model = 0, // Incident wave: Outside the model.
  kAcoustic_IncidentWave_Inside_The_Model = 1// Incident wave: Inside the model.
};


/// <summary>
/// Acoustic Model Types
/// </summary>
public enum DSAcousticModelType
{
  /// <summary>
  /// Value 3, the vibrating structural panel, is not a 2.5D variant, even though it follows the two
  /// 2.5D values.
  /// </summary>
  kAcousticModelType_3D = 0,			// Acoustic Model Type: 3D.
  kAcousticModelType_2pt5D_Z_Extrusion = 1,	// Acoustic Model Type: 2.5D Z-Extrusion.
  kAcousticModelType_2pt5D_Y_Rotation = 2 ,	// Acoustic Model Type: 2.5D Y-Rotation.
  kAcousticModelType_VibratingStructuralPanel = 3// Acoustic Model Type: Vibrating Structural Panel.
};


/// <summary>
/// External Region Properties.
/// </summary>
public enum DSAcousticPMLRegionType
{
  /// <summary>
  /// The numbering starts with 3D at 0, so the default is 3D, not 1D.
  /// </summary>
  kAcousticPMLRegion_3D = 0,
 
  kAcousticPMLRegion_1D = 1
};


/// <summary>
/// Acoustic Port Attributions.
/// </summary>
public enum DSAcousticPortAttribution
{
  kAcoustic_Port_Attribution_Inlet = 0, // Port Attribution: Inlet.
  kAcoustic_Port_Attribution_Outlet = 1 // Port Attribution: Outlet.
};


/// <summary>
/// Acoustic Port Behaviors.
/// </summary>
public enum DSAcousticPortBehavior
{
  kAcoustic_Port_Behavior_Vibro = 0, // Port Behavior: Vibro.
  kAcoustic_Port_Behavior_Transparent = 1 // Port Behavior: Transparent.
};


/// <summary>
/// Acoustic Port Positions.
/// </summary>
public enum DSAcousticPortPosition
{
  kAcoustic_Port_Position_OnExteriorFace = 0, // Port Position: On Exterior Face.
  kAcoustic_Port_Position_OnInteriorFace = 1// Port Position: On Interior Face.
};


/// <summary>
/// Acoustic Wave Excitation Types.
/// </summary>
public enum DSAcousticWaveExcitationType
{
  /// <summary>
  /// Pressure is 0 and is the default excitation.
  /// </summary>
  kAcoustic_Pressure_Wave = 0, // Incidence Type: Pressure Wave.
  kAcoustic_Velocity_Wave = 1// Incidence Type: Velocity Wave.
};


/// <summary>
/// Acoustic Wave Types.
/// </summary>
public enum DSAcousticWaveType
{
  /// <summary>
  /// Values 0 to 4 are wave sources. Values 5 to 7 are duct types, even though they share the same
  /// comment wording.
  /// </summary>
  kAcoustic_Planar_Wave = 0,				// Incident Wave Type: Planar.
  kAcoustic_Monopole_Wave = 1,			// Incident Wave Type: Monopole.
  kAcoustic_Dipole_Wave = 2,				// Incident Wave Type: Dipole.
  kAcoustic_BackEnclosedLoudSpeaker_Wave = 3,		// Incident Wave Type: BackEnclosedLoudSpeaker.
  kAcoustic_BareLoudSpeaker_Wave = 4,			// Incident Wave Type: BareLoudSpeaker.
  kAcoustic_Rectangular_Duct = 5,			// Incident Wave Type: Rectangular_Duct.
  kAcoustic_Circular_Duct = 6,				// Incident Wave Type: Circular_Duct.
  kAcoustic_Cylindrical_Coaxial_Duct = 7		// Incident Wave Type: Cylindrical_Coaxial_Duct.
};

/// <summary>
/// Action types passed in the strbstrAction argument of the IDSDRoConnector::ApplyAction method.
/// </summary>
/// <remarks>
/// This enum becomes Action_Enums.Action_Enum_ActionType_Add in scripting.
/// </remarks>
public enum DSActionType
{
  /// <summary>
  /// The ///&lt; comments attach to the preceding member. Zero is the "no action" value and is the
  /// default.
  /// </summary>
  DSActionTypeUnknown = 0, ///< Unknown or no action, will not be returned by scripting.
  
  DSActionTypeAdd = 1, ///< Add action.
  
  DSActionTypeConvertTo = 2 ///< Convert to action.
};



/// <summary>
/// Indicates whether the display range should be from the Minimum to Maximum values (Normal) or whether the
/// upper and lower bounds should be adjusted to obtain a more pleasing set of values (Nice or Nice Soft).
/// </summary>
public enum DSAdjustedLegendState
{

  /// <summary>
  /// These members take implicit values 0, 1 and 2. Reordering them or inserting a member changes
  /// the stored numbers.
  /// </summary>
  kLegendNotAdjusted,

  kLegendAdjusted,

  /// <summary>
  /// This member holds value 2. Removing it would leave any stored 2 without a matching name, and a
  /// new member added in its place would reuse that value.
  /// </summary>
  kLegendAdjustedObsolete
};


/// <summary>
/// Result code associated with image errors.
/// </summary>
public enum DSAdvancedPostOutput_ReadImageErrorCode
{
  /// <summary>
  /// The values are implicit and start at 0, so NoError is 0 and success equals the default value.
  /// Append new codes at the end so existing codes keep their numbers.
  /// </summary>
  kDSAdvancedPostOutput_ReadImageErrorCode_NoError,
  kDSAdvancedPostOutput_ReadImageErrorCode_CouldNotReadFile,
  kDSAdvancedPostOutput_ReadImageErrorCode_UnsupportedImageFormat
};


/// <summary>
/// Represents the XML source type.
/// </summary>
public enum DSAdvancedPostOutput_SourceType
{
  /// <summary>
  ///Source type is HTML.
  /// </summary>
  kDSAdvancedPostOutput_SourceType_HTML,
  /// <summary>
  ///Source type is image.
  /// </summary>
  kDSAdvancedPostOutput_SourceType_Image,

  /// <summary>
  ///Source type is imageplane.
  /// </summary>
  kDSAdvancedPostOutput_SourceType_ImagePlane
};


/// <summary>
/// Analysis Settings Additive option type.
/// </summary>
public enum DSAnalysisSettingsAMCooldownTimeType
{
  /// <summary>
  /// Zero selects the default end time. Only 1 means a user-specified time is in use.
  /// </summary>
  kDSAnalysisSettingsAMCooldownTimeDefault = 0,	    // Default End Time for Cooldown.
  kDSAnalysisSettingsAMCooldownTimeUserSpecified = 1	// End Time for Cooldown.
};

/// <summary>
/// Analysis Settings Additive option type.
/// </summary>
public enum DSAnalysisSettingsAMReferenceTemperatureType
{
  /// <summary>
  /// Zero selects the default reference temperature. Only 1 means a user value applies.
  /// </summary>
  kDSAnalysisSettingsAMReferenceTemperatureDefault = 0,	    // Default Reference Temperature for Relaxation.
  kDSAnalysisSettingsAMReferenceTemperatureUserSpecified = 1	// Reference Temperature for Relaxation.
};

/// <summary>
/// Analysis Settings Additive option type.
/// </summary>
public enum DSAnalysisSettingsAMRelaxationTemperatureType
{
  /// <summary>
  /// Zero means no relaxation temperature. Here 0 means "none", not "default".
  /// </summary>
  kDSAnalysisSettingsAMRelaxationTemperatureNone = 0,	    // None for Relaxation.
  kDSAnalysisSettingsAMRelaxationTemperatureUserSpecified = 1	// Relaxation Temperature.
};

/// <summary>
/// Analysis Settings Contact Summary Output Options.
/// </summary>
public enum DSAnalysisSettingsContactSummary
{
  /// <summary>
  /// None is 0. Program controlled is 1, not 0, unlike several other enums in this file.
  /// </summary>
  kAnalysisSettingsContactSummaryNone = 0,		// No Contact Summary Output.
  kAnalysisSettingsContactSummaryProgramControlled = 1,	// Program Controlled Contact Summary.
  kAnalysisSettingsContactSummarySolverOutput = 2,	// Contact Summary Table in Solver Output.
  /// <summary>
  /// The comment names a .cnd file, while the member name says Cmm.
  /// </summary>
  kAnalysisSettingsContactSummaryCmmFile = 3		// Contact Summary .cnd File.
};



/// <summary>
/// Output Nodal Forces Options.
/// </summary>
public enum DSAnalysisSettingsOutputCtrlsNodalForcesType
{
  /// <summary>
  /// "No" is 0 and "Yes" is 1. Value 2, constrained node, is a third option, not a stronger yes.
  /// </summary>
  kDSAnalysisSettingsOutputCtrlsNodalForcesTypeNo = 0,			// Output Nodal Forces from Applied Constraints: No.
  kDSAnalysisSettingsOutputCtrlsNodalForcesTypeYes = 1,			// Output Nodal Forces from Applied Constraints: Yes.
  kDSAnalysisSettingsOutputCtrlsNodalForcesTypeConstrainNode = 2		// Output Nodal Forces from Applied Constraints: Constrained Node.
};


/// <summary>
/// Analysis Settings Solver Pivot Checking Options.
/// </summary>
public enum DSAnalysisSettingsSolverPivotChecking
{
  /// <summary>
  /// Program controlled is 0. "Off" is the highest value, 3, not 0.
  /// </summary>
  kSolverPivotChecking_PROGRAM_CONTROLLED = 0,		// Program Controlled Solver Pivot Checking.
  kSolverPivotChecking_WARNING = 1,			// Warning for Solver Pivot Checking.
  kSolverPivotChecking_ERROR = 2,			// Error for Solver Pivot Checking.
  kSolverPivotChecking_OFF = 3				// Off for Solver Pivot Checking.
};


/// <summary>
/// Analysis Settings Solver Units Control Types.
/// </summary>
public enum DSAnalysisSettingsSolverUnitsControlType
{
  /// <summary>
  /// The active system is 0 and is the default. Manual is 1.
  /// </summary>
  kASettingsSolverUnitsControlType_ActiveSystem = 0,	// Activate System Solver Units Control Type.
  kASettingsSolverUnitsControlType_Manual = 1		// Manual Solver Units Control Type.
};

// Analysis Type.
/// <summary>
/// Enumeration of the EIGEN_MODAL and EIGEN_BUCKLING properties.
/// </summary>
public enum DSAnalysisType
{

  /// <summary>
  /// Only two eigen kinds exist here. Modal is 0 and buckling is 1.
  /// </summary>
  kEIGEN_MODAL = 0,

  kEIGEN_BUCKLING = 1
};


/// <summary>
/// Struct of annotation location/text info used to get/set annotation locations and positions in graphics windows.
/// </summary>
public struct DSAnnotationInfo
{

  /// <summary>
  /// position.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
  public double[] dPosition;

  // unsigned int.
  public uint uColor;
  /// <summary>
  /// The string crosses to native code as a BSTR. On the native side it is a length-prefixed wide
  /// string, not a plain char pointer. The marshaller allocates it, so the two sides must agree on
  /// which side frees it.
  /// </summary>
  [MarshalAs(UnmanagedType.BStr)]
  public string bsText;

  /// <summary>
  /// This is a single signed byte, not a bool. Any nonzero value must be treated as true, and the
  /// field size stays one byte so the layout matches native code. Changing it to bool would change
  /// the default marshalled size to four bytes and shift the layout.
  /// </summary>
  public sbyte isValid;
};

/// <summary>
/// When to use artificial viscosity for shells for contact or materials in MPG.
/// </summary>
public enum DSArtificialViscosityForShellsEnum
{
  /// <summary>
  /// "No" is 0, so the default is no artificial viscosity.
  /// </summary>
  kDSArtificialViscosityForShellsNo = 0,		// Artifical viscosity for shells: No.
  kDSArtificialViscosityForShellsYes = 1		// Artifical viscosity for shells: Yes.
};

/// <summary>
/// Artificially Matched Layers Properties. 
/// </summary>
public enum DSArtificiallyMatchedLayersCondition
{
  /// <summary>
  /// Off is 0. The two layer variants are 1 and 2.
  /// </summary>
  kArtificiallyMatchedLayersCondition_Off = 0, // Off.
  kArtificiallyMatchedLayersCondition_PML = 1, // Perfectly Matched Layer.
  kArtificiallyMatchedLayersCondition_IPML = 2// Infinite Perfectly Matched Layer.
};

/// <summary>
/// Attachment Class Types.
/// </summary>
public enum DSAttachClassType
{
  /// <summary>
  /// Zero is unknown. Real attachment classes run from 1 to 5.
  /// </summary>
  kDSAttachTypeUnknown = 0,              // Unknown.  Will not be returned by scripting.
  kDSAttachTypeGeometry = 1,             // Geometry Attachment.
  kDSAttachTypeMesh = 2,                 // Mesh Attachment.
  kDSAttachTypeSolver = 3,               // Solver Attachment.
  kDSAttachTypeMixed = 4,                // Mixed Attachment.
  kDSAttachTypeObject = 5                // Object Attachment.
};

/// <summary>
/// Polymorphic property type attached possibilities.
/// </summary>
public enum DSAttachedType
{
  /// <summary>
  /// None is 0. Source and target are 1 and 2.
  /// </summary>
  kATNone = 0,

  kATSource = 1,

  kATTarget = 2
};


/// <summary>
/// Defines the types of contact region connections that are scoped in during Auto Contact Detection.
/// </summary>
public enum DSAutoDetectionType
{
  /// <summary>
  /// Contact is 0 and is the default detection scope.
  /// </summary>
  kContactDetection = 0, // Scope contact.

  kMeshConnectionDetection = 1, // Scope mesh connections.

  kJointDetection = 2// Scope Joint connections.
};


/// <summary>
/// Automatic or Manual data entry.
/// Used typically for DOF Settings.
/// </summary>
public enum DSAutoOrMan
{

  /// <summary>
  /// Manual is 0 and automatic is 1. The default value is therefore manual, not automatic.
  /// </summary>
  Manual = 0,

  Automatic = 1
};


/// <summary>
/// AUTO Time Stepping.
/// </summary>
public enum DSAutoTimeSteppingType
{
  /// <summary>
  /// Program chooses is 0. On is 1 and off is 2.
  /// </summary>
  kAUTO_TIME_STEPPING_PROGRAM_CHOOSES = 0,		// Auto Time Stepping: Program Chooses.
  kAUTO_TIME_STEPPING_ON = 1,				    // Auto Time Stepping: On.
  kAUTO_TIME_STEPPING_OFF = 2				    // Auto Time Stepping: Off.
};

/// <summary>
/// Scoping method for the Generalized Connection Force Criteria.
/// </summary>
public enum DSAxisSelectionType
{
  /// <summary>
  /// All is 0. The single axes X, Y and Z follow as 1 to 3.
  /// </summary>
  kDSAxisSelectionTypeAll = 0, // Scope to the Universal Reference System.
  kDSAxisSelectionTypeX = 1, // Scope to the Reference Axis X.
  kDSAxisSelectionTypeY = 2, // Scope to the Reference Axis Y.
  kDSAxisSelectionTypeZ = 3// Scope to the Reference Axis Z.
};


/// <summary>
/// Connection Group Batch Operation modes.
/// </summary>
public enum DSBatchConnectionsOperationMode
{
  /// <summary>
  /// Full mode is 0 and is the default.
  /// </summary>
  kBatchConnectionsFullMode = 0, // Detect and create connections

  kBatchConnectionsConnectSelected = 1, // Create detected welds under selected node

  kBatchConnectionsPreviewWelds = 2// Detect welds in preview mode
};


/// <summary>
/// Indicates what type of beam-to-beam detection to use in automatically detecting nodal interactions between two intersecting 
/// beam bodies when building Joints and Welds.  External detection types indicate the interaction is external to the beam (at 
/// the outside surface of the institutive beam cross-section) vs. internal where the interaction is between the two centerlines 
/// of the pipe cross-sections. 
/// </summary>
public enum DSBeamBeamDetection
{
  /// <summary>
  /// The external types come first, 0 to 2, and differ in the number of segments: one, four and
  /// eight. The internal pipe type is 3.
  /// </summary>
  EXTERNAL_ONE_SEGMENT = 0, // external single point

  EXTERNAL_FOUR_SEGMENT = 1, // external point distribution

  EXTERNAL_EIGHT_SEGMENT = 2,

  INTERNAL_PIPE_CONTACT = 3
};


/// <summary>
/// Beam End Release Behavior
/// </summary>
public enum DSBeamEndReleaseBehavior
{
  /// <summary>
  /// Coupled is 0. Joint is 1 and CE is 2.
  /// </summary>
  kBeamEndReleaseCoupled = 0,
  kBeamEndReleaseJoint = 1,
  kBeamEndReleaseCE = 2
};


/// <summary>
/// The types of offsets that are available.
/// </summary>
public enum DSBeamOffsetType
{
  /// <summary>
  /// Centroid is 0 and is the default offset.
  /// </summary>
  kDSBeamCentroid = 0, // Centroid

  kDSBeamShearCenter = 1, // Shear Center

  kDSBeamOrigin = 2, // Origin

  kDSBeamUserDefined = 3// User Defined
};


/// <summary>
/// The solution type that is available to represent a line body in a solver.
/// </summary>
public enum DSBeamSolutionTypeEnum
{
  /// <summary>
  /// The values are implicit: Bending is 0 and therefore also the default, and Truss is 1.
  /// </summary>
  kDSBeamSolutionType_Bending,
  kDSBeamSolutionType_Truss
};

/// <summary>
/// The types of options that are controlled by the TYPE attribute are:
/// </summary>
public enum DSBetaDampingType
{

  /// <summary>
  /// Direct input is 0. The tabular form is 1.
  /// </summary>
  kDIRECT_INPUT = 0, // direct input, aka Constant

  kDAMPING_VS_FREQUENCY = 1// damping vs. frequency table, aka tabular
}


/// <summary>
/// Types of Body Interaction formulations available.
/// </summary>
public enum DSBodyInteractionFormulation
{
  /// <summary>
  /// Decomposition response is 0 and penalty is 1.
  /// </summary>
  bifDECOMPOSITION_RESPONSE = 0, // Full Decomposition

  bifPENALTY = 1// Penalty Forces
};


/// <summary>
/// Body Mesh Control types.
/// </summary>
public enum DSBodyMesh
{

  /// <summary>
  /// Free tet is 0 and is the default mesh control.
  /// </summary>
  kFREE_TET = 0,

  kSWEPT_HEX = 1,

  kSWEPT_WEDGE = 2,

  kHEX_DOMINANT = 3,

  kMAPPED_HEX = 4
};


/// <summary>
/// Indicates whether the body's attach method imports the body in the reference, the 
/// mobile, or both parts.  Currently, contact detection will work with reference bodies 
/// only.  Mechanical uses this type to specify the attach type of DSBD_STC objects for 
/// surface bodies.  DSB2H_INPUT::GetBodyConfigAttachClass will return this value. 
/// </summary>
public enum DSBodyViewType
{

  /// <summary>
  /// The numbering starts at 1. A value of 0 (the default) matches neither reference nor mobile.
  /// </summary>
  kBodyViewTypeReference = 1, // Body attached only to the reference part

  kBodyViewTypeMobile = 2// Body attached only to the mobile part
};



/// <summary>
/// Specifies which coordinate system will be used for the Bolt Load object.
/// </summary>
public enum DSBoltLoadCoordinateSystemBehavior
{
  /// <summary>
  /// Program controlled is 0. Manual is 1.
  /// </summary>
  kDSCoordinateSystemBehaviorProgramControlled = 0,	// Indicates that the Bolt Load object's coordinate system will be automatically chosen.
  kDSCoordinateSystemBehaviorManual = 1		// Indicates that the Bolt Load object's coordinate system will be manually specified.
};


/// <summary>
/// Specifies how the Bolt Load will be defined.
/// </summary>
public enum DSBoltLoadDefineByType
{
  /// <summary>
  /// Only preload (a force) and preadjustment (a displacement) carry a pretension size. Lock and
  /// open carry none, and increment is relative to the previous state.
  /// </summary>
  kPreload = 0,		// Defines the Bolt Load with a force.
  kPreadjustment = 1,		// Defines the Bolt Load with a displacement.
  /// <summary>
  /// Lock and open differ only in whether the nodes share one displacement along Z.
  /// </summary>
  kLock = 2,			// No pretension.  Nodes will not share a common displacement along the pretension coordinate system's Z axis.
  kOpen = 3,			// No pretension.  Nodes will share a common displacement along the pretension coordinate system's Z axis.
  kIncrement = 4		// Defines the Bolt Load with a change in length from the previous state.
};


/// <summary>
/// Large Rotation for Beams.
/// </summary>
public enum DSBoltLoadLargeRotation
{
  /// <summary>
  /// Program controlled is 0, so off is 1 and on is 2.
  /// </summary>
  kLargeRotation_ProgramControlled = 0,		// Large Rotation: Program Controlled.
  kLargeRotation_Off = 1,				// Large Rotation: Off.
  kLargeRotation_On = 2					// Large Rotation: On.
};


/// <summary>
/// Specifies how Bolt Loads are solved in a Step or Analysis along with loads combined with other
/// constraints or in their own Pretension Load Step.
/// </summary>
public enum DSBoltLoadSolveBehaviourType
{
  /// <summary>
  /// Combined is 0 and is the default. Individual forces a separate step.
  /// </summary>
  kCombined = 0,		// Allows Bolt Loads to be solved with any other kCombined loads and constraints.
  kIndividual = 1		// Forces the Bolt Loads to be solved in their own, separate Constraint Step and Analysis.
};


/// <summary>
/// Defines the way contact regions can break under structural loads.
/// </summary>
public enum DSBondedBreakable
{
  /// <summary>
  /// "No" is 0 and means permanently bonded. It is also the default.
  /// </summary>
  bbNO = 0, // The bonded contact is permanently bonded.

  bbFORCE_CRITERIA = 1, // Allow the bonded contact to break based on force.

  bbSTRESS_CRITERIA = 2// Allow the bonded contact to break based on stress.
};


/// <summary>
/// Along fiber bond conditions for materials.
/// </summary>
public enum DSBoundCondAlongFiber
{

  /// <summary>
  /// Free is 0 and is the default. Value 1 is force and value 2 is displacement.
  /// </summary>
  kBcAlongFiberFree = 0, // Free

  kBcAlongFiberForce = 1, // Force

  kBcAlongFiberDisplacement = 2// Displacement
};


/// <summary>
/// Rotation bond conditions for materials.
/// </summary>
public enum DSBoundCondRotation
{

  /// <summary>
  /// Free is 0. Value 1 is moment and value 2 is rotation.
  /// </summary>
  kBcRotationFree = 0, // Free

  kBcRotationMoment = 1, // Moment

  kBcRotationRotation = 2// Rotation
};


/// <summary>
/// The types of loads that are listed in the BCScopingFilter menu in Mechanical.
/// </summary>
public enum DSBoundaryConditionSelectionType
{

  /// <summary>
  /// The values run 0 to 3, but 3 selects supports only. It is not a superset of 2.
  /// </summary>
  kBoundaryConditionSelectedNone = 0, // No loads.

  kBoundaryConditionSelectedAllLoads = 1, // Only external loads such as forces, pressures, and displacements.

  kBoundaryConditionSelectedAllLoadsAndSupports = 2, // External loads, reactions, and inertial loads.

  kBoundaryConditionSelectedAllSupports = 3// Only support-type reactions and inertial loads.
};

/// <summary>
/// Integration scheme for a brick element (8-node element).
/// </summary>
public enum DSBrickIntegrationScheme
{
  /// <summary>
  /// Full is 0 and is the default integration. Reduced is 1.
  /// </summary>
  kFull = 0,
  kReduced = 1
};


/// <summary>
/// The cnd luminate types for the contact pairs.
/// </summary>
public enum DSCNDFileOutputType
{
    /// <summary>
    /// Zero is reserved for the unknown case, so a default-initialised value of this enum never
    /// names a real output column.
    /// </summary>
    kCNDFileTypeUnknown = 0,
    /// <summary>
    /// The trailing comments give a different index (here -7) from the enum value (here 1). The
    /// enum value is what gets stored and compared. Treat the number in the comment as a separate
    /// label, and do not derive one from the other. The prefix in each comment also differs between
    /// entries (iLm or fLm), so check it before assuming the stored type of a quantity.
    /// </summary>
    kCNDFileContactPairId = 1,			                                                // < iLm -7= ID of the contact pair
    kCNDFileNumElementsInContact = 2,		                                            // < iLm -1= Number of elements in contact
    kCNDFileNumElementsInSticking = 3,		                                            // < iLm -12= Number of elements in sticking
    kCNDFileChatteringLevel = 4,			                                            // < iLm -33= Chataring level
    kCNDFileMaxPenetration = 5,			                                                // < fLm -2= Maximum penetration
    kCNDFileMaxClosedGap = 6,			                                                // < fLm -3= Maximum closed gap
    kCNDFileMaxNormalStiffness = 7,		                                                // < fLm -4= Maximum normal stiffness
    kCNDFileMinNormalStiffness = 8,		                                                // < fLm -5= Minimum normal stiffness
    kCNDFileResultingPinball = 9,		                                                // < fLm -6= Resulting pinball region
    kCNDFileElasticSlipDistance = 10,		                                            // < fLm -8= Elastic slip distance
    kCNDFileMaxTangentialStiffness = 11,		                                        // < fLm -9= Maximum tangential stiffness
    kCNDFileMinTangentialStiffness = 12,		                                        // < fLm -10= Minimum tangential stiffness
    kCNDFileMaxSlidingDistance = 13,			                                        // < fLm -11= Maximum sliding distance
    kCNDFileMaxContactPressure = 14,			                                        // < fLm -13= Maximum contact pressure
    kCNDFileMaxFrictionStress = 15,			                                            // < fLm -14= Maximum friction stress
    kCNDFileAverageContactDepth = 16,		                                            // < fLm -15= Average contact depth
    kCNDFileMaxClosedPenetration = 17,		                                            // < fLm -16= Maximum Closed Penetration
    kCNDFileNumContactPointsTooMuchPenetration = 18,		                            // < iLm -17= Number of points which are excessivly penetrated
    kCNDFileContactingArea = 19,			                                            // < fLm -18= Contacting area
    kCNDFileMaxDampingPressure = 20,		                                            // < fLm -19= Maximum Viscuos Damping Pressure
    kCNDFileMaxDampingTangentialStress = 21,		                                    // < fLm -20= Maximum Viscuos Shearing Stress
    kCNDFileMaxSlidingDistanceWithNearField = 22,		                                // < fLm -21= Maximum Sliding Distance With Near Field effects
    kCNDFileMinSlidingDistanceWithNearField = 23,		                                // < fLm -22= Minimum Sliding Distance With Near Field effects
    kCNDFileMaxFluidPenetrationPressureContact = 24,		                            // < fLm -23= Maximum FSI Fluid Penetration Pressure On Contact Side
    kCNDFileMaxFluidPenetrationPressureTarget = 25,		                                // < fLm -24= Maximum FSI Fluid Penetration Pressure On Target Side
    kCNDFileTotalVolumeLoss = 26,			                                            // < fLm -25= Total Volume Lost Out Of Boundaries
    kCNDFileTotalStrainEnergy = 27,		                                                // < fLm -26= Total Strain Energy
    kCNDFileFrictionalDissipationEngergy = 28,		                                    // < fLm -27= Frictional Dissipation Energy
    kCNDFileContactDampingDissipationEnergy = 29,		                                // < fLm -28= Contact Damping Dissipation Energy
    kCNDFileWBContactPairId = 30,		                                                // < iLm -29= Workbench CND File ID of the contact pair (same as the 'iOutputCL')
    kCNDFileTotalForceContactPressureX = 31,		                                    // < fLm -30= Contact Pressure Total Force Vector X
    kCNDFileTotalForceContactPressureY = 32,		                                    // < fLm -31= Contact Pressure Total Force Vector Y
    kCNDFileTotalForceContactPressureZ = 33,		                                    // < fLm -32= Contact Pressure Total Force Vector Z
    kCNDFileTotalForceTangentialPressureX = 34,		                                    // < fLm -34= Contact Shear Stress Total Force Vector X
    kCNDFileTotalForceTangentialPressureY = 35,		                                    // < fLm -35= Contact Shear Stress Total Force Vector Y
    kCNDFileTotalForceTangentialPressureZ = 36,		                                    // < fLm -36= Contact Shear Stress Total Force Vector Z
    /// <summary>
    /// This member breaks the sequence on purpose: its value is 999, while the members listed after
    /// it use 37 to 41. Because every member here has an explicit value, the order in the source
    /// does not affect the numbers. Give the next new member 42. If a member were placed after this
    /// one without an explicit value, it would silently become 1000.
    /// </summary>
    kCNDFileSlidingIndication = 999,			                                        // < iLm -19= Sliding/sticking indication (not supported in .RST file)
    kCNDFileTooMuchSliding = 37,                                                        // < iLm -38= Sliding indication
    kCNDFileForceConvergenceNorm = 38,                                                  // < fLm -39= Nodal Force with sign
    kCNDFileForceCriterion = 39,                                                        // < fLm -40= Nodal Force Criterion with sign
    kCNDFileMaxTangentialFluidPenetrationPressureContact = 40,                                                        // < fLm -41= Nodal tangential Force with sign
    kCNDFileMaxTangentialFluidPenetrationPressureTarget = 41                                                        // < fLm -42= Nodal tangential Force Criterion with sign
};


/// <summary>
/// Options for caching results in memory.
/// </summary>
public enum DSCacheResultsInMemoryType
{
  /// <summary>
  /// Never is 0 and is the default.
  /// </summary>
  kNever = 0,
  kAfterSolution = 1,
  kAsRequested = 2
};

/// <summary>
/// Whether or not to calculate participation factor and effective mass.
/// </summary>
public enum DSCalculateParticipationFactorResult
{
  /// <summary>
  /// Program controlled is 0. Yes is 1 and no is 2, the reverse of the usual 0 for no.
  /// </summary>
  kCalculateParticipationFactorResult_ProgramControlled = 0,
  kCalculateParticipationFactorResult_Yes = 1,
  kCalculateParticipationFactorResult_No = 2
};
/// <summary>
/// The range of Campbell x axis.
/// </summary>
public enum DSCampbellAxisRange
{
  /// <summary>
  /// Program controlled is 0. Manual is 1.
  /// </summary>
  kCAMPBELL_AXIS_RANGE_PROGRAM_CONTROLLED = 0,
  kCAMPBELL_AXIS_RANGE_MANUAL = 1,
};

/// <summary>
/// The content type of Campbell diagram.
/// </summary>
public enum DSCampbellContentType
{

  /// <summary>
  /// Chart only is 0. Value 2 shows both chart and table.
  /// </summary>
  CHART = 0,

  TABLE = 1,

  CHART_AND_TABLE = 2
};


/// <summary>
/// The stable end sign of Logarithmic Decrement curve.
/// </summary>
public enum DSCampbellLogarithmicDecrementStableSign
{
  /// <summary>
  /// Unknown is 0, so a default value carries no sign.
  /// </summary>
  kCAMPBELL_LOGDECREMENT_STABLE_SIGN_UNKNOWN = 0,
  kCAMPBELL_LOGDECREMENT_STABLE_SIGN_POSITIVE = 1,
  kCAMPBELL_LOGDECREMENT_STABLE_SIGN_NEGATIVE = 2
};


/// <summary>
/// The x unit of Campbell diagram.
/// </summary>
public enum DSCampbellXAxisUnit
{

  /// <summary>
  /// Radians per second is 0 and is the default unit. Hz is 1 and RPM is 2.
  /// </summary>
  RAD_PER_SECOND = 0,

  kHZ = 1,

  RPM = 2
};


/// <summary>
/// The data type of Y axis.
/// </summary>
public enum DSCampbellYAxisDataType
{

  /// <summary>
  /// Frequency is 0 and is the default data type.
  /// </summary>
  FREQUENCY = 0,

  STABILITY = 1,

  LOGARITHMIC_DECREMENT = 2,

  MODAL_DAMPING_RATIO = 3
};


/// <summary>
/// Chart Plots can have grid lines at both X/Y axes or at just the X-Axis or no axes at all.
/// </summary>
public enum DSChartGridlines
{

  /// <summary>
  /// Both axes is 0. "No axis" is 3.
  /// </summary>
  kChartBothAxis = 0, // Draw gridlines at both X-Axis and Y-Axis.

  kChartXAxis = 1, // Draw gridlines at the X-Axis only.

  kChartYAxis = 2, // Draw gridlines at the Y-Axis only.

  kChartNoAxis = 3// Do not draw any gridlines.
};


/// <summary>
/// The styles that are available to represent data is the chart.
/// </summary>
public enum DSChartPlotStyle
{

  /// <summary>
  /// Lines only is 0. Value 2 draws both.
  /// </summary>
  kChartLines = 0, // Draw lines only

  kChartPoints = 1, // Draw points only

  kChartBoth = 2// Draw points and lines
};

/// <summary>
/// Specifies how given property is to be displayed with current settings
/// </summary>
public enum DSChartQuantityPropertyDisplayType
{
    /// <summary>
    /// Zero is invalid, so a default value must not be treated as display.
    /// </summary>
    kQuantityPropertyDisplay_Invalid = 0,        ///<Invalid
    kQuantityPropertyDisplay_Display = 1,        ///<Display
    kQuantityPropertyDisplay_Omit    = 2,        ///<Omit
};

/// <summary>
/// The scales that are available to represent data in the chart.
/// Chart Plots can be Linear or Semi/Log or Log/Log.
/// </summary>
public enum DSChartScale
{

  /// <summary>
  /// Linear is 0. Log-log is 3, and the semi-log values are 1 for log X and 2 for log Y.
  /// </summary>
  kChartScaleLinear = 0, // Linear X and Linear Y.

  kChartScaleSemiLogX = 1, // Semi-log X (i.e., Log X, Linear Y).

  kChartScaleSemiLogY = 2, // Semi-log Y (i.e, Log Y, Linear X).

  kChartScaleLogLog = 3 // Log X and Log Y.
};
/// <summary>
/// Defines the behavior for command DSMtrlHardeningRateTable::TabularDataFromText and DSMtrlForceLimitTable::TabularDataFromText
/// when existing data is present in the command class.
/// </summary>
public enum DSClipboardOption
{
    /// <summary>
    /// The values start at 1, not 0. A default-initialised DSClipboardOption is therefore 0, which
    /// matches neither mode. Code that switches on this enum needs a path for 0. The values 1 and 2
    /// are powers of two, but the shown members are used as alternatives, not combined.
    /// </summary>
    DS_COPY_MODE        = 0x01,  ///< Copy clipboard contents to existing data. Contents will be merged by row.
    /// <summary>
    /// Replace mode discards existing rows entirely, while copy mode merges by row. Choose this one
    /// only when old data must not survive.
    /// </summary>
    DS_CUT_MODE         = 0x02   ///< Replace any existing data with clipboard contents.
};


}
