/*
 * Declares the managed view of a COM object that answers questions about one environment layer:
 * whether each kind of item may be inserted, imported, exported or created, which menu groups to
 * show or hide, and what kind of analysis is set up. Callers get a runtime callable wrapper for
 * the COM object and cast it to this interface. Each call then goes through the runtime's COM
 * stubs to the object, which computes the answer. Nearly every member takes no argument and
 * returns a bool. Only updateState returns nothing, and only the two HideSubMenu members take
 * integer arguments. Early-bound calls find a member by its position in the declaration, so the
 * order of members is part of the contract with the COM object.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means no managed code implements this interface. Casting a COM object to it makes
    /// the runtime call QueryInterface with the Guid below, and if the object does not support that
    /// interface identifier, the cast throws InvalidCastException. The Guid must match the one the
    /// COM object registers, character for character, or every cast fails. Calling any member after
    /// the wrapper has been released with Marshal.ReleaseComObject throws
    /// InvalidComObjectException.
    /// </summary>
    [ComImport]
    [Guid("bd3c5aee-4a48-463d-8d1c-60e65a122822")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEnvironmentLayer
    {
        /// <summary>
        /// As a dual interface, the managed view places the three IUnknown slots and the four
        /// IDispatch slots before its own methods. This first method therefore occupies vtable slot
        /// 7 (counting from zero) and CanInsertGravity slot 8. The runtime calls through these
        /// slots, not through the DispId. Moving a member up or down here shifts every later slot
        /// and sends calls to the wrong native method without any error.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcceleration();
        /// <summary>
        /// The DispIds 20 to 23 on these four members are used only by late-bound IDispatch
        /// callers. Because the bool return is not marked PreserveSig, the runtime turns it into
        /// the hidden out-value of an HRESULT method. The marshaler reads that value as a
        /// VARIANT_BOOL, where any nonzero value becomes true.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertGravity();
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertRotationalVelocity();
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertRotationalAcceleration();
        /// <summary>
        /// Decimal and hexadecimal literals mix freely in these attributes: 100 here and 0x65 on
        /// the next member are 100 and 101, consecutive ids. Only the numeric value matters to
        /// IDispatch. When a member is added, its id must be compared by value against the existing
        /// ones, not by how they are written.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPressure();
        /// <summary>
        /// A failing HRESULT from the COM object reaches the caller as an exception, mapped by the
        /// runtime to COMException or a matching .NET type, and never as a false result. A false
        /// result is therefore a real answer from the object, not a sign of failure.
        /// </summary>
        [DispId(0x65)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertForce();
        [DispId(0x66)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertBoltLoad();
        [DispId(0x67)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertFreeMoment();
        [DispId(0x68)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertRemoteForce();
        /// <summary>
        /// Here MethodImpl comes before DispId, and elsewhere the order is reversed. C# attribute
        /// order carries no meaning, so both spellings produce the same metadata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x69)]
        bool CanInsertPretensionBoltLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6a)]
        bool CanInsertLinePressure();
        [DispId(0x6b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertHydrostaticPressure();
        /// <summary>
        /// The ids go from 0x6b (107) to 0x6d (109). The value 0x6c between them belongs to
        /// CanInsertPipePressure much further down, so ids interleave across the declaration and
        /// cannot be taken to follow position.
        /// </summary>
        [DispId(0x6d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertCFXPressure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x71)]
        bool CanInsertExternalLoadPressure();
        [DispId(0x72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadTemperature();
        [DispId(0x73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadConvectionCoefficient();
        /// <summary>
        /// This import query and the next one are separate calls. Each returns whatever the object
        /// reports at that moment, and nothing in this declaration ties one result to another.
        /// </summary>
        [DispId(0x74)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanImportExternalLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x75)]
        bool CanImportExternalLoadGroup();
        [DispId(0x77)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertElasticSupport();
        /// <summary>
        /// DispId 120 is 0x78, which sits between 0x77 above and 0x79 below, so the numbering here
        /// runs without a break despite the change of notation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(120)]
        bool CanInsertFixedDisplacement();
        [DispId(0x79)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertKnownDisplacement();
        [DispId(0x7a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertFrictionlessDisplacement();
        [DispId(0x7b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPinnedCylinder();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x7c)]
        bool CanInsertFixedCylindrically();
        [DispId(0x7d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertSimpleSupport();
        [DispId(0x7e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertKnownRotation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x80)]
        bool CanInsertRemoteDisplacement();
        /// <summary>
        /// DispId 130 is 0x82. Together with the 0x80 above and the 0x83 below, this block keeps
        /// rising by position apart from the break after 0x80.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(130)]
        bool CanInsertConvection();
        [DispId(0x83)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertKnownTemperature();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x84)]
        bool CanInsertInternalHeatGeneration();
        [DispId(0x85)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertHeatFlux();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x86)]
        bool CanInsertHeatFlow();
        [DispId(0x87)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPerfectlyInsulated();
        [DispId(0x88)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertRadiation();
        [DispId(0x89)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertDAObjects();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x8a)]
        bool CanInsertCombinationObjectsInDA();
        /// <summary>
        /// Each of these two queries is its own call to the COM object. Reading one and then the
        /// other gives two separate answers, not a single joint snapshot of the active tree item.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSuppressableEnvTreeItemActive();
        [DispId(0x8d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsActiveSuppressableEnvTreeItemSuppressed();
        /// <summary>
        /// DispId 200 is 0xc8 and is the only id in that range. The ids jump from 0x8d above
        /// straight to this value.
        /// </summary>
        [DispId(200)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertMotionLoads();
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertVoltage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xe8)]
        bool CanInsertFluxPar();
        [DispId(0xe9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertConductor();
        [DispId(0xea)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertCurrent();
        [DispId(0xeb)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertGeneralizedPlaneStrain();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xec)]
        bool CanInsertThermalCondition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xed)]
        bool CanInsertEnvironmentPSDLoads();
        /// <summary>
        /// This member has DispId 0xe7 (231), although it is declared after 0xed (237). Its vtable
        /// slot follows its position, not its id, so sorting members by id would break early-bound
        /// calls.
        /// </summary>
        [DispId(0xe7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertInitialCondition();
        /// <summary>
        /// The ids 0xdd and 0xdf are lower than any of the 0xe_ values just above. This confirms
        /// again that ids and declaration order are independent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xdd)]
        bool CanInsertAngularVelocityInitialCondition();
        [DispId(0xdf)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertDropHeightInitialCondition();
        /// <summary>
        /// These shouldShow members start with a lowercase letter and the Can members do not.
        /// Early-bound managed calls go by slot, so renaming a member in C# would change only the
        /// managed name. Late-bound callers look names up through the COM object's own type
        /// information, not through this declaration.
        /// </summary>
        [DispId(300)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMechanicalMenuItems();
        [DispId(0x12d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowThermalMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x12e)]
        bool shouldShowElectromagneticMenuItems();
        [DispId(0x12f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowCFXMenuItems();
        [DispId(0x130)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowElectricMenuItems();
        [DispId(0x131)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowThermoElectricMenuItems();
        [DispId(0x132)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowThermalAndThermoElectricMenuItems();
        [DispId(0x133)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowElectricAndThermoElectricMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x134)]
        bool shouldShowElectromagneticTransientMenuItems();
        /// <summary>
        /// DispId 0xee (238) follows 0x134 (308) on the member above. It belongs numerically with
        /// the 0xe_ group near the InsertVoltage members.
        /// </summary>
        [DispId(0xee)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertJointCondition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf1)]
        bool CanInsertFSIFlag();
        [DispId(0xf2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsTransientAnalysis();
        /// <summary>
        /// This is the only member with no return value. After the runtime strips the HRESULT, a
        /// call either returns normally or throws, so a caller learns of failure only through an
        /// exception. Any effect of this call on later query results is decided by the COM object
        /// and is not visible here.
        /// </summary>
        [DispId(0xf3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateState();
        [DispId(0xf5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertCFXTemperature();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf6)]
        bool IsTransientRigidAnalysis();
        /// <summary>
        /// DispId 0xef (239) appears after 0xf6 (246). This is one more place where a member's id
        /// does not predict its slot.
        /// </summary>
        [DispId(0xef)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertEmagCondition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf7)]
        bool CanInsertCouplingCondition();
        [DispId(0xf8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertConstraintEquation();
        [DispId(0xf9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertNodalRotation();
        [DispId(0xfa)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertStructuralKnownTemperature();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xfc)]
        bool IsMechanicalCyclicAnalysis();
        [DispId(0xfd)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertFEConstraint();
        [DispId(0xfe)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertFEPressure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xff)]
        bool CanInsertFEForce();
        [DispId(0x100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertFERotation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x101)]
        bool CanInsertEMTransducer();
        [DispId(0x104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadThermalCondition();
        [DispId(0x106)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadEmagCondition();
        /// <summary>
        /// DispId 270 is 0x10e, written in decimal among hexadecimal neighbours. The next member's
        /// 280 is 0x118.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(270)]
        bool shouldShowExternalLoadMenuItems();
        [DispId(280)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertKnownVelocity();
        [DispId(0x119)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertEnvironmentRSLoads();
        [DispId(0x11a)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertTransmitBC();
        /// <summary>
        /// DispId 240 is 0xf0 (240), placed after 0x11a (282). Numerically it falls between 0xef
        /// and 0xf1 used above.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsMechanicalTransientWithAUTODYN();
        /// <summary>
        /// 0x191 is 401. This starts a run that rises to 0x196 over the next few members, except
        /// that 0x11b is declared in the middle of it.
        /// </summary>
        [DispId(0x191)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanExportStaticAnalysisData();
        [DispId(0x192)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadGroupMIVAZA();
        [DispId(0x193)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanFilterBasedOnSetup();
        /// <summary>
        /// DispId 0x11b (283) sits inside the 0x19_ run. It follows 0x11a from three members
        /// earlier by value but not by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x11b)]
        bool IsMechanicalTransientWithLSDYNA();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x194)]
        bool CanRefreshExternalLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x195)]
        bool IsTransientAnalysisWithoutAUTODYN();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x196)]
        bool CanInsertExternalLoadThickness();
        [DispId(0x197)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertKnownBodyTemperature();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x198)]
        bool CanInsertExternalLoadHeatFlux();
        [DispId(0x199)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPrirezaExternalLoadGroup();
        /// <summary>
        /// DispId 410 is 0x19a. It continues the hexadecimal run from 0x199 on the member just
        /// above.
        /// </summary>
        [DispId(410)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanExportResultsToPrireza();
        [DispId(0x19b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadForceDensity();
        [DispId(0x19c)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadElementOrientation();
        [DispId(0x19d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadYarnAngle();
        [DispId(0x19e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadWarpWeftRatio();
        [DispId(0x19f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadFiberRatio();
        /// <summary>
        /// DispId 0x8e (142) follows 0x19f (415). By value it continues the 0x8c and 0x8d pair
        /// declared near the tree item queries.
        /// </summary>
        [DispId(0x8e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertThermalLoadMassFlowRate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x11c)]
        bool CanInsertDetonationPoint();
        [DispId(0x11d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadSurfaceForceDensity();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x135)]
        bool shouldShowMechanicalDeformationMenuItems();
        /// <summary>
        /// DispId 310 is 0x136, placed between 0x135 and 0x137. The decimal form does not break the
        /// sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(310)]
        bool shouldShowMechanicalStrainMenuItems();
        [DispId(0x137)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMechanicalStressMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x138)]
        bool shouldShowMechanicalEnergyMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x139)]
        bool shouldShowMechanicalResultToolsMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x13a)]
        bool CanInsertExternalLoadDisplacement();
        [DispId(0x13b)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadForce();
        [DispId(0x1a0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsTransientAnalysisWithoutMSUP();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1a1)]
        bool IsMSUPHarmonic();
        [DispId(0x1a2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsMSUPTransientWithModalPreStressed();
        /// <summary>
        /// DispId 0x6c (108) fills the value between 0x6b and 0x6d near the top. The members that
        /// follow continue from 0x8e with 0x8f and up.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x6c)]
        bool CanInsertPipePressure();
        [DispId(0x8f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPipeTemperature();
        [DispId(0x90)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertMappingValidation();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x91)]
        bool CanInsertPipeIdealization();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x92)]
        bool CanInsertOpenDirectory();
        [DispId(0x93)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanAnalyzeMapping();
        [DispId(0x94)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanImportGeneralLoad();
        [DispId(0x13c)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadVelocity();
        [DispId(0x13d)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalCutBoundaryConstraint();
        [DispId(0x13e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadStress();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x13f)]
        bool CanInsertExternalLoadStrain();
        /// <summary>
        /// DispId 320 is 0x140. It continues the 0x13_ run that the external load members above
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(320)]
        bool CanGenerateRemoteLoads();
        [DispId(0x95)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertRotatingForce();
        [DispId(0x141)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertNonlinearAdaptivity();
        /// <summary>
        /// DispId 0x102 (258) is declared here, next to ids above 0x140. It lies numerically
        /// between 0x101 and 0x104 used earlier.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x102)]
        bool IsOnlyTransientRigidAnalyses();
        [DispId(0x1a3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSolverTargetSAMCEF();
        /// <summary>
        /// DispId 420 is 0x1a4. It follows 0x1a3 just above and leads into the 0x1a_ run below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(420)]
        bool CanInsertPhysicsRegion();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1a5)]
        bool CanInsertExternalCutBoundaryRemoteForceMoment();
        [DispId(0x1a6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalCutBoundaryRemoteDisplacementRotation();
        [DispId(0x1a7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertOptimizationRegion();
        [DispId(0x1a8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertTopoObjective();
        [DispId(0x1a9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertManufacturingConstraint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1aa)]
        bool CanInsertResponseConstraint();
        /// <summary>
        /// DispId 150 is 0x96. It continues from 0x95 on CanInsertRotatingForce, and the acoustic
        /// members after it count up from 0x97.
        /// </summary>
        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowAcousticMenuItems();
        [DispId(0x97)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticPressure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x98)]
        bool CanInsertAcousticImpedanceBoundary();
        [DispId(0x99)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticAbsorptionSurface();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x9a)]
        bool CanInsertAcousticRadiationBoundary();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x9b)]
        bool CanInsertAcousticAbsorbingElement();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x9c)]
        bool CanInsertAcousticFreeSurface();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x9d)]
        bool CanInsertAcousticConstraintEquation();
        [DispId(0x9e)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticKnownTemperature();
        [DispId(0x9f)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticImpedanceSheet();
        /// <summary>
        /// DispId 160 is 0xa0, directly after 0x9f above.
        /// </summary>
        [DispId(160)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticStaticPressure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xa1)]
        bool CanInsertAcousticPort();
        [DispId(0xa2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticThermoViscousBLIBoundary();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xa3)]
        bool CanInsertAcousticRigidWall();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xa4)]
        bool CanInsertAcousticMassSource();
        [DispId(0xa5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticSurfaceVelocity();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xa6)]
        bool CanInsertAcousticEquivalentSourceSurface();
        [DispId(0xa7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticFarFieldMesh();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xa8)]
        bool CanInsertAcousticTransferAdmittanceMatrix();
        [DispId(0xa9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticDiffuseSound();
        /// <summary>
        /// DispId 170 is 0xaa. The next member uses 0xab, and the one after that jumps to 0xae.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(170)]
        bool CanInsertAcousticWaveSource();
        [DispId(0xab)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticIncidentWave();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xae)]
        bool CanAutoGenFSI();
        /// <summary>
        /// These three Does queries describe bodies and physics regions in the environment rather
        /// than permission to insert an item. They still follow the same parameterless bool
        /// pattern.
        /// </summary>
        [DispId(0xaf)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DoesEnvHaveBodiesWithoutPhysicsRegions();
        [DispId(0xb0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool DoesEnvHaveBodiesWithMultiplePhysicsRegions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xb1)]
        bool DoesPhysicsRegionHaveInvalidBodies();
        [DispId(0xb2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanAutoGenMaxwellSurfaces();
        [DispId(0xb3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowAcousticExcitationsMenuItems();
        [DispId(0xb4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowAcousticModelsMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xb5)]
        bool shouldShowMechanicalLoadsMenuItems();
        [DispId(0xb6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMechanicalSupportsMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xb7)]
        bool shouldShowMechanicalDirectFEMenuItems();
        /// <summary>
        /// HideStructuralSubMenu, HideThermalSubMenu and HideElectricSubMenu take no argument,
        /// unlike the two parameterised HideSubMenu members further down. Each returns the object's
        /// answer for its own menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xb8)]
        bool HideStructuralSubMenu();
        [DispId(0xb9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticSymmetryPlane();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xba)]
        bool shouldShowMechanicalConditionsMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xbb)]
        bool CanInsertLowReducedFrequency();
        [DispId(0xbc)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideThermalSubMenu();
        /// <summary>
        /// DispId 0x1ab (427) picks up the 0x1a_ run that stopped at 0x1aa, after a block of 0xb_
        /// ids declared in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1ab)]
        bool IsMechanicalTransientWithWBLSDYNA();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1ac)]
        bool CanInsertElementBirthAndDeath();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1ad)]
        bool CanInsertContactStepControl();
        [DispId(0x1ae)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanSyncAnalysisTimes();
        [DispId(0x1af)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMechanicalInertialLoadsMenuItems();
        [DispId(0x1b0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertStressResponseConstraint();
        [DispId(0x1b1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertBodyControl();
        [DispId(0x1b2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAMOverhangConstraint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1b3)]
        bool CanInsertTemperatureResponseConstraint();
        [DispId(0x1b4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanCreateExternalLoadSurfaceForceDensitiesForAllRPMs();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1b5)]
        bool CanInsertResponseConstraintCompliance();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1b6)]
        bool CanCreateExternalLoadVelocitiesForAllRPMs();
        /// <summary>
        /// DispId 440 is 0x1b8. The next member uses 0x1b9, so the run continues.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(440)]
        bool CanInsertSystemCouplingFSIFlag();
        [DispId(0x1b9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertResponseConstraintCenterOfGravity();
        [DispId(0x1ba)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertResponseConstraintIfNotLevelset();
        [DispId(0x1bb)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertPlasticHeating();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1bc)]
        bool CanInsertViscoelasticHeating();
        /// <summary>
        /// The integer is passed by value as a 32-bit signed value, and [In] adds nothing beyond
        /// that default. This declaration does not check or limit the value, so any int, including
        /// zero or a negative number, reaches the COM object unchanged, and the object decides what
        /// it means.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1bd)]
        bool HideSubMenuIfPhysicsNotPresent([In] int physicsType);
        [DispId(0x1be)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanCreateExternalLoadBodyForceDensitiesForAllRPMs();
        [DispId(0x1bf)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertResponseConstraintMomentOfInertia();
        [DispId(0x1c0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMechanicalProbeMenuItems();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c1)]
        bool shouldShowMechanicalProbeMenuItemsInCoupledPhysics();
        /// <summary>
        /// DispId 450 is 0x1c2. It sits between 0x1c1 above and 0x1c3 below.
        /// </summary>
        [DispId(450)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMenuItemsOnlyInThermalSinglePhysics();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c3)]
        bool shouldShowThermalMenuItemsInCoupledPhysics();
        [DispId(0x1c4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMenuItemsInCoupledPhysics();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c5)]
        bool CanInsertResponseConstraintCriterion();
        [DispId(0x1c6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalLoadGroupMELMEDEX();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c7)]
        bool CanInsertElectricCharge();
        [DispId(0x1c8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertSurfaceChargeDensity();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1c9)]
        bool CanInsertVolumeChargeDensity();
        [DispId(0x1ca)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMenuItemsInElectricChargePhysics();
        [DispId(0x1cb)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideElectricSubMenu();
        /// <summary>
        /// DispId 460 is 0x1cc. It falls in order between 0x1cb and 0x1cd.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(460)]
        bool shouldShowMenuItemsInElectricCondPhysics();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1cd)]
        bool CanInsertLimitBC();
        [DispId(0x1ce)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertImportedCFDPressure();
        [DispId(0x1cf)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsMechanicalTransientWithMELMEDEXMotion();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d0)]
        bool CanInsertVoltageCouplingCondition();
        [DispId(0x1d1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool shouldShowMenuItemsInCoupledPhysicsExceptHarmonicAndModal();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d2)]
        bool CanInsertGroundVoltage();
        [DispId(0x1d3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertResponseConstraintThermalCompliance();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d4)]
        bool CanInsertResponseConstraintDynamicCompliance();
        [DispId(0x1d5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertAcousticMassSourceRate();
        /// <summary>
        /// DispId 470 is 0x1d6. It falls between 0x1d5 and 0x1d7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(470)]
        bool CanInsertAcousticSurfaceAcceleration();
        [DispId(0x1d7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanInsertExternalRemoteLoadGroup();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d8)]
        bool CanInsertSubstructureDefinition();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x1d9)]
        bool shouldShowMechanicalMenuItemsForSubtructure();
        /// <summary>
        /// The last declared member takes the last vtable slot, so a new member must be appended
        /// after it to keep every earlier slot where the COM object expects it. Both parameters are
        /// int, so swapping physicsType and analysisType at a call site still compiles but sends
        /// the values into the wrong positions.
        /// </summary>
        [DispId(0x1da)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HideSubMenuIfPhysicsAndAnalysisPresent([In] int physicsType, [In] int analysisType);
    }
}
