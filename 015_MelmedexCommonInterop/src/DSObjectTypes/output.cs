/*
 * Declares the integer-valued enumerations and plain field structs used to describe object class
 * numbers, command-editor targets, components, condensed parts, contact settings, convergence,
 * coordinate systems, result kinds and crack options. None of the types holds behaviour. Each one
 * is either a set of named constants or a bundle of public fields, so its meaning rests on the
 * numbers and on the field order. Every enum member is given an explicit value, so a member keeps
 * its number even if members are reordered or new ones are inserted. The structs embed the enums
 * declared here: DSContactSelection holds DSContactType, DSContactSetting, DSContactFormulation
 * and DSContactInitialEffect, and DSContactPairBasedData holds DSContactStatusType.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Each member has a hand-assigned class number, and the numbers have gaps and are not in
    /// ascending order. For example, kDSCustomResult = 589 is listed before kDSContactRegion = 575.
    /// Code must match on value, never on position. Enum.GetValues sorts by magnitude, so it
    /// returns 575 before 589. No two members share a value, so each number maps back to one name.
    /// The smallest value is 103, so default(DSClsId) has no name.
    /// </summary>
    public enum DSClsId
    {
        kDSProject = 103,
        kDSModel = 104,
        kDSEnvironment = 105,
        kDSAnswerSet = 107,
        kDSSolutionSummary = 117,
        kDSMeshControlGroup = 127,
        kDSAlert = 134,
        kDSComment = 135,
        kDSPrototypeGroup = 136,
        kDSContactGroup = 137,
        kDSConvection = 139,
        kDSFrequencyGroup = 140,
        kDSAcceleration = 141,
        kDSRotation = 142,
        kDSConvergence = 143,
        kDSParameterSet = 144,
        kDSTemplate = 145,
        kDSTemplateOutput = 146,
        kDSFigure = 147,
        kDSComponent = 148,
        kDSComponentGroup = 149,
        kDSCoordinateSystemGroup = 185,
        kDSCoordinateSystem = 186,
        kDSConstructionGeometryGroup = 187,
        kDSPath = 188,
        kDSSurfaceClass = 189,
        kDSSolid = 190,
        kDSConstructionLine = 191,
        kDSSolutionCombination = 192,
        kDSAdvancedPostOutput = 197,
        kDSGeometryImportGroup = 198,
        kDSGeometryImport = 199,
        kDSNodalRotation = 391,
        kDSPrototype = 400,
        kDSSupport = 402,
        kDSLoad = 403,
        kDSMaterial = 406,
        kDSMeshControl = 410,
        kDSVirtualCellGroup = 411,
        kDSVirtualCell = 412,
        kDSBodyGroup = 413,
        kDSLoadGroup = 415,
        kDSCommandEditor = 416,
        kDSBeamTool = 417,
        kDSGeneralLoad = 418,
        kDSSymmetryGroup = 419,
        kDSGapTool = 420,
        kDSGapSize = 421,
        kDSInitialConditions = 422,
        kDSThermalCondition = 423,
        kDSPSDLoad = 426,
        kDSJointCondition = 428,
        kDSAnalysisSettings = 429,
        kDSChart = 430,
        kDSEmagCondition = 431,
        kDSCouplingCondition = 436,
        kDSInitialConditionGroup = 437,
        kDSConstraintEquation = 438,
        kDSRSLoad = 439,
        kDSMeshRenumberingControlGroup = 444,
        kDSMeshRenumberingControl = 445,
        kDSVirtualSplitEdge = 446,
        kDSGasket = 447,
        kDSSimplorerPin = 448,
        kDSVirtualSplitFace = 449,
        kDSStressSafetyTool = 450,
        kDSFatigueTool = 457,
        kDSHarmonicTool = 459,
        kDSContactTool = 460,
        kDSSolutionInfoTool = 461,
        kDSVirtualHardVertex = 462,
        kDSContactInfoTool = 463,
        kDSPipeIdealization = 464,
        kDSBoltTool = 466,
        kDSExpansionSettings = 467,
        kDSResponsePSDTool = 468,
        kDSCondensedPartInfoTool = 469,
        kDSBodyInteractionGroup = 470,
        kDSBodyInteraction = 471,
        kDSExternalLoadGroup = 472,
        kDSExternalThicknessGroup = 473,
        kDSExternalModelInfoTool = 474,
        kDSSpotWeldGroup = 475,
        kDSSpotWeldConnection = 476,
        kDSGeneralizedPlaneStrainLoad = 508,
        kDSPretensionBoltLoad2 = 509,
        kDSResult = 520,
        kDSResultChart = 522,
        kDSContactDataTable = 524,
        kDSResultProbe = 534,
        kDSResultTable = 535,
        kDSProbeTool = 536,
        kDSPointMass = 541,
        kDSExternalLoad = 546,
        kDSCustomResult = 589,
        kDSContactRegion = 575,
        kDSAMBondConnection = 605,
        kDSSpotWeldRegion = 581,
        kDSJoint = 583,
        kDSSpring = 584,
        kDSSymmetryGeneral = 585,
        kDSThickness = 586,
        kDSRemotePointGroup = 587,
        kDSRemotePoint = 588,
        kDSBeamConnection = 593,
        kDSMeshConnection = 594,
        kDSConnectionGroup = 595,
        kDSBeamEndRelease = 596,
        kDSBearing = 615,
        kDSExternalThickness = 616,
        kDSMappingValidation = 617,
        kDSExternalEnhancedModel = 618,
        kDSExternalLayeredSection = 619,
        kDSFractureGroup = 620,
        kDSCrack = 621,
        kDSFractureTool = 622,
        kDSDelamination = 623,
        kDSCondensedGeometry = 624,
        kDSCondensedPart = 625,
        kDSElementOrientation = 626,
        kDSNonlinearAdaptivity = 627,
        kDSMeshConnectionsParent = 628,
        kDSMeshConnectionsGroup = 629,
        kDSMeshEditGroup = 631,
        kDSNodeMove = 632,
        kDSAnalysisPly = 633,
        kDSCompositeFailureTool = 634,
        kDSCompositeFailureCriteriaGroup = 635,
        kDSCompositeFailureCriteria = 636,
        kDSPhysicsRegion = 637,
        kDSTopoObjective = 638,
        kDSSurfaceCoating = 665,
        kDSElementControls = 670,
        kDSMeshExtrude = 671,
        kDSFeatureDetection = 679,
        kDSImportedCoordinateSystemCollection = 749,
        kDSImportedElementOrientationCollection = 750,
        kDSImportedPointMassCollection = 751,
        kDSImportedIndependentPointManager = 752,
        kDSImportedRigidRemoteConnectorCollection = 753,
        kDSImportedConstraintEquationCollection = 754,
        kDSImportedFlexibleRemoteConnectorCollection = 755,
        kDSImportedShellThicknessCollection = 756,
        kDSImportedSpringConnectorCollection = 757,
        kDSImportedMaterialAssignmentCollection = 759,
        kDSImportedContactCollection = 760,
        kDSImportedBoltPretensionCollection = 761,
        kDSImportedPremeshedBoltPretensionCollection = 762,
        kDSImportedLoadCollectionGroup = 763,
        kDSImportedLoadCollection = 764,
        kDSImportedPliesCollection = 765,
        kDSGeneralAxisymmetric = 773,
        kDSGeometryFileContainer = 774,
        kDSImportedCrossSectionAlignmentCollection = 782,
        kDSImportedStressCollection = 783,
        /// <summary>
        /// kDSResultSmoothing (775), kDSFatigueCombination (770) and kDSMaterialPlot (758) sit
        /// among members numbered in the 750s and 780s. Before adding a member, check its number
        /// against the whole list, not just its neighbours, so that no value is reused.
        /// </summary>
        kDSResultSmoothing = 775,
        kDSFatigueCombination = 770,
        kDSMaterialPlot = 758,
        kDSMaterialAssignment = 780,
        kDSMaterialGroup = 781,
        kDSTreeRoot = 802,
        kDSTreeGroupingFolder = 889,
        kDSDASolutionCombination = 901,
        kDSDAAttribute = 902,
        kDSDAResult = 903,
        kDSCrossSectionGroup = 904,
        kDSCrossSection = 905,
        kDSExclusionRegion = 909,
        kDSOptimizationRegion = 910,
        kDSTopoConstraint = 911,
        kDSTopoCriterion = 913,
        kDSAMProcessSimulation = 920,
        kDSAMSupport = 921,
        kDSAMProcessSettings = 922,
        kDSAMSupportGroup = 923,
        kDSImportedCondensedPart = 924,
        kDSSubstructureGenerationCondensedPart = 925,
        /// <summary>
        /// These two members (790, 791) follow members in the 920s. Declaration order here says
        /// nothing about numeric order.
        /// </summary>
        kDSPartTransform = 790,
        kDSPartTransformGroup = 791,
        kDSPlasticHeating = 930,
        kDSViscoelasticHeating = 934,
        kDSStage = 940,
        kDSScriptResultFolder = 942,
        kDSScriptDefinedResult = 943,
        kDSDirectMorph = 944,
        kDSExtraMesh = 945,
        kDSPythonEventBasedCode = 946,
        kDSConstructionPoint = 947,
        /// <summary>
        /// This member is listed last but is not the largest. The largest value is
        /// kDSConstructionPoint = 947, so a range bound taken from the last listed member would be
        /// wrong.
        /// </summary>
        kDSSamplingPointResult = 772
    }

    /// <summary>
    /// Zero is the program-controlled choice, so a zero-initialised field means program control
    /// unless Yes (1) or No (2) is set explicitly.
    /// </summary>
    public enum DSCombineResultFilesType
    {
        kCombineResultFilesProgCont = 0,
        kCombineResultFilesYes = 1,
        kCombineResultFilesNo = 2
    }

    /// <summary>
    /// Values run without gaps from 0 to 19, so a new context would take 20. Zero is the unknown
    /// member, which is what an unset field reads as.
    /// </summary>
    public enum DSCommandEditorContext
    {
        kCommandsUnknown = 0,
        kCommandsSolver = 1,
        kCommandsPost = 2,
        kCommandsContact = 3,
        kCommandsMaterial = 4,
        kCommandsBody = 5,
        kCommandsSpring = 6,
        kCommandsJoint = 7,
        kCommandsRemotePoint = 8,
        kCommandsBeam = 9,
        kCommandsInitialConditions = 10,
        kCommandsCrack = 11,
        kCommandsDelamination = 12,
        kCommandsBearing = 13,
        kCommandsCondense = 14,
        kCommandsConstraintEquation = 15,
        kCommandsAMSupport = 16,
        kCommandsMaterialAssignmemt = 17,
        kCommandsPointMass = 18,
        kCommandsAMBondConnection = 19
    }

    /// <summary>
    /// Values run without gaps from 0 to 7, and the unknown target is 0, which is the default of
    /// any unset field.
    /// </summary>
    public enum DSCommandEditorTarget
    {
        kCommandsTargetUNKNOWN = 0,
        kCommandsTargetMELMEDEX = 1,
        kCommandsTargetMBD = 2,
        kCommandsTargetLSDYNA = 3,
        kCommandsTargetSAMCEF = 4,
        kCommandsTargetABAQUS = 5,
        kCommandsTargetTopo = 6,
        kCommandsTargetAUTODYN = 7
    }

    /// <summary>
    /// Program control is 0 and therefore the default. No is 1 and Yes is 2, the reverse of an
    /// order in which zero would mean no.
    /// </summary>
    public enum DSComponentProtectedType
    {
        kDSComponentProtectedProgramControlled = 0,
        kDSComponentProtectedNo = 1,
        kDSComponentProtectedYes = 2
    }

    /// <summary>
    /// The values 0, 1 and 2 follow the X, Y, Z order, so each value equals its zero-based axis
    /// index. For example, (int)kDSComponentSelectionZ is 2, and casting an axis index back yields
    /// the matching member.
    /// </summary>
    public enum DSComponentSelection
    {
        kDSComponentSelectionX = 0,
        kDSComponentSelectionY = 1,
        kDSComponentSelectionZ = 2
    }

    /// <summary>
    /// Zero, the default, is the not-applicable member. The two send-as choices are 1 and 2.
    /// </summary>
    public enum DSComponentSendAsType
    {
        kDSComponentSendAsNotApplicable = 0,
        kDSComponentSendAsNodes = 1,
        kDSComponentSendAsMesh200 = 2
    }

    /// <summary>
    /// The critical-layer tool is 0, so an unset field selects it rather than the sampling-point
    /// tool.
    /// </summary>
    public enum DSCompositeFailureToolType
    {
        kDSCriticalLayer = 0,
        kDSSamplingPoint = 1
    }

    /// <summary>
    /// The only member is 0, so every default-initialised value of this type already equals it.
    /// </summary>
    public enum DSCompositeSamplingPointResultType
    {
        kDSCompositeSamplingPointResult = 0
    }

    /// <summary>
    /// Zero is the program-controlled method. The two explicit methods are 1 and 2.
    /// </summary>
    public enum DSCondensedPartCMSAttachementMethod
    {
        kCMSProgramControlledMethod = 0,
        kCMSFixedMasterMethod = 1,
        kCMSOrthogonalizationMethod = 2
    }

    /// <summary>
    /// Zero, the default, is the not-associated state rather than one of the two evaluated states.
    /// </summary>
    public enum DSCondensedPartEvaluationStatus
    {
        kProtoNotAssociatedWithCondPartAndIsValid = 0,
        kCondensedPartEvaluatedAndIsValidProto = 1,
        kCondensedPartEvaluatedAndIsInvalid = 2
    }

    /// <summary>
    /// Zero is the program-chosen expansion. On-demand (1) and mechanical (2) have to be set
    /// explicitly.
    /// </summary>
    public enum DSCondensedPartExpansionType
    {
        kDSCondensedPartExpansion_PROGRAM_CHOOSES = 0,
        kDSCondensedPartExpansion_ON_DEMAND = 1,
        kDSCondensedPartExpansion_MECHANICAL = 2
    }

    /// <summary>
    /// An unset format reads as kDSCondensedPartFileFormat_CPA (0).
    /// </summary>
    public enum DSCondensedPartFileFormat
    {
        kDSCondensedPartFileFormat_CPA = 0,
        kDSCondensedPartFileFormat_SUB = 1,
        kDSCondensedPartFileFormat_MATRIX = 2
    }

    /// <summary>
    /// The fixed-interface method is 0 and therefore the default. The free-interface and
    /// residual-flexible variants follow at 1 and 2.
    /// </summary>
    public enum DSCondensedPartInterfaceMethod
    {
        kFixedInterfaceMethod = 0,
        kFreeInterfaceMethod = 1,
        kResidualFlexibleFreeInterfaceMethod = 2
    }

    public enum DSCondensedPartPhysics
    {
        kCondensedPartStructuralPhysics = 0,
        kCondensedPartThermalPhysics = 1
    }

    public enum DSCondensedPartPointMassTreatment
    {
        kCondensedPartIncludePointMass = 0,
        kCondensedPartInterfaceAtPointMass = 1
    }

    /// <summary>
    /// Zero, the default, selects kCondensedPartReductionMethodCMS.
    /// kCondensedPartReductionMethodGuyan is 1.
    /// </summary>
    public enum DSCondensedPartReductionMethod
    {
        kCondensedPartReductionMethodCMS = 0,
        kCondensedPartReductionMethodGuyan = 1
    }

    public enum DSConnectionScopingType
    {
        kScopingTypeBodyToBody = 0,
        kScopingTypeBodyToGround = 1
    }

    public enum DSConstantDampingType
    {
        kConstant_Damping_Program_Chooses = 0,
        kConstant_Damping_Manual = 1
    }

    /// <summary>
    /// Groups, by field name, one constraint-equation term: a remote point id, a coefficient, a
    /// degree of freedom and a unit category for the coefficient. As a struct with no layout
    /// attribute it uses sequential layout, so field order matters to anything that marshals it.
    /// Structs are copied by value, so a term changed after being read from a collection has to be
    /// written back.
    /// </summary>
    public struct DSConstraintEquationTermsInfo
    {
        /// <summary>
        /// Declared as uint, so the id cannot hold a negative value. An unset term reads as id 0
        /// with a coefficient of 0.0.
        /// </summary>
        public uint idRemotePoint;
        public double dCoefficient;
        public DSKinematicDOF eDOF;
        public Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitsForCoefficient;
    }

    public enum DSConstructionPointType
    {
        kDSConstructionPointAuto = 0,
        kDSConstructionPointManual = 1
    }

    /// <summary>
    /// Values start at 1, so the zero default names no member and a field of this type must be
    /// assigned before use.
    /// </summary>
    public enum DSContactBeamBeamModel
    {
        cbbmEXCLUDE_CROSSING_BEAMS = 1,
        cbbmALL_SCENARIOS_BEAMS = 2,
        cbbmONLY_CROSSING_BEAMS = 3
    }

    /// <summary>
    /// PROGRAM_CONTROLLED is 3, not 0. An unset field therefore reads as ASYMMETRIC, not as program
    /// control.
    /// </summary>
    public enum DSContactBehavior
    {
        ASYMMETRIC = 0,
        SYMMETRIC = 1,
        AUTOASYMMETRIC = 2,
        PROGRAM_CONTROLLED = 3
    }

    /// <summary>
    /// Right hand is 0, so it is the default hand.
    /// </summary>
    public enum DSContactBoltThreadHand
    {
        kRightHand = 0,
        kLeftHand = 1
    }

    /// <summary>
    /// The thread count maps to value plus one: a single thread is 0, a double thread is 1 and a
    /// triple thread is 2.
    /// </summary>
    public enum DSContactBoltThreadType
    {
        kSingleThread = 0,
        kDoubleThread = 1,
        kTripleThread = 2
    }

    /// <summary>
    /// Program control is 3, so a zero-initialised field means
    /// kContactConstraintDistributedAllDirections. The numbers are not grouped by kind: the
    /// distributed members are 0, 1 and 5, and the projected members are 2 and 4.
    /// </summary>
    public enum DSContactConstraintType
    {
        kContactConstraintDistributedAllDirections = 0,
        kContactConstraintDistributedInsidePinball = 1,
        kContactConstraintProjectedUncoupleUtoROT = 2,
        kContactConstraintProgramControlled = 3,
        kContactConstraintProjectedDisplacementOnly = 4,
        kContactConstraintDistributedNormalOnly = 5
    }

    /// <summary>
    /// No correction is 0 and the default. Smoothing and bolt corrections are 1 and 2.
    /// </summary>
    public enum DSContactCorrection
    {
        kCNoCorrection = 0,
        kCSmoothingCorrection = 1,
        kCBoltCorrection = 2
    }

    public enum DSContactDataTableType
    {
        kContactReactions = 0,
        kContactInitialInformation = 1,
        kContactInformation = 2
    }

    /// <summary>
    /// Yes is 0 here, so an unset field turns cylindrical-face detection on rather than off.
    /// </summary>
    public enum DSContactDetectCylindricalFacesType
    {
        kContactDetectCylindricalFacesYes = 0,
        kContactDetectCylindricalFacesNo = 1,
        kContactDetectCylindricalFacesOnly = 2
    }

    /// <summary>
    /// As in the cylindrical-face enum, Yes is 0, so the default is Yes.
    /// </summary>
    public enum DSContactDetectVertexFace
    {
        kContactDetectVertexFaceYes = 0,
        kContactDetectVertexFaceNo = 1
    }

    /// <summary>
    /// Trajectory detection is 0 and therefore the default.
    /// </summary>
    public enum DSContactDetection
    {
        cdTRAJECTORY = 0,
        cdPROXIMITY_BASED = 1
    }

    /// <summary>
    /// Program control is 0, and the four explicit detection points follow at 1 to 4.
    /// </summary>
    public enum DSContactDetectionPoint
    {
        kDetactProgramControlled = 0,
        kDetactOnGaussPoint = 1,
        kDetactNodalNormalFromContact = 2,
        kDetactNodalNormalToTarget = 3,
        kDetactNodalProjectedNormalFromContact = 4
    }

    /// <summary>
    /// No is 0, Yes is 1, and the conditional option is 2, so an unset field disables edge-to-edge
    /// contact.
    /// </summary>
    public enum DSContactEdgeEdgeOption
    {
        kEdgeEdgeNo = 0,
        kEdgeEdgeYes = 1,
        kEdgeEdgeIfNoEdgeFace = 2
    }

    public enum DSContactElasticSlipToleranceType
    {
        kELASTIC_SLIP_TOL_PROGRAM_CHOOSES = 0,
        kELASTIC_SLIP_TOL_VALUE = 1,
        kELASTIC_SLIP_TOL_FACTOR = 2
    }

    /// <summary>
    /// No is 0, Yes is 1, and values 2 to 4 limit the option to solid, surface or beam edges
    /// respectively.
    /// </summary>
    public enum DSContactFaceEdgeOption
    {
        kFaceEdgeNo = 0,
        kFaceEdgeYes = 1,
        kFaceEdgeOnlySolidEdges = 2,
        kFaceEdgeOnlySurfaceEdges = 3,
        kFaceEdgeOnlyBeamEdges = 4
    }

    public enum DSContactFaceEdgePriority
    {
        kIncludeAll = 0,
        kFaceOverEdge = 1,
        kEdgeOverFace = 2
    }

    public enum DSContactForceType
    {
        kContactForceTotal = 0,
        kContactForceNormal = 1,
        kContactForceTangent = 2
    }

    /// <summary>
    /// PROGRAM_CONTROLLED is the last member at 6, so an unset field reads as cfAUGMENTED_LAGRANGE,
    /// not as program control.
    /// </summary>
    public enum DSContactFormulation
    {
        cfAUGMENTED_LAGRANGE = 0,
        cfPURE_PENALTY = 1,
        cfMPC = 2,
        cfLAGRANGE = 3,
        cfBEAM = 4,
        cfPURE_LAGRANGE = 5,
        cfPROGRAM_CONTROLLED = 6
    }

    /// <summary>
    /// The 18 values are distinct powers of two from 1 to 131072, so each member owns one bit and
    /// members can be combined with |. For example, kSolidFace | kShellFace = 5, which is no single
    /// member. The type has no Flags attribute, so ToString renders 5 as "5". To test one kind, use
    /// (value &amp; kShellFace) != 0. Zero names no member.
    /// </summary>
    public enum DSContactGeometryType
    {
        kSolidFace = 1,
        kSolidEdge = 2,
        kShellFace = 4,
        kShellEdge = 8,
        kBeamEdge = 16,
        kBeamPoint = 32,
        kShellPoint = 64,
        kSolidPoint = 128,
        kSolidElementFace = 256,
        kShellElementFace = 512,
        kSolidElementEdge = 1024,
        kShellElementEdge = 2048,
        kBeamNode = 4096,
        kShellNode = 8192,
        kSolidNode = 16384,
        kBeamElement = 32768,
        kShellElement = 65536,
        kSolidBodyElement = 131072
    }

    /// <summary>
    /// Zero is no grouping and the default. Bodies, parts and faces follow at 1 to 3.
    /// </summary>
    public enum DSContactGroupingType
    {
        kContactGroupingNone = 0,
        kContactGroupingByBodies = 1,
        kContactGroupingByParts = 2,
        kContactGroupingByFaces = 3
    }

    /// <summary>
    /// Zero is cifINCLUDE_GAP_PENE_OFFSET_RAMPED and cifINCLUDE_NONE is 1, so an unset field
    /// includes gap, penetration and offset rather than nothing.
    /// </summary>
    public enum DSContactInitialEffect
    {
        cifINCLUDE_GAP_PENE_OFFSET_RAMPED = 0,
        cifINCLUDE_NONE = 1,
        cifINCLUDE_OFFSET = 2,
        cifINCLUDE_OFFSET_RAMPED = 3,
        cifINCLUDE_GAP_PENE_OFFSET_NO_RAMP = 4,
        cifINCLUDE_GAP_PENE_OFFSET = 5,
        cifINCLUDEOFFSETONLY_RAMPED = 6,
        cifINCLUDEOFFSETONLY_NO_RAMPED = 7,
        cifINCLUDE_OFFSET_IGNORE_INIT_STAT_RAMPED = 8,
        cifINCLUDE_OFFSET_IGNORE_INIT_STAT_NO_RAMP = 9
    }

    /// <summary>
    /// Program control is 0. The manual members 1 to 3 have the same numbers as the circle, sphere
    /// and cylinder members of DSCorrectionShape, so a value cast from one type to the other keeps
    /// the same shape name.
    /// </summary>
    public enum DSMelteMexrientation
    {
        kCProgramControlledOrientation = 0,
        kCManualCircleOrientation = 1,
        kCManualSphereOrientation = 2,
        kCManualCylinderOrientation = 3
    }

    /// <summary>
    /// Holds one record of per-pair contact values, keyed by name to a load step, substep,
    /// iteration and pair id, followed by 16 doubles. Layout is sequential, so the field order
    /// fixes the marshalled form. A default record reads as status csFAR_OPEN with every number
    /// zero.
    /// </summary>
    public struct DSContactPairBasedData
    {
        public DSContactStatusType eStatus;
        public int iLoadStep;
        public int iSubStep;
        public int iIteration;
        public int iContactPairId;
        public double dNumInContact;
        public double dNumInSticking;
        public double dMaxChatteringLevel;
        public double dMaxPenetration;
        public double dMaxClosedGap;
        public double dMaxNormalStiffness;
        public double dResultingPinball;
        public double dElasticSlipDistance;
        public double dMaxTangentialStiffness;
        public double dMinTangentialStiffness;
        public double dSlidingDistance;
        public double dContactPressure;
        public double dFrictionalStress;
        public double dContactDepth;
        public double dMaxClosedPenetration;
        public double dContactFluidPressure;
    }

    public enum DSContactPenetrationToleranceType
    {
        kPENETRATION_TOLERANCE_PROGRAM_CHOOSES = 0,
        kPENETRATION_TOLERANCE_VALUE = 1,
        kPENETRATION_TOLERANCE_FACTOR = 2
    }

    public enum DSContactPinballType
    {
        kPROGRAM_CONTROLLED = 0,
        kPINBALL_RADIUS = 1,
        kPINBALL_FACTOR = 2,
        kPINBALL_AUTO_DETECTION_VALUE = 3
    }

    public enum DSContactScoping
    {
        kContactScopingSource = 1,
        kContactScopingTarget = 2
    }

    public enum DSContactSearchDirection
    {
        kTargetNormal = 0,
        kInsidePinball = 1
    }

    public enum DSContactSearchOrderingType
    {
        kSearchAll = 0,
        kTopDown = 1,
        kBottomUp = 2
    }

    public enum DSContactSearchingType
    {
        kContactSearchAcrossBodies = 0,
        kContactSearchAcrossParts = 1,
        kContactSearchAnywhere = 2,
        kContactSearchAcrossAssemblies = 3,
        kContactSearchAcrossFiles = 4
    }

    /// <summary>
    /// Seven one-byte sbyte fields come before four int-sized enum fields. Under sequential layout,
    /// one pad byte moves m_eContactType to offset 8. By name, four of the filter bytes pair with
    /// the four enum fields, and m_BFilterSuppression pairs with m_BSuppressed. A default selection
    /// holds zero in every byte and the zero member of every enum.
    /// </summary>
    public struct DSContactSelection
    {
        public sbyte m_BFilterSuppression;
        public sbyte m_BFilterContactType;
        public sbyte m_BFilterContactSetting;
        public sbyte m_BFilterContactFormulation;
        public sbyte m_BFilterContactInitialEffect;
        public sbyte m_BIgnoreSuppersion;
        public sbyte m_BSuppressed;
        public DSContactType m_eContactType;
        public DSContactSetting m_eContactSetting;
        public DSContactFormulation m_eContactFormulation;
        public DSContactInitialEffect m_eContactInitialEffect;
    }

    /// <summary>
    /// Manual generation is 0, so an unset field means manual.
    /// </summary>
    public enum DSContactSetting
    {
        kManualGeneration = 0,
        kAutomaticGeneration = 1
    }

    /// <summary>
    /// Unknown is 0 and the default. The five scopings follow at 1 to 5, and Both (3) equals Source
    /// (1) + Target (2) numerically.
    /// </summary>
    public enum DSContactSideScoping
    {
        kContactSideScopingUnknown = 0,
        kContactSideScopingSource = 1,
        kContactSideScopingTarget = 2,
        kContactSideScopingBoth = 3,
        kContactSideScopingActive = 4,
        kContactSideScopingSourceContactForces = 5
    }

    /// <summary>
    /// Program control is 0, On is 1 and Off is 2. The same ordering is used by DSContactSplitType
    /// below.
    /// </summary>
    public enum DSContactSmallSliding
    {
        kSmallSlidingProgramControlled = 0,
        kSmallSlidingOn = 1,
        kSmallSlidingOff = 2
    }

    public enum DSContactSplitType
    {
        kContactSplitProgramControlled = 0,
        kContactSplitOn = 1,
        kContactSplitOff = 2
    }

    /// <summary>
    /// Values run 0 to 4 without gaps. csFAR_OPEN is 0, so a zero-initialised status, including the
    /// one in a default DSContactPairBasedData, reads as far open.
    /// </summary>
    public enum DSContactStatusType
    {
        csFAR_OPEN = 0,
        csNEAR_OPEN = 1,
        csCLOSED_SLIDING = 2,
        csCLOSED_STICKING = 3,
        csINACTIVE = 4
    }

    /// <summary>
    /// No prediction is 0 and the default. The three prediction strategies follow at 1 to 3.
    /// </summary>
    public enum DSContactTimeStepControl
    {
        kNoPrediction = 0,
        kAutomaticBisection = 1,
        kPredictForImpact = 2,
        kUseImpactConstraints = 3
    }

    public enum DSContactToleranceType
    {
        kToleranceSlider = 0,
        kToleranceValue = 1,
        kToleranceSheetThickness = 2
    }

    /// <summary>
    /// Program choice is 0. On, Off and Aggressive follow at 1 to 3.
    /// </summary>
    public enum DSContactTrimContactType
    {
        kTRIM_CONTACT_PROGRAM_CHOOSES = 0,
        kTRIM_CONTACT_ON = 1,
        kTRIM_CONTACT_OFF = 2,
        kTRIM_CONTACT_AGGRESSIVE = 3
    }

    /// <summary>
    /// UNKNOWN_CONTACT is 0, so an unset type reads as unknown. Values run without gaps to 12, so
    /// the next member would take 13.
    /// </summary>
    public enum DSContactType
    {
        UNKNOWN_CONTACT = 0,
        BONDED_CONTACT = 1,
        FRICTIONLESS_CONTACT = 2,
        FRICTIONAL_CONTACT = 3,
        ROUGH_CONTACT = 4,
        NO_SEPARATION_CONTACT = 5,
        SPOT_WELD_CONTACT = 6,
        GENERAL_WELD_CONTACT = 7,
        NO_SEPARATION_SLIDING_CONTACT = 8,
        BONDED_INITIAL_CONTACT = 9,
        REINFORCEMENT_CONTACT = 10,
        FORCED_FRICTIONAL_SLIDING_CONTACT = 11,
        INTER_STAGE_CONNECTION = 12
    }

    public enum DSConvectionTableSelection
    {
        kFilmCoefficient = 0,
        kAmbientTemperature = 1
    }

    /// <summary>
    /// CN_NONE is the last member at 5, so a zero-initialised field reads as CN_MIN rather than
    /// none.
    /// </summary>
    public enum DSConvergence
    {
        CN_MIN = 0,
        CN_MAX = 1,
        CN_SUM = 2,
        CN_TRQ = 3,
        CN_FRQ = 4,
        CN_NONE = 5
    }

    public enum DSConvergenceControlType
    {
        kCONVERGENCE_CONTROL_PROGRAM_CHOOSES = 0,
        kCONVERGENCE_CONTROL_MANUAL = 1
    }

    /// <summary>
    /// The infinity norm is 0 and the default. The L1 and L2 norms are 1 and 2.
    /// </summary>
    public enum DSConvergenceToleranceNormType
    {
        kNormInfinite = 0,
        kNormL1 = 1,
        kNormL2 = 2
    }

    public enum DSConvergenceToleranceType
    {
        kCONVERGENCE_TOLERANCE_PROGRAM_CHOOSES = 0,
        kCONVERGENCE_TOLERANCE_ON = 1,
        kCONVERGENCE_TOLERANCE_OFF = 2
    }

    /// <summary>
    /// Zero selects the calculated value, so a user-input tolerance needs an explicit 1.
    /// </summary>
    public enum DSConvergenceToleranceValueOption
    {
        kMELMEDEXCalculated = 0,
        kUserInput = 1
    }

    /// <summary>
    /// Global attachment is 0 and the default. Prototype, joint and crack attachments follow at 1
    /// to 3.
    /// </summary>
    public enum DSCoordinateSystemAttachedTo
    {
        kCoordinateSystemAttachedToGlobal = 0,
        kCoordinateSystemAttachedToPrototype = 1,
        kCoordinateSystemAttachedToJoint = 2,
        kCoordinateSystemAttachedToCrack = 3
    }

    /// <summary>
    /// Cartesian is 0, so an unset system type is Cartesian.
    /// </summary>
    public enum DSCoordinateSystemType
    {
        kCartesian = 0,
        kCylindrical = 1,
        kSpherical = 2
    }

    /// <summary>
    /// kmUnknown is -1, so the zero default is kmDisplacement, not unknown. An unset field must be
    /// assigned kmUnknown explicitly. The remaining values run without gaps from 0 to 156, so a
    /// value such as 157 casts without error but names no member, which Enum.IsDefined reports.
    /// Enum.GetValues orders by unsigned magnitude, so -1 comes last.
    /// </summary>
    public enum DSCoreResultType
    {
        kmUnknown = -1,
        kmDisplacement = 0,
        kmModeShapes = 1,
        kmElasticStrain = 2,
        kmThermalStrain = 3,
        kmPlasticStrain = 4,
        kmStress = 5,
        kmTemperature = 6,
        kmFlux = 7,
        kmContactStatus = 8,
        kmContactPressure = 9,
        kmEmagB = 10,
        kmEmagH = 11,
        kmEmagF = 12,
        kmEmagV = 13,
        kmTopo = 14,
        kmStructError = 15,
        kmThermalError = 16,
        kmStructuralReactions = 17,
        kmThermalReactions = 18,
        kmResultsHistory = 19,
        kmNaturalFrequencies = 20,
        kmContactPenetration = 21,
        kmContactGap = 22,
        kmContactSlidingDistance = 23,
        kmContactFrictionalStress = 24,
        kmStructuralNodalForces = 25,
        kmStructuralNodalMoments = 26,
        kmAcceleration = 27,
        kmGeneralTimeHistory = 28,
        kmNRResidualForce = 29,
        kmNRResidualMoment = 30,
        kmNRResidualHeat = 31,
        kmStructContactData = 32,
        kmThermContactData = 33,
        kmBeamStressData = 34,
        kmStructuralReactionMoments = 35,
        kmEmagReactionCurrents = 36,
        kmInductance = 37,
        kmEmagJ = 38,
        kmVelocity = 39,
        kmVelocityPSD = 40,
        kmAccelerationPSD = 41,
        kmElementalTopo = 42,
        kmMagneticError = 43,
        kmElementalEnergy = 44,
        kmStructuralEnergy = 45,
        kmThermalEnergy = 46,
        kmStressPSD = 47,
        kmElectricV = 48,
        kmElectricJ = 49,
        kmElectricE = 50,
        kmElectricD = 51,
        kmElectricH = 52,
        kmRigidRotation = 53,
        kmAngularVelocity = 54,
        kmAngularAcceleration = 55,
        kmVelocityRS = 56,
        kmAccelerationRS = 57,
        kmMagneticCoEnergy = 58,
        kmEmagA = 59,
        kmStressRS = 60,
        kmElementalCSYS = 61,
        kmNodalCSYS = 62,
        kmAxialForceDiagram = 63,
        kmBendingMomentDiagram = 64,
        kmTorsionalMomentDiagram = 65,
        kmShearForceDiagram = 66,
        kmShearMomentDiagram = 67,
        kmGasketPressure = 68,
        kmGasketTotalClosure = 69,
        kmCreepStrain = 70,
        kmEquivalentTotalStrainRST = 71,
        kmStabilizationEnergy = 72,
        kmEffectiveStrainRST = 73,
        kmEquivalentPlasticStrainRST = 74,
        kmEquivalentCreepStrainRST = 75,
        kmShellMembraneStress = 76,
        kmShellBendingStress = 77,
        kmShellBottomPeakStress = 78,
        kmShellTopPeakStress = 79,
        kmContactFluidPressure = 80,
        kmCintJINT = 81,
        kmCintK1 = 82,
        kmCintK2 = 83,
        kmCintK3 = 84,
        kmCintG1 = 85,
        kmCintG2 = 86,
        kmCintG3 = 87,
        kmCintGT = 88,
        kmMullinsDamageVariable = 89,
        kmMullinsMaximumPreviousStrainEnergy = 90,
        kmPFCMaxFailureCriteria = 91,
        kmPFCFiberTensileFailure = 92,
        kmPFCFiberCompressiveFailure = 93,
        kmPFCMatrixTensileFailure = 94,
        kmPFCMatrixCompressiveFailure = 95,
        kmPDMGDamageStatus = 96,
        kmPDMGFiberTensileDamageVariable = 97,
        kmPDMGFiberCompressiveDamageVariable = 98,
        kmPDMGMatrixTensileDamageVariable = 99,
        kmPDMGMatrixCompressiveDamageVariable = 100,
        kmShearDamageVariable = 101,
        kmEnergyDissipatedPerUnitVolume = 102,
        kmBoltAdjustment = 103,
        kmBoltWorkLoad = 104,
        kmFluid116FlowRate = 105,
        kmFluid116HtCondRate = 106,
        kmFluid116HtTranspRate = 107,
        kmCintTSTRESS = 108,
        kmCintMFTX = 109,
        kmCintMFTY = 110,
        kmCintMFTZ = 111,
        kmCintCSTAR = 112,
        kmFlexibleRotation = 113,
        kmContactHeatFlux = 114,
        kmAcousticVelocity = 115,
        kmAcousticPressure = 116,
        kmAcousticSPL = 117,
        kmAcousticSPLA = 118,
        kmAcousticBSPL = 119,
        kmAcousticBSPA = 120,
        kmAcousticFarFieldSPL = 121,
        kmAcousticFarFieldSPA = 122,
        kmAcousticFarFieldSUMC = 123,
        kmAcousticFarFieldPHSC = 124,
        kmAcousticFarFieldDGCT = 125,
        kmAcousticFarFieldPSCT = 126,
        kmAcousticFarFieldTSCT = 127,
        kmAcousticFarFieldPWL = 128,
        kmCintDLTA = 129,
        kmCintDLTN = 130,
        kmCintDLTK = 131,
        kmCintR = 132,
        kmAcousticTL = 133,
        kmAcousticALPHA = 134,
        kmAcousticRL = 135,
        kmAcousticFarFieldSPLMic = 136,
        kmAcousticFarFieldSPAMic = 137,
        kmAcousticFarFieldSUMCMic = 138,
        kmAcousticFarFieldPHSCMic = 139,
        kmAcousticDFSTL = 140,
        kmAcousticErp = 141,
        kmAcousticErpLevel = 142,
        kmLatticeDensity = 143,
        kmLatticeNodalDensity = 144,
        kmVolume = 145,
        kmAcousticErpWat = 146,
        kmAcousticErpLevelWat = 147,
        kmAccumulatedEquivalentPlasticStrain = 148,
        kmAcousticFarFieldPWLWat = 149,
        kmAcousticFarFieldSPLMicWat = 150,
        kmTopologyOptimizationNodalDensity = 151,
        kmTopologyOptimizationDensity = 152,
        kmChargeReaction = 153,
        kmElectricalImpedance = 154,
        kmQualityFactor = 155,
        kmElectromechanicalCouplingCoefficient = 156
    }

    /// <summary>
    /// No shape is 0 and the default. See the orientation enum above for the matching 1 to 3
    /// values.
    /// </summary>
    public enum DSCorrectionShape
    {
        kNoShape = 0,
        kCircleShape = 1,
        kSphereShape = 2,
        kCylinderShape = 3
    }

    public enum DSCoupledPhysicsType
    {
        kCP_Unknown = 0,
        kCP_ThermoElectric = 1
    }

    /// <summary>
    /// Unknown is 0. The translations are 1 to 3 and the rotations 4 to 6, each in X, Y, Z order,
    /// so kDOF_UX + 2 equals kDOF_UZ and kDOF_ROTX + 1 equals kDOF_ROTY. Volt and Temp follow at 7
    /// and 8.
    /// </summary>
    public enum DSCouplingConditionDOFType
    {
        kDOF_Unknown = 0,
        kDOF_UX = 1,
        kDOF_UY = 2,
        kDOF_UZ = 3,
        kDOF_ROTX = 4,
        kDOF_ROTY = 5,
        kDOF_ROTZ = 6,
        kDOF_Volt = 7,
        kDOF_Temp = 8
    }

    /// <summary>
    /// Unknown is 0, so an unset field is neither program-controlled (1) nor manual (2).
    /// </summary>
    public enum DSCrackFAZModifiedType
    {
        kDSCrackFAZProgramUnknown = 0,
        kDSCrackFAZProgramControlled = 1,
        kDSCrackFAZManual = 2
    }

    public enum DSCrackFAZType
    {
        kDSCrackFAZUnknown = 0,
        kDSCrackFAZCylinder = 1,
        kDSCrackFAZEllipseExt = 2
    }

    public enum DSCrackFrontBiasType
    {
        kDSCrackFrontBiasUnknown = 0,
        kDSCrackFrontBiasLinear = 1,
        kDSCrackFrontBiasGeometric = 2
    }

    /// <summary>
    /// Program control is 0. Hex-dominant and tetrahedron meshing follow at 1 and 2.
    /// </summary>
    public enum DSCrackFrontMeshMethod
    {
        kDSProgramControlled = 0,
        kDSHexDominant = 1,
        kDSTetrahedrons = 2
    }

    /// <summary>
    /// As in DSCrackFAZModifiedType, 0 is unknown, and program-controlled and manual follow at 1
    /// and 2.
    /// </summary>
    public enum DSCrackGrowthIncrementType
    {
        kCrackGrowthIncrementUnknown = 0,
        kCrackGrowthIncrementProgramControlled = 1,
        kCrackGrowthIncrementManual = 2
    }

    /// <summary>
    /// The members are prefixed with the type name rather than k. Unknown is 0, so only an explicit
    /// 1 selects the Paris law.
    /// </summary>
    public enum DSCrackGrowthLaw
    {
        DSCrackGrowthLawUnknown = 0,
        DSCrackGrowthLawParis = 1
    }
}
