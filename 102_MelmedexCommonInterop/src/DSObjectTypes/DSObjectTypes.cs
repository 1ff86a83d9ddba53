using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectTypes
{
	/// <summary>
	/// An analysis type available in DesignSpace.
	/// </summary>
	public enum AnalysisType
	{
		/// <summary>
		/// The numeric values cross the interop boundary, so each one must stay as written. Add new
		/// kinds at the end rather than renumbering.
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
	}

	/// <summary>Specifies the type of displacement boundary condition.</summary>
	public enum BC_DISP_TYPE
	{
		k_UX = 0,
		k_UY = 1,
		k_UZ = 2,
		k_ROTX = 3,
		k_ROTY = 4,
		k_ROTZ = 5,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with composite core failure
	/// criterion. 
	/// </summary>
	public enum CFCCoreFailureConf
	{
		CFC_CoreFailure_ShearStresses = 0,
		CFC_CoreFailure_NormalStresses = 1,
		CFC_CoreFailure_WeightingFactor = 2,
		/// <summary>
		/// The *_LastEntry members equal the count of entries before them, so they can size arrays
		/// indexed by the enum. For example, CFC_CoreFailure_LastEntry = 3 gives three slots, 0–2.
		/// Appending a real entry means moving LastEntry up by one.
		/// </summary>
		CFC_CoreFailure_LastEntry = 3,
	}

	/// <summary>
	/// Specifies the names of failure criterion values associated with composite shear crimping
	/// (CFC_ShearCrimping) failure criterion.
	/// </summary>
	public enum CFCCrimpingConf
	{
		CFC_Crimping_Parameter_CoreFactor = 0,
		CFC_Crimping_Parameter_FaceSheetFactor = 1,
		CFC_Crimping_WeightingFactor = 2,
		CFC_Crimping_LastEntry = 3,
	}

	/// <summary>
	/// Composite failure criteria catalog.
	/// </summary>
	public enum CFCCriteriaCatalog
	{
		CFC_Catalog_Unknown = 0,
		CFC_Catalog_ReinforcedPly = 1,
		CFC_Catalog_Sandwich = 2,
		CFC_Catalog_Isotropic_Material = 3,
	}

	/// <summary>
	/// Available failure criterion types for composite failure.
	/// </summary>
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
		/// CFC_LastEntry = 13 is the number of criteria, 0–12, not a criterion itself. New criteria
		/// belong before it, with LastEntry bumped up.
		/// </summary>
		CFC_LastEntry = 13,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with the composite Cuntze
	/// (CFC_Cuntze) failure criterion.
	/// </summary>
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
		/// <summary>
		/// The *_LastEntry value after this member, 10, counts the entries 0–9. Inserting an entry
		/// shifts every later number the native side reads.
		/// </summary>
		CFC_Cuntze_Parameter_FacturePlaneAngle = 9,
		CFC_Cuntze_LastEntry = 10,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with the composite Hashin
	/// (CFC_Hashin) failure criterion.
	/// </summary>
	public enum CFCHashinConf
	{
		CFC_Hashin_Dimension = 0,
		CFC_Hashin_FiberFailure = 1,
		CFC_Hashin_MatrixFailure = 2,
		CFC_Hashin_Delamination = 3,
		CFC_Hashin_LastEntry = 4,
	}

	/// <summary>
	/// Specifies the name of the entry associated with the Hoffman (CFC_Hoffman) failure criterion.
	/// </summary>
	public enum CFCHoffmanConf
	{
		CFC_Hoffman_Dimension = 0,
		CFC_Hoffman_WeightingFactor = 1,
		CFC_Hoffman_LastEntry = 2,
	}

	/// <summary>
	/// Specifies the name of Langley Research Center failure criterion values.
	/// </summary>
	public enum CFCLaRCConf
	{
		CFC_LaRC_Dimension = 0,
		CFC_LaRC_FiberTension = 1,
		CFC_LaRC_FiberCompression = 2,
		CFC_LaRC_MatrixTension = 3,
		CFC_LaRC_MatrixCompression = 4,
		CFC_LaRC_LastEntry = 5,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with maximum strain failure criterion.
	/// </summary>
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
		/// The *_LastEntry value here, 16, counts the entries 0–15, including the nine Limit_*
		/// values.
		/// </summary>
		CFC_MaxStrain_LastEntry = 16,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with maximum stress failure criterion.
	/// </summary>
	public enum CFCMaxStressConf
	{
		CFC_MaxStress_Fiber = 0,
		CFC_MaxStress_Matrix = 1,
		CFC_MaxStress_InPlaneShear = 2,
		CFC_MaxStress_OutOfPlaneShearOneThree = 3,
		CFC_MaxStress_OutOfPlaneShearTwoThree = 4,
		CFC_MaxStress_Delamination = 5,
		CFC_MaxStress_LastEntry = 6,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with the composite Puck (CFC_Puck)
	/// failure criterion.
	/// </summary>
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
		/// The *_LastEntry value here, 15, counts the entries 0–14.
		/// </summary>
		CFC_Puck_LastEntry = 15,
	}

	/// <summary>
	/// Specifies the name of the entry associated with the Tsai-Hill (CFC_TsaiHill) failure criterion.
	/// </summary>
	public enum CFCTsaiHillConf
	{
		CFC_TsaiHill_Dimension = 0,
		CFC_TsaiHill_WeightingFactor = 1,
		CFC_TsaiHill_LastEntry = 2,
	}

	/// <summary>
	/// Specifies the name of the entry associated with the Tsai-Wu (CFC_TsaiWu) failure criterion.
	/// </summary>
	public enum CFCTsaiWuConf
	{
		CFC_TsaiWu_Dimension = 0,
		CFC_TsaiWu_WeightingFactor = 1,
		CFC_TsaiWu_LastEntry = 2,
	}

	/// <summary>
	/// Specifies the name of failure criterion values associated with von Mises (CFC_VonMises)
	/// failure criterion.
	/// </summary>
	public enum CFCVonMisesConf
	{
		CFC_VonMises_StrainFailure = 0,
		CFC_VonMises_StressFailure = 1,
		CFC_VonMises_InterlaminarShearStresses = 2,
		CFC_VonMises_InterlaminarNormalStresses = 3,
		CFC_VonMises_LastEntry = 4,
	}

	/// <summary>
	/// Specifies names of failure criterion values associated with composite wrinkling (CFC_Wrinkling)
	/// failure criterion.
	/// </summary>
	public enum CFCWrinklingConf
	{
		CFC_Wrinkling_BottomFace = 0,
		CFC_Wrinkling_TopFace = 1,
		CFC_Wrinkling_HomogeneousCore = 2,
		CFC_Wrinkling_HoneycombCore = 3,
		CFC_Wrinkling_LastEntry = 4,
	}

	/// <summary>Specifies the type of data used for where convection happens.</summary>
	public enum COEFFICIENT_EVAL_TYPE
	{
		AVERAGE_FILM_TEMPERATURE = 0,
		SURFACE_TEMPERATURE = 1,
		BULK_TEMPERATURE = 2,
		DIFFERENCE_SURFACE_BULK = 3,
	}

	/// <summary>
	/// Represents the state of the cell in the cell associativity (cross probing) system.
	/// This is not the same as the MELMEDEX Workbench Project state. (I.e. it is not equal
	/// to ProjectPhysicalSystemState or GetCellState().)
	/// </summary>
	public enum CellState
	{
		kStateUnknown = 0,
		kStateModified = 1,
		kStateAttentionRequired = 2,
		kStateOutputGenerated = 3,
		kStateSolving = 4,
		kStateSolvedRemotelyAwaitingDownload = 5,
	}

	/// <summary>
	/// One of 10 possible orientation types applied at the scoped nodes.
	/// </summary>
	public enum CintOrientationType
	{
		/// <summary>
		/// There are ten members numbered 0–9, matching the "10 possible" types in the summary. A
		/// numeric value passed here outside 0–9 has no named member.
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
		kPressure = 0,
		kPenetration = 1,
		kGap = 2,
		kFrictionalStress = 3,
		kSlidingDistance = 4,
		kStatus = 5,
	}

	/// <summary>Specifies whether a DOF is active or inactive. </summary>
	public enum DOFActiveOrInactive
	{
		kDOFActive = 0,
		kDOFInactive = 1,
	}

	/// <summary>
	/// Specifies whether behavior is plane stress, axi-symmetric, plane strain,
	/// or generalized plane strain.
	/// </summary>
	public enum DS2DModelBehavior
	{
		kPlaneStress = 0,
		/// <summary>
		/// kByBody = 4 falls outside the four behaviours named in the summary.
		/// </summary>
		kAxiSymmetric = 1,
		kPlaneStrain = 2,
		kGeneralizedPlaneStrain = 3,
		kByBody = 4,
	}

	public enum DSAdjustedLegendState
	{
		kLegendNotAdjusted = 0,
		kLegendAdjusted = 1,
		kLegendAdjustedObsolete = 2,
	}

	/// <summary>This describes whether the nodal forces should be written.</summary>
	public enum DSAnalysisSettingsOutputCtrlsNodalForcesType
	{
		kDSAnalysisSettingsOutputCtrlsNodalForcesTypeNo = 0,
		kDSAnalysisSettingsOutputCtrlsNodalForcesTypeYes = 1,
		kDSAnalysisSettingsOutputCtrlsNodalForcesTypeConstrainNode = 2,
	}

	/// <summary>Specifies if Solver Pivot Checking should be turned on or off.</summary>
	public enum DSAnalysisSettingsSolverPivotChecking
	{
		kSolverPivotChecking_PROGRAM_CONTROLLED = 0,
		kSolverPivotChecking_WARNING = 1,
		kSolverPivotChecking_ERROR = 2,
		kSolverPivotChecking_OFF = 3,
	}

	/// <summary>Specifies whether the solver units control type is active system or manual.</summary>
	public enum DSAnalysisSettingsSolverUnitsControlType
	{
		kASettingsSolverUnitsControlType_ActiveSystem = 0,
		kASettingsSolverUnitsControlType_Manual = 1,
	}

	/// <summary>Specifies an analysis type such as modal or buckling.</summary>
	public enum DSAnalysisType
	{
		/// <summary>
		/// Only the two eigen types are listed. Any other numeric value has no named member.
		/// </summary>
		kEIGEN_MODAL = 0,
		kEIGEN_BUCKLING = 1,
	}

	/// <summary>
	/// Layout must stay field-for-field in step with the native record: dPosition is marshalled as
	/// exactly three doubles inline, bsText as a BSTR, and isValid as one signed byte rather than a
	/// managed bool. An array of any other length in dPosition fails to marshal.
	/// </summary>
	public struct DSAnnotationInfo
	{
		/// <summary>
		/// SizeConst fixes the inline array at three elements. Assign a Double[3] before
		/// marshalling, since a null or shorter array is not padded out.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public Double[] dPosition;
		public UInt32 uColor;
		[MarshalAs(UnmanagedType.BStr)]
		public String bsText;
		/// <summary>
		/// SByte keeps this flag one byte wide. A managed bool marshals as four bytes by default
		/// and would shift the record layout.
		/// </summary>
		public SByte isValid;
	}

	/// <summary>Specifies the type of attached class type.</summary>
	public enum DSAttachClassType
	{
		kDSAttachTypeUnknown = 0,
		kDSAttachTypeGeometry = 1,
		kDSAttachTypeMesh = 2,
		kDSAttachTypeSolver = 3,
		kDSAttachTypeMixed = 4,
		kDSAttachTypeObject = 5,
	}

	/// <summary>Specifies how the object is attached, either to the source or to the target.</summary>
	public enum DSAttachedType
	{
		kATNone = 0,
		kATSource = 1,
		kATTarget = 2,
	}

	/// <summary>Distinguishes between auto detection from a contact tool, mesh connection, or joint.</summary>
	public enum DSAutoDetectionType
	{
		kContactDetection = 0,
		kMeshConnectionDetection = 1,
		kJointDetection = 2,
	}

	/// <summary>Specifies whether a definition is manual or automatic.</summary>
	public enum DSAutoOrMan
	{
		Manual = 0,
		Automatic = 1,
	}

	/// <summary>Specifies the automatic time stepping type.</summary>
	public enum DSAutoTimeSteppingType
	{
		kAUTO_TIME_STEPPING_PROGRAM_CHOOSES = 0,
		kAUTO_TIME_STEPPING_ON = 1,
		kAUTO_TIME_STEPPING_OFF = 2,
	}

	/// <summary>Specifies whether the behavior is a coupled or joint.</summary>
	public enum DSBeamEndReleaseBehavior
	{
		kBeamEndReleaseCoupled = 0,
		kBeamEndReleaseJoint = 1,
	}

	/// <summary>Specifies the way that beams nodes are offset when doing a structural analysis.</summary>
	public enum DSBeamOffsetType
	{
		kDSBeamCentroid = 0,
		kDSBeamShearCenter = 1,
		kDSBeamOrigin = 2,
		kDSBeamUserDefined = 3,
	}

	/// <summary>Specifies the type of beta damping.</summary>
	public enum DSBetaDampingType
	{
		kDIRECT_INPUT = 0,
		kDAMPING_VS_FREQUENCY = 1,
	}

	/// <summary>The body interaction formulation for body deformation.</summary>
	public enum DSBodyInteractionFormulation
	{
		bifDECOMPOSITION_RESPONSE = 0,
		bifPENALTY = 1,
	}

	/// <summary>Specifies the mesh type for a body.</summary>
	public enum DSBodyMesh
	{
		kFREE_TET = 0,
		kSWEPT_HEX = 1,
		kSWEPT_WEDGE = 2,
		kHEX_DOMINANT = 3,
		kMAPPED_HEX = 4,
	}

	/// <summary>Specifies how a bolt load is defined.</summary>
	public enum DSBoltLoadDefineByType
	{
		kPreload = 0,
		kPreadjustment = 1,
		kLock = 2,
		kOpen = 3,
		kIncrement = 4,
	}

	public enum DSBondedBreakable
	{
		bbNO = 0,
		bbFORCE_CRITERIA = 1,
		bbSTRESS_CRITERIA = 2,
	}

	/// <summary>Specifies the behavior for bearing spring's displacement constraint about the spring's z-axis.</summary>
	public enum DSBoundCondAlongFiber
	{
		kBcAlongFiberFree = 0,
		kBcAlongFiberForce = 1,
		kBcAlongFiberDisplacement = 2,
	}

	/// <summary>Specifies the type of rotational constraint put on the spring's 4 DOFs.</summary>
	public enum DSBoundCondRotation
	{
		kBcRotationFree = 0,
		kBcRotationMoment = 1,
		kBcRotationRotation = 2,
	}

	/// <summary>Specifies the number of integration points in a bricks element.</summary>
	public enum DSBrickIntegrationScheme
	{
		kFull = 0,
		kReduced = 1,
	}

	public enum DSCNDFileOutputType
	{
		kCNDFileTypeUnknown = 0,
		kCNDFileContactPairId = 1,
		kCNDFileNumElementsInContact = 2,
		kCNDFileNumElementsInSticking = 3,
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
		kCNDFileWBContactPairId = 30,
		kCNDFileTotalForceContactPressureX = 31,
		kCNDFileTotalForceContactPressureY = 32,
		kCNDFileTotalForceContactPressureZ = 33,
		kCNDFileTotalForceTangentialPressureX = 34,
		kCNDFileTotalForceTangentialPressureY = 35,
		kCNDFileTotalForceTangentialPressureZ = 36,
		kCNDFileSlidingIndication = 37,
	}

	public enum DSCacheResultsInMemoryType
	{
		kNever = 0,
		kAfterSolution = 1,
		kAsRequested = 2,
	}

	/// <summary>
	/// Specifies the behavior for calculating the participation factors in a 
	/// cyclic symmetric modal analysis.
	/// </summary>
	public enum DSCalculateParticipationFactorResult
	{
		kCalculateParticipationFactorResult_ProgramControlled = 0,
		kCalculateParticipationFactorResult_Yes = 1,
		kCalculateParticipationFactorResult_No = 2,
	}

	/// <summary>
	/// Specifies how the Campbell Diagram X-axis range is set by Workbench.
	/// </summary>
	public enum DSCampbellAxisRange
	{
		kCAMPBELL_AXIS_RANGE_PROGRAM_CONTROLLED = 0,
		kCAMPBELL_AXIS_RANGE_MANUAL = 1,
	}

	/// <summary>Specifies what is shown in the Campbell Diagram.</summary>
	public enum DSCampbellContentType
	{
		CHART = 0,
		TABLE = 1,
		CHART_AND_TABLE = 2,
	}

	/// <summary>Specifies how the logarithmic decrement is made stable.</summary>
	public enum DSCampbellLogarithmicDecrementStableSign
	{
		kCAMPBELL_LOGDECREMENT_STABLE_SIGN_UNKNOWN = 0,
		kCAMPBELL_LOGDECREMENT_STABLE_SIGN_POSITIVE = 1,
		kCAMPBELL_LOGDECREMENT_STABLE_SIGN_NEGATIVE = 2,
	}

	/// <summary>Specifies the unit used on the X-axis in the Campbell Diagram.</summary>
	public enum DSCampbellXAxisUnit
	{
		RAD_PER_SECOND = 0,
		kHZ = 1,
		RPM = 2,
	}

	/// <summary>Specifies the value of the Y-axis in the Campbell Diagram.</summary>
	public enum DSCampbellYAxisDataType
	{
		FREQUENCY = 0,
		STABILITY = 1,
		LOGARITHMIC_DECREMENT = 2,
		MODAL_DAMPING_RATIO = 3,
	}

	/// <summary>Specifies which gridlines are shown on the chart.</summary>
	public enum DSChartGridlines
	{
		kChartBothAxis = 0,
		kChartXAxis = 1,
		kChartYAxis = 2,
		kChartNoAxis = 3,
	}

	/// <summary>Specifies how points are plotted in a chart.</summary>
	public enum DSChartPlotStyle
	{
		kChartLines = 0,
		kChartPoints = 1,
		kChartBoth = 2,
	}

	/// <summary>Specifies how the axes are scaled in a chart.</summary>
	public enum DSChartScale
	{
		kChartScaleLinear = 0,
		kChartScaleSemiLogX = 1,
		kChartScaleSemiLogY = 2,
		kChartScaleLogLog = 3,
	}

	/// <summary>Specifies copy or cut parameter for clipboard command.</summary>
	public enum DSClipboardOption
	{
		/// <summary>
		/// Numbering starts at 1, so a default(DSClipboardOption) of 0 matches neither mode.
		/// </summary>
		DS_COPY_MODE = 1,
		DS_CUT_MODE = 2,
	}

	/// <summary>Specifies whether the result files will be combined or not.</summary>
	public enum DSCombineResultFilesType
	{
		kCombineResultFilesProgCont = 0,
		kCombineResultFilesYes = 1,
		kCombineResultFilesNo = 2,
	}

	/// <summary>Specifies in which context a solver command can be applied.</summary>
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
	}

	/// <summary>Specifies to which physical solver the custom commands file should be mapped.</summary>
	public enum DSCommandEditorTarget
	{
		kCommandsTargetUNKNOWN = 0,
		kCommandsTargetMELMEDEX = 1,
		kCommandsTargetMBD = 2,
		kCommandsTargetLSDYNA = 3,
		kCommandsTargetSAMCEF = 4,
		kCommandsTargetABAQUS = 5,
	}

	/// <summary>Specifies the method used to construct the condensed part interface.</summary>
	public enum DSCondensedPartInterfaceMethod
	{
		kFixedInterfaceMethod = 0,
		kFreeInterfaceMethod = 1,
		kResidualFlexibleFreeInterfaceMethod = 2,
	}

	/// <summary>Specifies the physics for condense parts.</summary>
	public enum DSCondensedPartPhysics
	{
		kCondensedPartStructuralPhysics = 0,
		kCondensedPartThermalPhysics = 1,
	}

	/// <summary>Specifies which method to utilize for point masses within the condensed part interface.</summary>
	public enum DSCondensedPartPointMassTreatment
	{
		kCondensedPartIncludePointMass = 0,
		kCondensedPartInterfaceAtPointMass = 1,
	}

	/// <summary>Specifies the reduction method for condensed parts.</summary>
	public enum DSCondensedPartReductionMethod
	{
		kCondensedPartReductionMethodCMS = 0,
		kCondensedPartReductionMethodGuyan = 1,
	}

	/// <summary>
	/// Specifies the type of scoping. Scoping type is used for both beams end 
	/// releases and bolts.
	/// </summary>
	public enum DSConnectionScopingType
	{
		kScopingTypeBodyToBody = 0,
		kScopingTypeBodyToGround = 1,
	}

	/// <summary>Defines the constant damping ratio type.</summary>
	public enum DSConstantDampingType
	{
		kConstant_Damping_Program_Chooses = 0,
		kConstant_Damping_Manual = 1,
	}

	/// <summary>
	/// Field order and types define the marshalled layout, so reordering or retyping a field
	/// changes what the native side reads. dCoefficient is read in the unit category given by
	/// unitsForCoefficient.
	/// </summary>
	public struct DSConstraintEquationTermsInfo
	{
		public uint idRemotePoint;
		public double dCoefficient;
		public DSKinematicDOF eDOF;
		public WBUnitTypes.WBUnitCategoryType unitsForCoefficient;
	}

	/// <summary>Specifies the contact behavior type for surface contact.</summary>
	public enum DSContactBehavior
	{
		ASYMMETRIC = 0,
		SYMMETRIC = 1,
		AUTOASYMMETRIC = 2,
		PROGRAM_CONTROLLED = 3,
	}

	/// <summary>Specifies the handedness of the bolt thread.  Right handed threads are the most common.</summary>
	public enum DSContactBoltThreadHand
	{
		kRightHand = 0,
		kLeftHand = 1,
	}

	/// <summary>
	/// Specifies the type of thread. Single threaded screws double lead with each
	/// revolution, and triple lead with each revolution.
	/// </summary>
	public enum DSContactBoltThreadType
	{
		kSingleThread = 0,
		kDoubleThread = 1,
		kTripleThread = 2,
	}

	/// <summary>The contact constraint type, used by beam contact.</summary>
	public enum DSContactConstraintType
	{
		kTargetNormalCoupleUtoROT = 0,
		kInsidePinballCoupleUtoROT = 1,
		kTargetNormalUncoupleUtoROT = 2,
	}

	/// <summary>
	/// Specifies the contact correction type. This determines whether a correction
	/// for offset is ignored or applied.
	/// </summary>
	public enum DSContactCorrection
	{
		kCNoCorrection = 0,
		kCSmoothingCorrection = 1,
		kCBoltCorrection = 2,
	}

	/// <summary>Contact information data table type.</summary>
	public enum DSContactDataTableType
	{
		kContactReactions = 0,
		kContactInitialInformation = 1,
		kContactInformation = 2,
	}

	/// <summary>
	/// Determines whether contact detection should ignore, consider, or ONLY consider cylindrical faces.
	/// </summary>
	public enum DSContactDetectCylindricalFacesType
	{
		kContactDetectCylindricalFacesYes = 0,
		kContactDetectCylindricalFacesNo = 1,
		kContactDetectCylindricalFacesOnly = 2,
	}

	/// <summary>
	/// Determines whether vertex-face contact should be detected.
	/// DM-level <c>CONTACT 8</c>.
	/// </summary>
	public enum DSContactDetectVertexFace
	{
		kContactDetectVertexFaceYes = 0,
		kContactDetectVertexFaceNo = 1,
	}

	/// <summary>Formulation used to find contact pairs and determine potential.</summary>
	public enum DSContactDetection
	{
		cdTRAJECTORY = 0,
		cdPROXIMITY_BASED = 1,
	}

	/// <summary>
	/// Determines how the precise point of contact is determined during the solution.
	/// Applies to all threaded body and thread connections.
	/// </summary>
	public enum DSContactDetectionPoint
	{
		kDetactProgramControlled = 0,
		kDetactOnGaussPoint = 1,
		kDetactNodalNormalFromContact = 2,
		kDetactNodalNormalToTarget = 3,
		kDetactNodalProjectedNormalFromContact = 4,
	}

	public enum DSContactEdgeEdgeOption
	{
		kEdgeEdgeNo = 0,
		kEdgeEdgeYes = 1,
		kEdgeEdgeIfNoEdgeFace = 2,
	}

	/// <summary>
	/// Parameter specifying whether to use a programmed controlled or user-supplied elastic slip tolerance.
	/// </summary>
	public enum DSContactElasticSlipToleranceType
	{
		kELASTIC_SLIP_TOL_PROGRAM_CHOOSES = 0,
		kELASTIC_SLIP_TOL_VALUE = 1,
		kELASTIC_SLIP_TOL_FACTOR = 2,
	}

	public enum DSContactFaceEdgeOption
	{
		kFaceEdgeNo = 0,
		kFaceEdgeYes = 1,
		kFaceEdgeOnlySolidEdges = 2,
		kFaceEdgeOnlySurfaceEdges = 3,
		kFaceEdgeIfNoFaceFace = 4,
	}

	public enum DSContactFaceEdgePriority
	{
		kIncludeAll = 0,
		kFaceOverEdge = 1,
		kEdgeOverFace = 2,
	}

	/// <summary>
	/// Constraint formulation type used to perform the enforcement of the contact which
	/// supplements the normal and tangent stiffness terms. If any choice except Augmented
	/// Lagrange is chosen, then normal and (if necessary) tangent stiffness terms are
	/// used as main enforcement.
	/// </summary>
	public enum DSContactFormulation
	{
		/// <summary>
		/// 0 is the default, so an unset m_eContactFormulation reads as Augmented Lagrange, not
		/// program controlled (which is 6).
		/// </summary>
		cfAUGMENTED_LAGRANGE = 0,
		cfPURE_PENALTY = 1,
		cfMPC = 2,
		cfLAGRANGE = 3,
		cfBEAM = 4,
		cfPURE_LAGRANGE = 5,
		cfPROGRAM_CONTROLLED = 6,
	}

	/// <summary>Flag values to indicate contact region type(s).</summary>
	public enum DSContactGeometryType
	{
		/// <summary>
		/// The values are single bits (1, 2, 4 … 128), so region types combine with bitwise OR. For
		/// example, kSolidFace | kShellEdge = 9. Any new member needs the next unused power of two,
		/// here 256.
		/// </summary>
		kSolidFace = 1,
		kSolidEdge = 2,
		kShellFace = 4,
		kShellEdge = 8,
		kBeamEdge = 16,
		kBeamPoint = 32,
		kShellPoint = 64,
		kSolidPoint = 128,
	}

	public enum DSContactGroupingType
	{
		kContactGroupingNone = 0,
		kContactGroupingByBodies = 1,
		kContactGroupingByParts = 2,
		kContactGroupingByFaces = 3,
	}

	public enum DSContactInitialEffect
	{
		/// <summary>
		/// 0 is the default, so an unset m_eContactInitialEffect reads as including gap,
		/// penetration and ramped offset.
		/// </summary>
		cifINCLUDE_GAP_PENE_OFFSET_RAMPED = 0,
		cifINCLUDE_NONE = 1,
		cifINCLUDE_OFFSET = 2,
		cifINCLUDE_OFFSET_RAMPED = 3,
		cifINCLUDE_GAP_PENE_OFFSET_NO_RAMP = 4,
		cifINCLUDE_GAP_PENE_OFFSET = 5,
	}

	/// <summary>
	/// Determines the contact orientation type, either program
	/// controlled or manual.
	/// </summary>
	public enum DSMelteMexrientation
	{
		kCProgramControlledOrientation = 0,
		kCManualCircleOrientation = 1,
		kCManualSphereOrientation = 2,
		kCManualCylinderOrientation = 3,
	}

	/// <summary>
	/// The field order defines the marshalled layout and must not change. The counts dNumInContact
	/// and dNumInSticking are doubles, not integers, so keep them as doubles when reading or
	/// writing.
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

	/// <summary>
	/// Parameter specifying whether to use a programmed controlled or user-supplied penetration tolerance.
	/// </summary>
	public enum DSContactPenetrationToleranceType
	{
		kPENETRATION_TOLERANCE_PROGRAM_CHOOSES = 0,
		kPENETRATION_TOLERANCE_VALUE = 1,
		kPENETRATION_TOLERANCE_FACTOR = 2,
	}

	/// <summary>
	/// Specifies the contact pinball type.
	/// 
	/// A pinball is conceptually a sphere, defined as a certain radius, that can
	/// be applied around a vertex or near an edge to trigger contact.
	/// </summary>
	public enum DSContactPinballType
	{
		/// <summary>Specifies a pinball type of that is program-controlled and picked by the solver.</summary>
		kPROGRAM_CONTROLLED = 0,
		/// <summary>Allows for specifying a pinball radius.</summary>
		kPINBALL_RADIUS = 1,
		kPINBALL_FACTOR = 2,
		/// <summary>Allows for specifying that the pinball is at the value defined by the contact autodetection tool.</summary>
		kPINBALL_AUTO_DETECTION_VALUE = 3,
	}

	/// <summary>
	/// Determines the type of contact search in relation to contact detection points
	/// within the pinball.
	/// </summary>
	public enum DSContactSearchDirection
	{
		kTargetNormal = 0,
		kInsidePinball = 1,
	}

	/// <summary>
	/// Determines ordering of contact pair search across hierarchy when searching
	/// entire assembly. Available only if solver target is WB-MBD.
	/// </summary>
	public enum DSContactSearchOrderingType
	{
		kSearchAll = 0,
		kTopDown = 1,
		kBottomUp = 2,
	}

	/// <summary>Scoping type for a particular body-body contact scoping.</summary>
	public enum DSContactSearchingType
	{
		kContactSearchAcrossBodies = 0,
		kContactSearchAcrossParts = 1,
		kContactSearchAnywhere = 2,
		kContactSearchAcrossAssemblies = 3,
	}

	/// <summary>
	/// Each m_BFilter* flag pairs with one of the fields below it: the flag says whether that field
	/// takes part in the selection, and the paired field holds the value to match. The flags are
	/// SByte rather than bool so each one stays a single byte across the native boundary.
	/// </summary>
	public struct DSContactSelection
	{
		public SByte m_BFilterSuppression;
		public SByte m_BFilterContactType;
		public SByte m_BFilterContactSetting;
		public SByte m_BFilterContactFormulation;
		public SByte m_BFilterContactInitialEffect;
		public SByte m_BSuppressed;
		public DSContactType m_eContactType;
		public DSContactSetting m_eContactSetting;
		public DSContactFormulation m_eContactFormulation;
		public DSContactInitialEffect m_eContactInitialEffect;
	}

	/// <summary>
	/// Generation type of contact region, specifies whether a contact pair was set
	/// manually by the user or automatically generated by contact tool or connection group.
	/// </summary>
	public enum DSContactSetting
	{
		/// <summary>
		/// 0 is the default, so an unset m_eContactSetting reads as manual generation.
		/// </summary>
		kManualGeneration = 0,
		kAutomaticGeneration = 1,
	}

	/// <summary>Scoping type for a contact scoping.</summary>
	public enum DSContactSideScoping
	{
		kContactSideScopingUnknown = 0,
		kContactSideScopingSource = 1,
		kContactSideScopingTarget = 2,
		kContactSideScopingBoth = 3,
		kContactSideScopingActive = 4,
		kContactSideScopingSourceContactForces = 5,
	}

	/// <summary>
	/// Define the states of a contact element of general contact within MELMEDEX.
	/// The definitions of these contact states are not MELMEDEX general
	/// contact states but derived from MELMEDEX contact element states.
	/// </summary>
	public enum DSContactStatusType
	{
		/// <summary>Covers the STAT_OPEN_0, STAT_OPEN_1 and STAT_OPEN_2 cases.</summary>
		csFAR_OPEN = 0,
		/// <summary>Covers the STAT_OPEN_3, STAT_CLOSED_0, STAT_CLOSED_1, STAT_CLOSED_2, STAT_CLOSED_3 and STAT_ADJUST cases.</summary>
		csNEAR_OPEN = 1,
		/// <summary>
		/// The summaries above only cover the two open states. These three carry no mapping comment
		/// here.
		/// </summary>
		csCLOSED_SLIDING = 2,
		csCLOSED_STICKING = 3,
		csINACTIVE = 4,
	}

	/// <summary>Specifies whether automatic bisection is on, off, or predicting impact. </summary>
	public enum DSContactTimeStepControl
	{
		kNoPrediction = 0,
		kAutomaticBisection = 1,
		kPredictForImpact = 2,
		kUseImpactConstraints = 3,
	}

	/// <summary>Adjustment type for tolerance.</summary>
	public enum DSContactToleranceType
	{
		kToleranceSlider = 0,
		kToleranceValue = 1,
		kToleranceSheetThickness = 2,
	}

	/// <summary>Specifies the trimming type for contact against shell elements.</summary>
	public enum DSContactTrimContactType
	{
		/// <summary>The program uses the most appropriate trimming mode given the surrounding context (such as the physics type).</summary>
		kTRIM_CONTACT_PROGRAM_CHOOSES = 0,
		/// <summary>Contact pair is trimmed, so that those parts which potentially
		/// penetrate edges are not included in the contact detection.</summary>
		kTRIM_CONTACT_ON = 1,
		/// <summary>Contact pair is not trimmed, and hence may include contact points
		/// outside the actual finite element boundary.</summary>
		kTRIM_CONTACT_OFF = 2,
		/// <summary>Slightly reduces pinball region and thus penetration.</summary>
		kTRIM_CONTACT_AGGRESSIVE = 3,
	}

	/// <summary>Contact pair behavior (friction type) type.</summary>
	public enum DSContactType
	{
		/// <summary>
		/// 0 is the default of an unset field, so an uninitialised
		/// DSContactSelection.m_eContactType reads as UNKNOWN_CONTACT.
		/// </summary>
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
	}

	/// <summary>Specifies whether the user specifies a film coefficient tabular load or an ambient temperature tabular load.</summary>
	public enum DSConvectionTableSelection
	{
		kFilmCoefficient = 0,
		kAmbientTemperature = 1,
	}

	/// <summary>
	/// Specifies the convergence test or output to perform.
	/// </summary>
	public enum DSConvergence
	{
		/// <summary>minimum value</summary>
		CN_MIN = 0,
		/// <summary>maximum value</summary>
		CN_MAX = 1,
		/// <summary>sum</summary>
		CN_SUM = 2,
		/// <summary>torque norm</summary>
		CN_TRQ = 3,
		/// <summary>force/reaction force</summary>
		CN_FRQ = 4,
	}

	public enum DSConvergenceControlType
	{
		/// <summary>Uses the Criteria editing of MELMEDEX' SOLCONTROL capability.</summary>
		kCONVERGENCE_CONTROL_PROGRAM_CHOOSES = 0,
		/// <summary>Allows for editing of various tolerances.</summary>
		kCONVERGENCE_CONTROL_MANUAL = 1,
	}

	public enum DSConvergenceToleranceNormType
	{
		/// <summary>
		/// kNormInfinite is 0, so an unset value selects the infinite norm, not L2.
		/// </summary>
		kNormInfinite = 0,
		kNormL1 = 1,
		kNormL2 = 2,
	}

	/// <summary>Specifies the convergence checking type.</summary>
	public enum DSConvergenceToleranceType
	{
		kCONVERGENCE_TOLERANCE_PROGRAM_CHOOSES = 0,
		kCONVERGENCE_TOLERANCE_ON = 1,
		kCONVERGENCE_TOLERANCE_OFF = 2,
	}

	/// <summary>Specifies if the tolerance value comes from MELMEDEX or set by the user.</summary>
	public enum DSConvergenceToleranceValueOption
	{
		kMELMEDEXCalculated = 0,
		kUserInput = 1,
	}

	public enum DSCoordinateSystemAttachedTo
	{
		/// <summary>
		/// 0 is the default, so an unset value means attached to the global system.
		/// </summary>
		kCoordinateSystemAttachedToGlobal = 0,
		kCoordinateSystemAttachedToPrototype = 1,
		kCoordinateSystemAttachedToJoint = 2,
		kCoordinateSystemAttachedToCrack = 3,
	}

	/// <summary>Specifies the type of a coordinate system.</summary>
	public enum DSCoordinateSystemType
	{
		/// <summary>
		/// 0 is the default, so an unset value reads as Cartesian.
		/// </summary>
		kCartesian = 0,
		kCylindrical = 1,
		kSpherical = 2,
	}
}
