/*
 * Defines integer-backed enums and two plain structs that name the settings, states and table
 * columns for harmonic, import, joint, material, mesh and modal options. None of it holds logic or
 * shared state. Every member has an explicit number. That number, not the member's position or
 * name, is its value, so changing a number changes its meaning everywhere it is read. Several
 * enums start at 1 or skip numbers, so default(T), which is always 0, or a cast from an arbitrary
 * int can give a value that matches no member. One enum is a bit mask; the rest hold single
 * ordinal choices.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// kDSHarmonicMSUP_StoreAtAllFrequencies is 0, so a field of this type that was never set means
    /// storing at all frequencies.
    /// </summary>
    public enum DSHarmonicMSUPStorage
    {
        kDSHarmonicMSUP_StoreAtAllFrequencies = 0,
        kDSHarmonicMSUP_StoreAtSelectedFrequencies = 1,
    }
    /// <summary>
    /// Mode superposition is 0, so an unset DSHarmonicMethod reads as kHARMONIC_MODE_SUPERPOSITION,
    /// not kHARMONIC_FULL.
    /// </summary>
    public enum DSHarmonicMethod
    {
        kHARMONIC_MODE_SUPERPOSITION = 0,
        kHARMONIC_FULL = 1,
    }
    /// <summary>
    /// Unknown sits at 0, so a default-initialized value can be told apart from the three real
    /// choices, which start at 1.
    /// </summary>
    public enum DSHarmonicVariationTech
    {
        kDSHarmonicVariationTechUnknown = 0,
        kDSHarmonicVariationTechProgramControlled = 1,
        kDSHarmonicVariationTechYes = 2,
        kDSHarmonicVariationTechNo = 3,
    }
    public enum DSHeatFlowType
    {
        kConstant = 0,
        kPerfectInsulation = 1,
    }
    public enum DSHexIntegrationTypeEnum
    {
        kDSHexIntegrationType_Exact = 0,
        kDSHexIntegrationType_1PtG = 1,
    }
    public enum DSHourglassDampingTypeEnum
    {
        kDSHourglassDampingType_AD = 0,
        kDSHourglassDampingType_FB = 1,
    }
    /// <summary>
    /// Starts at 1 and has no member for 0, like the other column-type and promotion enums below. A
    /// default-initialized field of such a type holds 0, which has no name, and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum DSImportedBoltPretensionColumnType
    {
        kDSColumnLoadId = 1,
        kDSColumnPretensionNodeId = 2,
        kDSColumnPretensionScoping = 3,
    }
    public enum DSImportedBoltPretensionPromotionOption
    {
        kDSPromoteBoltPretension = 1,
        kDSPromoteScoping = 2,
        kDSPromoteImportedLoad = 3,
    }
    public enum DSImportedCondensedPartDisplayOption
    {
        kDSImportedCondensedPart_FineOutline_Display = 0,
        kDSImportedCondensedPart_CoarseOutline_Display = 1,
        kDSImportedCondensedPart_MasterDofAndInterface_Display = 2,
    }
    /// <summary>
    /// Values 0 to 3 are labels; no member here combines with another, and a status is one of the
    /// four at a time.
    /// </summary>
    public enum DSImportedCondensedPartStatus
    {
        kDSImportedCP_FileSelectionRequired = 0,
        kDSImportedCP_ImportRequired = 1,
        kDSImportedCP_ImportSuccessfull = 2,
        kDSImportedCP_ImportFailed = 3,
    }
    public enum DSImportedCondensedPartSubStatus
    {
        kDSImportedCP_FailedDue_To_UnknownError = 0,
        kDSImportedCP_FailedDue_To_Error_In_FileCopy = 1,
        kDSImportedCP_FailedDue_To_InsufficientNodeOffset = 2,
        kDSImportedCP_FailedDue_To_Error_In_SubFileTransformation = 3,
        kDSImportedCP_FailedDue_To_TransformedSubFileSelection = 4,
    }
    public enum DSImportedConnectorCategory
    {
        kImportedConnectorCategoryUnknown = 0,
        kImportedConnectorCategorySpring = 1,
        kImportedConnectorCategoryBushing = 2,
    }
    public enum DSImportedConstraintEquationColumnType
    {
        kDSColumnSourceType = 1,
        kDSColumnEquationSourceId = 2,
        kDSColumnEquation = 3,
        kDSColumnCouplingDof = 4,
    }
    /// <summary>
    /// Values run from 1 to 10 without gaps. C# does not range-check enum casts, so
    /// (DSImportedContactColumnType)0 or (DSImportedContactColumnType)11 compiles and runs but
    /// matches no column.
    /// </summary>
    public enum DSImportedContactColumnType
    {
        kDSColumnElementId = 1,
        kDSColumnContactScoping = 2,
        kDSColumnTargetScoping = 3,
        kDSColumnContactType = 4,
        kDSColumnFrictionCoefficient = 5,
        kDSColumnBehavior = 6,
        kDSColumnFormulation = 7,
        kDSColumnThermalConductance = 8,
        kDSColumnNormalStiffnessType = 9,
        kDSColumnNormalStiffnessFactor = 10,
    }
    public enum DSImportedContactPromotionType
    {
        kDSPromoteContact = 1,
        kDSPromoteSourceNamedSelection = 2,
        kDSPromoteTargetNamedSelection = 3,
    }
    public enum DSImportedCoordinateSystemColumnType
    {
        kDSColumnCoordinateSystemId = 1,
        kDSColumnCoordinateSystemType = 2,
        kDSColumnOrigin = 3,
        kDSColumnAxisX = 4,
        kDSColumnAxisY = 5,
        kDSColumnAxisZ = 6,
    }

    public enum DSImportedCoordinateSystemPromotionType
    {
        kDSPromoteCoordinateSystem = 1,
    }
    public enum DSImportedElementOrientationColumnType
    {
        kDSColumnOrientationId = 1,
        kDSColumnOrientationScoping = 2,
        kDSColumnOrientationCoordinateSystem = 3,
    }
    public enum DSImportedElementOrientationPromotionType
    {
        kDSPromoteElementOrientation = 1,
        kDSPromoteElementOrienationCoordinateSystem = 2,
        kDSPromoteElementOrienationNamedSelection = 3,
    }
    public enum DSImportedFlexibleRemoteConnectorColumnType
    {
        kDSColumnConnectorType = 1,
        kDSColumnConnectorId = 2,
        kDSColumnConnectorReferenceNode = 3,
        kDSColumnConnectorDofs = 4,
        kDSColumnConnectorParticipatingNodes = 5,
        kDSColumnWeightParticipatingFactor = 6,
    }
    public enum DSImportedLoadCollectionType
    {
        kLoadCollTypeUnknown = 0,
        kLoadCollTypeConstraint = 1,
        kLoadCollTypeLoad = 2,
        kLoadCollTypeSurfaceLoad = 3,
        kLoadCollTypeBodyLoad = 4,
        kLoadCollTypeGlobalLoad = 5,
    }
    /// <summary>
    /// Unknown is 3 here, not 0, so a default value reads as kImportedNodalLoadProgramControlled
    /// rather than unknown, unlike most enums in this file.
    /// </summary>
    public enum DSImportedNodalLoadMethod
    {
        kImportedNodalLoadProgramControlled = 0,
        kImportedNodalLoadMethodDirect = 1,
        kImportedNodalLoadMethodComponents = 2,
        kImportedNodalLoadMethodUnknown = 3,
    }
    public enum DSImportedNodalOrientationColumnType
    {
        kDSColumnNodeId = 1,
        kDSColumnNodeLocation = 2,
        kDSColumnNodeOrientation = 3,
    }
    /// <summary>
    /// Fourteen columns from 1 to 14: the identity and location columns come first, then mass, then
    /// six inertia components, then three offsets.
    /// </summary>
    public enum DSImportedPointMassColumnType
    {
        kDSColumnePointMassType = 1,
        kDSColumnPointMassId = 2,
        kDSColumnPointMassReferenceNodeId = 3,
        kDSColumnPointMassLocation = 4,
        kDSColumnMass = 5,
        kDSColumnInertiaX = 6,
        kDSColumnInertiaY = 7,
        kDSColumnInertiaZ = 8,
        kDSColumnInertiaXY = 9,
        kDSColumnInertiaXZ = 10,
        kDSColumnInertiaYZ = 11,
        kDSColumnOffsetX = 12,
        kDSColumnOffsetY = 13,
        kDSColumnOffsetZ = 14,
    }
    public enum DSImportedPointMassPromotionType
    {
        kDSPromotePointMass = 1,
    }
    public enum DSImportedPremeshedBoltPretensionColumnType
    {
        kDSColumnPremeshedPretensionID = 1,
        kDSColumnPremeshedPretensionNode = 2,
        kDSColumnPremeshedPretensionScoping = 3,
    }
    public enum DSImportedRemoteConnectorPromotionType
    {
        kDSPromoteRemotePoint = 1,
    }
    public enum DSImportedRigidRemoteConnectorColumnType
    {
        kDSColumnRigidConnectorType = 1,
        kDSColumnRigidConnectorId = 2,
        kDSColumnRigidConnectorReferenceNodeId = 3,
        kDSColumnRigidConnectorDofs = 4,
        kDSColumnRigidConnectorParticipatingNodes = 5,
    }
    public enum DSImportedShellThicknessColumnType
    {
        kDSColumnShellThicknessId = 1,
        kDSColumnShellThicknessScoping = 2,
        kDSColumnThickness = 3,
        kDSColumnShellThicknessOffsetType = 4,
        kDSColumnShellThicknessOffset = 5,
    }
    public enum DSImportedShellThicknessPromotionType
    {
        kDSPromoteNamedSelection = 1,
    }
    public enum DSImportedSpringConnectorColumnType
    {
        kDSColumnSpringType = 1,
        kDSColumnSpringId = 2,
        kDSColumnSpringNodes = 3,
        kDSColumnSpringGroundedNode = 4,
        kDSColumnSpringStiffness = 5,
        kDSColumnSpringDamping = 6,
        kDSColumnSpringElementCoordinateSystem = 7,
        kDSColumnSpringDamperLocation = 8,
        kDSColumnSpringDamperLocationCoordinateSystem = 9,
    }
    /// <summary>
    /// kReturnNone is 0, so an unset value asks for neither the last converged nor the last
    /// unconverged solution.
    /// </summary>
    public enum DSIncompleteSolutionType
    {
        kReturnNone = 0,
        kLastConverged = 1,
        kLastUnconverged = 2,
    }
    public enum DSInitialClearanceType
    {
        kINITIAL_CLEARANCE_PROGRAM_CONTROLLED = 0,
        kINITIAL_CLEARANCE_VALUE = 1,
        kINITIAL_CLEARANCE_FACTOR = 2,
    }
    public enum DSInitialConditionsInitialTempType
    {
        kInitialConditionsInitialTempUniform = 0,
        kInitialConditionsInitialTempNonUniform = 1,
    }
    /// <summary>
    /// Unknown is 0; the six named initial states take 1 to 6.
    /// </summary>
    public enum DSInitialConditionsMechanical
    {
        kInitialConditionsMechanicalUnknown = 0,
        kInitialConditionsMechanicalAtRest = 1,
        kInitialConditionsMechanicalVelocity = 2,
        kInitialConditionsMechanicalAcceleration = 3,
        kInitialConditionsMechanicalRotationalVelocity = 4,
        kInitialConditionsMechanicalEnvironment = 5,
        kInitialConditionsMechanicalDropHeight = 6,
    }
    public enum DSInitialTimeStepDefineByType
    {
        kINITIAL_STEP_DEFINEBY_USER = 0,
        kINITIAL_STEP_DEFINEBY_PREVIOUS = 1,
    }
    /// <summary>
    /// No is 0 and Yes is 1, so casting a bool converted to 0 or 1 maps false to kDSInstantBurnNo
    /// and true to kDSInstantBurnYes.
    /// </summary>
    public enum DSInstantBurnEnum
    {
        kDSInstantBurnNo = 0,
        kDSInstantBurnYes = 1,
    }
    public enum DSInvalidRefMatchType
    {
        kInvalidRefNoMatch = 0,
        kInvalidRefMatched = 1,
        kInvalidRefMultiMatch = 2,
    }
    /// <summary>
    /// Six doubles in declaration order: three X, Y, Z components, then three ThetaX, ThetaY,
    /// ThetaZ components. As a struct it is copied whole on assignment, and default gives all six
    /// as 0.0.
    /// </summary>
    public struct DSJointBushingDampingCoefficients
    {
        public double dDampingPerUnitX;
        public double dDampingPerUnitY;
        public double dDampingPerUnitZ;
        public double dDampingPerUnitThetaX;
        public double dDampingPerUnitThetaY;
        public double dDampingPerUnitThetaZ;
    }
    /// <summary>
    /// Has the same shape and field order as DSJointBushingDampingCoefficients, so the nth field of
    /// one lines up with the nth field of the other.
    /// </summary>
    public struct DSJointBushingStiffnessCoefficients
    {
        public double dStiffnessPerUnitX;
        public double dStiffnessPerUnitY;
        public double dStiffnessPerUnitZ;
        public double dStiffnessPerUnitThetaX;
        public double dStiffnessPerUnitThetaY;
        public double dStiffnessPerUnitThetaZ;
    }

    public enum DSJointBushingType
    {
        kJointBushingTypeDiagonal = 0,
        kJointBushingTypeFullSymmetric = 1,
    }

    public enum DSJointCapability
    {
        kJointCapabilityRigid = 0,
        kJointCapabilityFlexible = 1,
    }

    public enum DSJointCondition
    {
        kJointConditionVelocity = 0,
        kJointConditionAcceleration = 1,
    }
    public enum DSJointConditionType
    {
        kJointConditionTypeUnknown = 0,
        kJointConditionTypeDisplacement = 1,
        kJointConditionTypeVelocity = 2,
        kJointConditionTypeRotation = 3,
        kJointConditionTypeAngularVelocity = 4,
        kJointConditionTypeForce = 5,
        kJointConditionTypeMoment = 6,
        kJointConditionTypeFriction = 7,
        kJointConditionTypeDamping = 8,
    }
    public enum DSJointFormulation
    {
        kJOINT_FORMULATION_MPC = 0,
        kJOINT_FORMULATION_BUSHING = 1,
    }
    public enum DSJointFrictionType
    {
        kJointFrictionDefault = 0,
        kJointFrictionWithTransitions = 1,
        kJointFrictionForcedSliding = 2,
    }
    public enum DSJointGeneralPrimitiveType
    {
        kJOINT_GENERAL_PRIMITIVE_NONE = 0,
        kJOINT_GENERAL_PRIMITIVE_PARALLEL = 1,
        kJOINT_GENERAL_PRIMITIVE_INPLANE = 2,
        kJOINT_GENERAL_PRIMITIVE_INLINE = 3,
        kJOINT_GENERAL_PRIMITIVE_ORIENTATION = 4,
    }
    public enum DSJointInitialPosition
    {
        kJointInitialPositionUnchanged = 0,
        kJointInitialPositionOverride = 1,
    }
    /// <summary>
    /// Values are ordinal, not bit flags. kJOINT_ROTDOFXYZ is 4, while X | Y | Z gives 1 | 2 | 3 =
    /// 3, which is kJOINT_ROTDOFZ, so combining members with | gives the wrong member.
    /// </summary>
    public enum DSJointRotationDOFType
    {
        kJOINT_ROTDOFNONE = 0,
        kJOINT_ROTDOFX = 1,
        kJOINT_ROTDOFY = 2,
        kJOINT_ROTDOFZ = 3,
        kJOINT_ROTDOFXYZ = 4,
    }
    public enum DSJointScopingType
    {
        kJointScopingTypeBodyToBody = 0,
        kJointScopingTypeBodyToGround = 1,
    }
    public enum DSJointSolverElementType
    {
        kJointSolverElementTypeProgramControlled = 0,
        kJointSolverElementTypeJointElement = 1,
        kJointSolverElementTypeContactDirect = 2,
    }
    public enum DSJointStopType
    {
        kJointStopTypeNone = 0,
        kJointStopTypeStop = 1,
        kJointStopTypeLock = 2,
    }
    /// <summary>
    /// Nineteen joint kinds numbered 0 to 18 without gaps; kJOINT_FIXED is 0 and so is the default.
    /// </summary>
    public enum DSJointType
    {
        kJOINT_FIXED = 0,
        kJOINT_REVOLUTE = 1,
        kJOINT_TRANSLATIONAL = 2,
        kJOINT_SLOT = 3,
        kJOINT_CYLINDRICAL = 4,
        kJOINT_UNIVERSAL = 5,
        kJOINT_SPHERICAL = 6,
        kJOINT_PLANAR = 7,
        kJOINT_GENERAL = 8,
        kJOINT_BUSHING = 9,
        kJOINT_POINTONCURVE = 10,
        kJOINT_PlaneRadialGap = 11,
        kJOINT_SPHERICALGAP = 12,
        kJOINT_3DRADIALGAP = 13,
        kJOINT_BUSHING_SAMCEF = 14,
        kJOINT_GENERAL_SAMCEF = 15,
        kJOINT_SCREW = 16,
        kJOINT_CONSTANTVELOCITY = 17,
        kJOINT_DISTANCE = 18,
    }
    /// <summary>
    /// Unknown is 0; the three translations take 1 to 3 and the three rotations take 4 to 6.
    /// </summary>
    public enum DSKinematicDOF
    {
        kKinematicDOFUnknown = 0,
        kKinematicDOFX = 1,
        kKinematicDOFY = 2,
        kKinematicDOFZ = 3,
        kKinematicDOFRotX = 4,
        kKinematicDOFRotY = 5,
        kKinematicDOFRotZ = 6,
    }
    public enum DSLPFilterType
    {
        LPFILTER_NONE = 0,
        LPFILTER_BUTTERWORTH = 1,
    }
    public enum DSLatticeType
    {
        kLatticeTypeNone = 0,
        kLatticeTypeCubic = 1,
        kLatticeTypeSphere = 2,
        kLatticeTypeMidpoint = 3,
        kLatticeTypeOctet = 4,
        kLatticeTypeDiagonal = 5,
        kLatticeTypeCrossed = 6,
        kLatticeTypeOctahedral1 = 7,
        kLatticeTypeOctahedral2 = 8,
    }

    /// <summary>
    /// X is 0, so an unset direction means the X direction, not none; kDSLimitBCDirection_All is a
    /// fourth ordinal choice.
    /// </summary>
    public enum DSLimitBCDirectionEnum
    {
        kDSLimitBCDirection_X = 0,
        kDSLimitBCDirection_Y = 1,
        kDSLimitBCDirection_Z = 2,
        kDSLimitBCDirection_All = 3,
    }
    public enum DSLinePresssureResultBasedOn
    {
        kLinePressureBasedOnNormalGasketPressure = 0,
        kLinePressureBasedOnNodalForce = 1,
    }
    public enum DSLineSearchType
    {
        kLINE_SEARCH_PROGRAM_CHOOSES = 0,
        kLINE_SEARCH_ON = 1,
        kLINE_SEARCH_OFF = 2,
    }
    public enum DSLinearized2DBehavior
    {
        kPlanar = 0,
        kAxisymStraight = 1,
        kAxisymCurve = 2,
    }
    /// <summary>
    /// lsAll is 0, so an unset subtype selects all components.
    /// </summary>
    public enum DSLinearizedSubtype
    {
        lsAll = 0,
        lsMembrane = 1,
        lsBending = 2,
        lsMembraneBending = 3,
        lsPeak = 4,
        lsTotal = 5,
    }
    public enum DSLoadBehavior
    {
        kRigid = 0,
        kDeformable = 1,
        kBeamLB = 2,
        kCoupledLB = 3,
    }
    public enum DSLoadGroupDataTypeOptions
    {
        kLGImportForceMoment = 0,
        kLGImportForceOnly = 1,
        kLGImportMomentOnly = 2,
    }
    public enum DSLoadGroupStatus
    {
        kLGStatusUnknown = 0,
        kLGStatusNoData = 1,
        kLGStatusObsolete = 2,
        kLGStatusUptodate = 3,
        kLGStatusFailed = 4,
    }
    public enum DSLoadGroupType
    {
        kLGTypeUnknown = 0,
        kConductor = 1,
        kLGTypeImported = 2,
    }
    public enum DSLoadGroupUpdateOptions
    {
        kLGUpdateRegenerate = 0,
        kLGUpdateReuse = 1,
    }
    public enum DSLoadRealImaginaryType
    {
        kRealandImg = 0,
        kRealOnly = 1,
        kImgOnly = 2,
    }
    public enum DSLoadSequenceType
    {
        kLOAD_SEQUENCE_UNKNOWN = 0,
        kLOAD_SEQUENCE_SCALAR = 1,
        kLOAD_SEQUENCE_VECTOR = 2,
        kLOAD_SEQUENCE_PRETENSION = 3,
    }
    /// <summary>
    /// kNotApplicable is 1000, far from the two area choices 0 and 1, so code that treats this enum
    /// as the range 0..1 must handle it on its own.
    /// </summary>
    public enum DSLoadedAreaType
    {
        kDeformed = 0,
        kInitial = 1,
        kNotApplicable = 1000,
    }
    public enum DSLoadingApplicationType
    {
        kLoadVector = 0,
        kTable = 1,
    }
    /// <summary>
    /// Numbered 0 to 14 without gaps. NO_SELECTION is 4, not 0, so an unset value means
    /// GEOMETRY_SELECTION.
    /// </summary>
    public enum DSLocationDefinitionMethod
    {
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
        BEARING_CONNECTION_SELECTION = 12,
        CRACK_LENGTH_PERCENTAGE = 13,
        AM_BOND_CONNECTION_SELECTION = 14,
    }
    public enum DSLowReducedFrequencyModelType
    {
        kLowReducedFrequencyModelType_ThinLayer = 0,
        kLowReducedFrequencyModelType_RectangularTube = 1,
        kLowReducedFrequencyModelType_CircularTube = 2,
    }
    public enum DSLumpedMassFormulation
    {
        kLumpedMassFormulation_ProgramControlled = 0,
        kLumpedMassFormulation_Off = 1,
        kLumpedMassFormulation_On = 2,
    }
    public enum DSMBDStabilizationType
    {
        kMBDStabilization_PROGRAM_CHOOSES = 0,
        kMBDStabilization_ON = 1,
        kMBDStabilization_OFF = 2,
    }
    public enum DSMBDTimeIntegrationType
    {
        kMBDTimeInt_Unknown = 0,
        kMBDTimeInt_RK4 = 1,
        kMBDTimeInt_RK5 = 2,
    }
    public enum DSMPIType
    {
        kMPI_TYPE_PCMPI = 0,
        kMPI_TYPE_INTELMPI = 1,
        kMPI_TYPE_MSMPI = 2,
    }
    public enum DSManuMemberSizeControlledType
    {
        kDSManuControlledTypeProgramControlled = 0,
        kDSManuControlledTypeManual = 1,
        kDSManuControlledTypeFree = 2,
    }
    public enum DSManualContactTreatment
    {
        mctLUMPED = 0,
        mctPAIRWISE = 1,
    }
    public enum DSManufacturingConstraintSubtype
    {
        KDSManuConstraintSubTypeMemberSize = 0,
        kDSManuConstraintSubTypePullOutDirection = 1,
        kDSManuConstraintSubTypeExtrusion = 2,
        kDSManuConstraintSubTypeCyclic = 3,
        kDSManuConstraintSubTypeSymmetry = 4,
        kDSManuConstraintSubTypeOverhangAngle = 5,
        kDSManuConstraintSubTypeUniform = 6,
        kDSManuConstraintSubTypePattern = 7,
    }
    /// <summary>
    /// A bit mask: each single filter owns one bit, from 0x0001 to 0x0800, and callers combine them
    /// with | and test them with &amp;. The type has no [Flags] attribute, so ToString on a
    /// combination that matches no name prints a number. For example, Prototype | Spring = 0x0101
    /// prints 257.
    /// </summary>
    public enum DSMaterialObjectFilter
    {
        objectFilter_None = 0x0,
        objectFilter_Prototype = 0x0001,
        objectFilter_BeamConnection = 0x0002,
        objectFilter_Thickness = 0x0004,
        objectFilter_ACPSection = 0x0008,
        objectFilter_RemotePoint = 0x0010,
        objectFilter_Delamination = 0x0020,
        objectFilter_ContactRegion = 0x0040,
        objectFilter_ExternalMetalFraction = 0x0080,
        objectFilter_Spring = 0x0100,
        objectFilter_MaterialAssignment = 0x0200,
        objectFilter_SurfaceCoating = 0x0400,
        /// <summary>
        /// Along with Delamination (0x0020), this bit is the only single bit left out of
        /// objectFilter_ForMaterialCompleteness. 0x7DF sets every bit from 0x0001 to 0x0400 except
        /// 0x0020.
        /// </summary>
        objectFilter_MaterialCombination = 0x0800,

        /// to determine whether a material is complete in capability, certain objects should be filtered.
        objectFilter_ForMaterialCompleteness = 0x7DF,     // 0b00000011111011111 = 2015   

        /// a special filter to return results doesn't have contact_region info
        objectFilter_SkipContactRegion = 0x40, // 0b01000000

        /// <summary>
        /// Has the same value 0 as objectFilter_None, so both names give the same stored value.
        /// objectFilter_SkipContactRegion above equals objectFilter_ContactRegion (0x40), so those
        /// two also name one and the same bit.
        /// </summary>
        objectFilter_All = 0
    }
    public enum DSMaterialPolarizationDirection
    {
        kMatPolarDir_PosX = 0,
        kMatPolarDir_NegX = 1,
    }
    /// <summary>
    /// Numbered 0 to 51 without gaps, with kUndefinedProperty as the 0 default. Text entries such
    /// as kName, kDescription and kFilePath share the numbering with the numeric properties.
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
        kOrthotropicRelativePermeabilityNL_Z = 51,
    }
    public enum DSMemorySettingsType
    {
        kMEMORY_SETTINGS_PROGRAM_CHOOSES = 0,
        kMEMORY_SETTINGS_MANUAL = 1,
    }
    /// <summary>
    /// Unknown is 0, so a default value names no mesh action.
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
        kMeshActionMeshExtrude = 9,
    }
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
    public enum DSMeshControlGroupPinchGeomType
    {
        kSetPinchMaster = 0,
        kAddPinchMaster = 1,
        kSetPinchSlave = 2,
        kAddPinchSlave = 3,
    }
    /// <summary>
    /// Values have gaps: 1 jumps to 11, 11 to 14, 14 to 21, and so on. Numbers in between, such as
    /// 2 or 22, match no control. Enum.GetValues returns only the named ones, and Enum.IsDefined
    /// rejects the gaps.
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
        kWeld = 45, //  Obsolete ACT Weld
        kRepairTopology = 46,
        kSplitFaces = 47,
        kPull = 48,
        kConnect = 49,
        kSag = 50, // Just for export to SAG and not in canvas
        kPrimeWasher = 51,
        kSpotWeldCtrl = 52,
        kStacker = 53,
    }
    /// <summary>
    /// Lines up with DSMeshMetric only from 1 to 7. After that it does not:
    /// kDisplayMeshByOrthogonalQuality and kMeshMetricOrthogonalAngle share 8, but the next display
    /// value, 9, is shell thickness. Minimum length is 10 here but 9 in DSMeshMetric, and EXD min
    /// length is 24 here but 22 there. A plain cast between the two enums is therefore wrong past
    /// that point.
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
        kDisplayMeshByKnockDownFactor = 14,
        kDisplayMeshByMinTriAngle = 15,
        kDisplayMeshByMaxTriAngle = 16,
        kDisplayMeshByMinQuadAngle = 17,
        kDisplayMeshByMaxQuadAngle = 18,
        kDisplayMeshByWarpingAngle = 19,
        kDisplayMeshByTetCollapse = 20,
        kDisplayMeshByEXDAspectRatio = 21,
        kDisplayMeshByMinEdgeLength = 22,
        kDisplayMeshByMaxEdgeLength = 23,
        kDisplayMeshByEXDMinLength = 24,
    }
    public enum DSMeshExtrudeExtrudeBy
    {
        DSMeshExtrudeExtrudeBy_Direction = 0,
        DSMeshExtrudeExtrudeBy_FaceNormal = 1,
        DSMeshExtrudeExtrudeBy_ReversedFaceNormal = 2,
    }
    public enum DSMeshExtrudeMethod
    {
        DSMeshExtrudeMethod_Extrude = 0,
        DSMeshExtrudeMethod_Revolve = 1,
        DSMeshExtrudeMethod_SurfaceCoating = 2,
        DSMeshExtrudeMethod_LineCoating = 3,
    }


    /// <summary>
    /// kMeshMetricNumberOfMetrics equals 23, the count of the members from 0 to 22 before it, so an
    /// array of that length has one slot per metric value. A new metric must go before it and raise
    /// it. Enum.GetValues also returns it, so loops over every value must skip it.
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
        kMeshMetricOrthogonalAngle = 8,	//1 - skewness
        kMeshMetricMinLength = 9,
        kMeshMetricJacobianRatioCornerNodes = 10,
        kMeshMetricJacobianRatioGaussPoints = 11,
        kMeshMetricHydrodynamics = 12,
        kMeshMetricMinTriAngle = 13, // triangle edge with smallest angle
        kMeshMetricMaxTriAngle = 14, // triangle edge with largest angle
        kMeshMetricMinQuadAngle = 15, // quad edge with smallest angle
        kMeshMetricMaxQuadAngle = 16, // quad edge with largest angle
        kMeshMetricWarpingAngle = 17, // maximum bend angle
        kMeshMetricTetCollapse = 18, // The closest to 1 the better
        kMeshMetricEXDAspectRatio = 19, // The aspect ratio tracked by the exporter.
        kMeshMetricMinEdgeLength = 20, // Min Edge Length as used in by HF Calculator.
        kMeshMetricMaxEdgeLength = 21, // Mac Edge length as used by HF Calculator
        kMeshMetricEXDMinLength = 22, // The length tracked by the exporter.
        kMeshMetricNumberOfMetrics = 23
    }
    /// <summary>
    /// Node is 0 and element is 1; there is no unknown member.
    /// </summary>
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
    public enum DSMeshRestartControlsType
    {
        kMeshRestartControlsProgramChooses = 0,
        kMeshRestartControlsManual = 1,
    }
    /// <summary>
    /// Yes is 0 and No is 1, the reverse of a bool cast to int, so an unset value means the files
    /// are retained.
    /// </summary>
    public enum DSMeshRestartRetainFilesType
    {
        kMeshRestartRetainFilesYes = 0,
        kMeshRestartRetainFilesNo = 1,
    }
    /// <summary>
    /// None, Last and All take 0, 1 and 2, the same numbers as in DSMeshRestartSaveAtSubstep, so
    /// those three cast across unchanged.
    /// </summary>
    public enum DSMeshRestartSaveAtLoadStep
    {
        kMeshSaveLoadStepNone = 0,
        kMeshSaveLoadStepLast = 1,
        kMeshSaveLoadStepAll = 2,
    }
    /// <summary>
    /// kMeshSaveSubstepUserDefined (3) has no counterpart in DSMeshRestartSaveAtLoadStep, so
    /// casting it across gives an unnamed value.
    /// </summary>
    public enum DSMeshRestartSaveAtSubstep
    {
        kMeshSaveSubstepNone = 0,
        kMeshSaveSubstepLast = 1,
        kMeshSaveSubstepAll = 2,
        kMeshSaveSubstepUserDefined = 3,
    }
    /// <summary>
    /// The values are labels, not an ordering: kMSFailed (4) sits between kMSRefined (3) and
    /// kMSMeshedNeedsRefined (5), so &lt; or &gt; comparisons do not rank meshing progress.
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
        kMSMeshedNeedsExtrude = 8,
    }
    /// <summary>
    /// Coordinates is 0, so an unset definition method means coordinates rather than worksheet.
    /// </summary>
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
    public enum DSModalFrequencyDisplay
    {
        kDSModalFrequency_PROGRAM_CONTROLLED = 0,
        kDSModalFrequency_ALL = 1,
    }
    public enum DSModalFrequencyRangeType
    {
        kMODAL_FREQ_RANGE_PROGRAM_CHOOSES = 0,
        kMODAL_FREQ_RANGE_MANUAL = 1,
    }
    /// <summary>
    /// The digit in each name is not its stored value: kModal_2_COMLEX_RESULTS is 1 and
    /// kModal_4_COMLEX_RESULTS is 2, with 0 for no complex results.
    /// </summary>
    public enum DSModalResultsCase
    {
        kModal_NO_COMLEX_RESULTS = 0,
        kModal_2_COMLEX_RESULTS = 1,
        kModal_4_COMLEX_RESULTS = 2,
    }
}
