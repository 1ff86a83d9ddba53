/*
 * Declares integer-coded enumerations for solver settings, model entity kinds, joint, spring and
 * contact options, and result quantities, plus a COM-imported class whose members are all extern
 * and are carried out by the native COM object that the class GUID identifies. Every enum member
 * has an explicit value, so the values can cross the interop boundary as plain integers and must
 * not be renumbered. The class methods take and return primitives, BSTR strings and interface
 * pointers. All members except Solve and Solve2 carry a DispId, so IDispatch callers can reach
 * them by number. The managed side holds no state, and every call is passed across the COM
 * boundary.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// Zero is the default of any enum, so an uninitialized MBDContactType field reads as
    /// eContact_Unknown.
    /// </summary>
    public enum MBDContactType
    {
        eContact_Unknown = 0,
        eContact_NoSeparation = 1,
        eContact_Frictionless = 2,
        eContact_Rough = 3,
        eContact_Bonded = 4,
        eContact_Frictional = 5,
        eContact_ForcedFrictionalSliding = 6,
    }

    public enum MBDCorrectionType
    {
        E_PureKinematic = 0,
        E_WithInertiaMatrix = 1,
    }

    public enum MBDDoStaticAnalysis
    {
        E_NoStaticAnalysis = 0,
        E_DoStaticAnalysis = 1,
    }

    /// <summary>
    /// eMBDEntity sits at -1, outside the 0 to 10 range of the concrete kinds, and
    /// default(MBDEntityType) is eMBDPart, not eMBDEntity.
    /// </summary>
    public enum MBDEntityType
    {
        eMBDEntity = -1,
        eMBDPart = 0,
        eMBDJoint = 1,
        eMBDSpring = 2,
        eMBDJointCondition = 3,
        eMBDPointMass = 4,
        eMBDPointSource = 5,
        eMBDEnvironment = 6,
        eMBDAnswerSet = 7,
        eMBDContact = 8,
        eMBDCondensedPart = 9,
        eMBDConstraintEquation = 10,
    }

    /// <summary>
    /// The codes run consecutively from 0 to 12, and each is the integer passed to the native side.
    /// </summary>
    public enum MBDIntegrationMethod
    {
        eRK_4 = 0,
        eRK_5 = 1,
        eHEM_5 = 2,
        eRKDP_5 = 3,
        ePHEM_56 = 4,
        eRKBS_3 = 5,
        eRKHE_2 = 6,
        eGENERALIZEDALPHA = 7,
        eTIMESTEPPINGNSCD = 8,
        eHYBRID = 9,
        eSTABILIZEDGENERALIZEDALPHA = 10,
        ePREDICTEVALUATECORRECT = 11,
        eNONSMOOTHGENERALIZEDALPHA = 12,
    }

    public enum MBDJointFrictionType
    {
        E_JointFrictionProgramControlled = 0,
        E_FrictionTransitions = 1,
        E_ForcedSliding = 2,
    }

    public enum MBDJointLoadConditions
    {
        eLoadVariationPressure = 0,
        eLoadVariationForce = 1,
        eLoadVariationDisplacement = 2,
        eLoadVariationMoment = 3,
        eLoadVariationRotationalVelocity = 4,
        eLoadVariationAcceleration = 5,
        eLoadVariationRotation = 6,
        eLoadVariationVelocity = 7,
        eLoadVariationRotationalAcceleration = 8,
    }

    public enum MBDJointProperty
    {
        eConstraintUX = 0,
        eConstraintUY = 1,
        eConstraintUZ = 2,
        eConstraintRX = 3,
        eConstraintRY = 4,
        eConstraintRZ = 5,
    }

    public enum MBDJointType
    {
        E_UnknownType = 0,
        E_SlotJoint = 1,
        E_BushingJoint = 2,
        E_GeneralJoint = 3,
        E_CylindricalJoint = 4,
        E_2DSlotJoint = 5,
        E_InPlaneJoint = 6,
        E_PlanarJoint = 7,
        E_UniversalJoint = 8,
        E_ScrewJoint = 9,
        E_TranslationalJoint = 10,
        E_FreeJoint = 11,
        E_RevoluteJoint = 12,
        E_SphericalJoint = 13,
        E_FixedJoint = 14,
        E_SingleRotationGeneralJoint = 15,
        E_TwoRotationGeneralJoint = 16,
        E_PointOnCurveJoint = 17,
        E_ConstantVelocityJoint = 18,
        E_DistanceJoint = 19,
    }

    /// <summary>
    /// Each value is a distinct power of two, so values can be combined with bitwise OR. For
    /// example, eRead | eWrite gives 3. The enum lacks a [Flags] attribute, so ToString on a
    /// combination such as 3 prints the number, not the member names.
    /// </summary>
    public enum MBDPermissions
    {
        eRead = 1,
        eWrite = 2,
        eAppend = 4,
        eCreate = 8,
    }

    public enum MBDPinballType
    {
        E_ProgramControlled = 0,
        E_Radius = 1,
        E_Factor = 2,
    }

    /// <summary>
    /// Codes are grouped in blocks of hundreds: 0 to 5, then 100, 200, 300, 400, 500, 600 and 700.
    /// The blocks leave gaps, so the values cannot be walked as a contiguous index range.
    /// </summary>
    public enum MBDResultType
    {
        eSystemTime = 0,
        eSystemTimeStep = 1,
        eSystemEnergy = 2,
        eSystemPotentialEnergy = 3,
        eSystemKineticEnergy = 4,
        eSystemExternalEnergy = 5,
        eJointForce = 100,
        eJointVelocity = 101,
        eJointRotational = 102,
        eJointTranslational = 103,
        eJointAngle = 104,
        eJointRelativePosition = 105,
        eJointRelativeVelocity = 106,
        eJointRelativeAcceleration = 107,
        eJointCoordinates = 108,
        eJointTorque = 109,
        eJointRotationalVelocity = 110,
        eJointTranslationalAcceleration = 111,
        eJointRotationalAcceleration = 112,
        eCSPosition = 200,
        eCSDistance = 201,
        eCSDistanceDot = 202,
        eCSVelocity = 203,
        eCSAcceleration = 204,
        eCSForces = 205,
        eCSRelativePosition = 206,
        eCSRelativeVelocity = 207,
        eCSRelativeAcceleration = 208,
        /// <summary>
        /// eBasisEulerAngles takes 209 inside the 200 block rather than opening a block of its own.
        /// </summary>
        eBasisEulerAngles = 209,
        eBodyCenterOfGravity = 300,
        eBodyMassMomentsOfInertia = 301,
        eBodyRotationAngles = 302,
        eBodyAngularVelocity = 303,
        eBodyAngularAcceleration = 304,
        eBodyRotation = 305,
        eBodyTranslation = 306,
        eLongitudinalSpring = 400,
        eTorsionalSpring = 401,
        eJointReferenceCoordinateSystemTransform = 500,
        eJointReferenceCoordinateSystemOrigin = 501,
        eJointMovingCoordinateSystemOrigin = 502,
        eJointRotation = 503,
        eJointRotationMoving = 504,
        eJointConstrainedForce = 600,
        eJointConstrainedTorque = 601,
        eJointElasticForce = 602,
        eJointElasticTorque = 603,
        eJointDampingForce = 604,
        eJointDampingTorque = 605,
        eJointFrictionForce = 606,
        eJointFrictionTorque = 607,
        /// <summary>
        /// The 700 block holds actuator, spring, damper and contact entries together, so its
        /// members cannot be grouped by the hundreds digit alone.
        /// </summary>
        eActuatorReferenceCoordinateSystemOrigin = 700,
        eActuatorMovingCoordinateSystemOrigin = 701,
        eSpringForce = 702,
        eDamperForce = 703,
        eContactForceLocation = 704,
        eContactForceTotalForce = 705,
        eContactForceTotalTorque = 706,
        eContactForceNormalForce = 707,
        eContactForceNormalTorque = 708,
        eContactForceTangentForce = 709,
        eContactForceTangentTorque = 710,
        eContactDistance = 711,
        eContactDistancePointOnContact = 712,
        eContactDistancePointOnTarget = 713,
    }

    public enum MBDSimplorerPinMode
    {
        E_InputMode = 0,
        E_OutputMode = 1,
        E_UnknownMode = 2,
    }

    public enum MBDSimplorerPinType
    {
        E_RelativePositionType = 0,
        E_VelocityType = 1,
        E_AccelerationType = 2,
        E_ForceType = 3,
        E_RotationType = 4,
        E_RotationalVelocityType = 5,
        E_RotationalAccelerationType = 6,
        E_MomentType = 7,
        E_UnknownPinType = 8,
    }

    public enum MBDSolverType
    {
        eMBDAssembly = 0,
        eMBDKinematic = 1,
        eMBDTransient = 2,
        eMBDRedundancies = 3,
        eMBDStatic = 4,
    }

    public enum MBDSpringBehavior
    {
        eSpringBehaviorBothTensionAndCompression = 0,
        eSpringBehaviorCompressionOnly = 1,
        eSpringBehaviorTensionOnly = 2,
    }

    public enum MBDSpringPreloadType
    {
        eSpringPreloadTypeNone = 0,
        eSpringPreloadTypeLoad = 1,
        eSpringPreloadTypeTorque = 2,
        eSpringPreloadTypeLength = 3,
        eSpringPreloadTypeRotation = 4,
    }

    /// <summary>
    /// eMBDUnknown is -1, so default(MBDStiffnessType) is eMBDRigid rather than the unknown entry.
    /// </summary>
    public enum MBDStiffnessType
    {
        eMBDUnknown = -1,
        eMBDRigid = 0,
        eMBDFlexible = 1,
    }

    public enum MBDTableFittingEvaluationOrder
    {
        eTableFittingEvaluateValue = 0,
        eTableFittingEvaluateFirstDerivative = 1,
        eTableFittingEvaluationSecondDerivative = 2,
    }

    public enum MBDTableFittingMethod
    {
        eTableFittingProgramControlled = 0,
        eTableFittingFFT = 1,
    }

    public enum RBDContactDetection
    {
        eContactProgramControlled = 0,
        eContactGeometryBased = 1,
        eContactMeshBased = 2,
    }

    /// <summary>
    /// ComImport with this Guid makes "new _MBDAddInClass()" create the registered native COM
    /// object. ClassInterface((short)0) is ClassInterfaceType.None, so no class interface is
    /// generated, and members are reached through the listed interfaces.
    /// </summary>
    [ComImport]
    [Guid("b3cebb12-32e3-438b-8354-c9e4b1931f9b")]
    [TypeLibType(2)]
    [ClassInterface((short)0)]
    public class _MBDAddInClass : IMBDAddIn, Melmedex.Common.Interop.MelmedexWB.IWBAddin, Melmedex.Common.Interop.DSAMKSAL.IAMKSolver
    {
        /// <summary>
        /// The manager arrives as a COM interface pointer rather than through IDispatch.
        /// </summary>
        [DispId(1)]
        public virtual extern void OnLoad([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexWB.IWBAddinManager pAddInManager);

        [DispId(2)]
        public virtual extern void OnUnload();

        /// <summary>
        /// Solver and UI are marshalled as IDispatch and typed object, so callers must cast them or
        /// use late binding.
        /// </summary>
        [DispId(3)]
        public virtual extern object Solver { [DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(4)]
        public virtual extern object UI { [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The degree-of-freedom index travels as a plain int, not as MBDJointProperty, so nothing
        /// checks its range here.
        /// </summary>
        [DispId(5)]
        public virtual extern void UpdateGizmo([In] int dof, [In] double val);

        [DispId(6)]
        public virtual extern void InitializeRedundancyAnalysis();

        [DispId(7)]
        public virtual extern void AnalyzeRedundancies();

        /// <summary>
        /// FixJointDOF has the same joint id and dof signature. Both take an unsigned id and an
        /// unchecked int index.
        /// </summary>
        [DispId(8)]
        public virtual extern void ReleaseJointDOF([In] uint jointId, [In] int dof);

        [DispId(9)]
        public virtual extern void FixJointDOF([In] uint jointId, [In] int dof);

        [DispId(10)]
        public virtual extern void AcceptProposedJointModification([In] uint jointId);

        [DispId(11)]
        public virtual extern void RestoreAllJointsByGeneralJoints();

        /// <summary>
        /// The joint type comes back as a raw uint rather than an enum value, so any comparison
        /// with an enum needs an explicit cast.
        /// </summary>
        [DispId(12)]
        public virtual extern uint get_JointType([In] uint jId);

        /// <summary>
        /// The mask is returned as an IDispatch object, and its members can only be reached through
        /// late binding or a cast.
        /// </summary>
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_JointDOFMask([In] uint jId);

        [DispId(14)]
        public virtual extern void TerminateRedundancyAnalysis();

        /// <summary>
        /// The file name is marshalled as a BSTR, and the sample time is passed as a double.
        /// </summary>
        [DispId(15)]
        public virtual extern void ExportMotionLoads([In] double dSampleTime, [In, MarshalAs(UnmanagedType.BStr)] string fileName);

        [DispId(16)]
        public virtual extern int NumberOfDriveableDOFS { [DispId(16)] get; }

        [DispId(17)]
        public virtual extern void InitializeModelTopology();

        [DispId(18)]
        public virtual extern void TerminateModelTopology();

        [DispId(19)]
        public virtual extern void GenerateMechdatFilesFromResultTime([In] uint environmentID, [In] double dSampleTime, [In, MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// All body ids go in one BSTR string rather than an array. The three angles and three
        /// translations are separate doubles.
        /// </summary>
        [DispId(20)]
        public virtual extern void RotateAllBodies([In] double XAngle, [In] double YAngle, [In] double ZAngle, [In] double XTrans, [In] double YTrans, [In] double ZTrans, [In, MarshalAs(UnmanagedType.BStr)] string bodyIds);

        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IMBDFitting CreateFitting();
        /// <summary>
        /// Solve carries no DispId, so it is only reached through the interface vtable. The out
        /// package is returned as an untyped COM interface pointer that the caller must cast.
        /// </summary>
        public virtual extern void Solve([In, MarshalAs(UnmanagedType.Interface)] object pInPackage, [MarshalAs(UnmanagedType.Interface)] out object ppOutPackage);

        /// <summary>
        /// Solve2 exchanges the input and output as shared unsigned-char array interfaces rather
        /// than as untyped objects. Like Solve, it has no DispId.
        /// </summary>
        public virtual extern void Solve2([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedUCharArray input, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedUCharArray output);
    }
}
