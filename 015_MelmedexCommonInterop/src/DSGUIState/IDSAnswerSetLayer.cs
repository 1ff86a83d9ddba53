/*
 * Declares the managed view of a native COM dual interface whose methods each take either no
 * argument or a single integer and return a bool, so that managed code can query a native object
 * that implements it. A caller gets an instance by casting a COM object, which makes the runtime
 * call QueryInterface for the GUID below. Every call then goes into native code through the
 * runtime-generated wrapper; there is no managed implementation and no managed state. Each member
 * can be reached by its vtable slot, which is fixed by declaration order, or by its DispId through
 * IDispatch. Both the order of the declarations and each DispId value must therefore match the
 * native definition.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID that QueryInterface is asked for. If the native object does not
    /// answer for it, casting the COM object to this interface throws InvalidCastException instead
    /// of returning null. ComImport tells the runtime not to expect a managed implementation.
    /// InterfaceIsDual lays the members out after IUnknown's three slots and IDispatch's four, and
    /// also lets late-bound callers reach them by DispId.
    /// </summary>
    [Guid("a906dc8d-66d8-476c-b439-63f3f52bf1f0")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnswerSetLayer
    {
        /// <summary>
        /// As the first declared member, this takes vtable index 7, right after the seven IUnknown
        /// and IDispatch slots. PreserveSig is not set, so the runtime treats the native return as
        /// an HRESULT. A failing HRESULT is raised as an exception rather than turned into false.
        /// The bool comes back through the hidden retval parameter, and COM marshaling uses
        /// VARIANT_BOOL for it by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        bool IsResultSolved();
        /// <summary>
        /// The order of the DispId and MethodImpl attributes inside the brackets varies from member
        /// to member. The order has no effect in C#: only the position of the declaration and the
        /// DispId value matter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        bool CanSolve();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCalculateResults();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCalculateRemoteResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        bool IsSolving();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        bool IsActiveObjectSolving();
        /// <summary>
        /// The DispIds jump from 6 to 100 here. Decimal 100 equals 0x64, so the hex values that
        /// follow, 0x65 onward, continue the same run without a break.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertEquivalentStress();
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMaximumPrincipalStress();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertIntermediatePrincipalStress();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMinimumPrincipalStress();
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMaximumShearStress();
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertIntensityStress();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        bool CanInsertNormalStress();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        bool CanInsertShearStress();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        bool CanInsertPrincipalStressVector();
        /// <summary>
        /// Decimal 120 is 0x78. The previous member uses 0x6c, which is 108, so DispIds 109 through
        /// 119 are not used by any member of this interface.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertEquivalentStrain();
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMaximumPrincipalStrain();
        [DispId(0x7a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertIntermediatePrincipalStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
        bool CanInsertMinimumPrincipalStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        bool CanInsertMaximumShearStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
        bool CanInsertIntensityStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
        bool CanInsertNormalStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
        bool CanInsertShearStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
        bool CanInsertPrincipalStrainVector();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertThermalStrain();
        /// <summary>
        /// Decimal 130 is 0x82 and follows 0x81 directly. Mixing decimal and hex literals does not
        /// create a gap here.
        /// </summary>
        [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSolutionEquivalentPlasticStrain();
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSolutionEquivalentTotalStrain();
        [DispId(0x84), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSolutionEquivalentCreepStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        bool CanInsertStabilizationEnergy();
        /// <summary>
        /// Decimal 140 is 0x8c. The values 0x86 to 0x8b lie between this member and the one at
        /// 0x85, and none of them is assigned.
        /// </summary>
        [DispId(140), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertTotalDeformation();
        [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertDirectionalDeformation();
        [DispId(0x8e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)]
        bool CanInsertDeformationVector();
        /// <summary>
        /// Decimal 160 is 0xa0. The run that starts here ends at 0xa3, and the next value used is
        /// 180, which is 0xb4.
        /// </summary>
        [DispId(160), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertTotalHeatFlux();
        [DispId(0xa1), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertDirectionalHeatFlux();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)]
        bool CanInsertTemperature();
        [DispId(0xa3), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertHeatFluxVector();
        [DispId(180), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFatigueTool();
        [DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFatigueResults();
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertLifeAndDamageFatigueResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb7)]
        bool CanInsertFatigueGraphResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb8)]
        bool CanInsertLifeFatigueResults();
        [DispId(0xb9), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertDamageFatigueResults();
        /// <summary>
        /// The DispIds move from 0xb9 to 0xdd. Within the next few members, 0xde and 0xe7 are
        /// skipped.
        /// </summary>
        [DispId(0xdd), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertHarmonicToolResults();
        [DispId(0xdf), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddResultTracker();
        [DispId(0xe0), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertBeamTool();
        [DispId(0xe1), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertBeamToolResults();
        [DispId(0xe2), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddThermalResultTracker();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe3)]
        bool CanAddAutodynResultTracker();
        /// <summary>
        /// Decimal 230 is 0xe6. The values 0xe4 and 0xe5, which sit between this member and 0xe3 by
        /// number, are declared much further down. Their vtable slots are therefore far from this
        /// one, even though their DispIds are close.
        /// </summary>
        [DispId(230), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSolutionStepsResultChart();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe8)]
        bool CanInsertProbeResult();
        [DispId(240), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertShapeFinder();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(250)]
        bool CanInsertStressTool();
        [DispId(0xfb), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertStressToolResults();
        [DispId(0xfc), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSpringProbeResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfd)]
        bool CanInsertBearingProbeResult();
        /// <summary>
        /// Decimal 300 is 0x12c. The run that starts here stops at 0x12e, and the next member
        /// resumes at 0x136.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(300)]
        bool CanInsertContactTool();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12d)]
        bool CanInsertBoltTool();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12e)]
        bool CanInsertBoltToolResultTables();
        [DispId(0x136), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactFrictionalStress();
        [DispId(0x137), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactGap();
        /// <summary>
        /// No member uses 0x138, so this member, at 0x139, follows 0x137 with one value unused.
        /// Late-bound callers are not affected by a gap, because each DispId is looked up by its
        /// exact value.
        /// </summary>
        [DispId(0x139), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactPenetration();
        [DispId(0x13a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactPressure();
        [DispId(0x13b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactSlidingDistance();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13c)]
        bool CanInsertContactStatus();
        [DispId(0x14a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactToolResultTables();
        [DispId(0x14b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactToolResultTablesInitialInformation();
        [DispId(0x14c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactToolResultTablesInformation();
        [DispId(0x14d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertCintJint();
        /// <summary>
        /// Decimal 500 is 0x1f4. It directly precedes 0x1f5 on the next member, after a jump from
        /// 0x14d.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(500)]
        bool CanInsertConvergence();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f5)]
        bool CanInsertAlert();
        [DispId(0x1fa), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanWriteMelmedexInputFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fb)]
        bool CanExportToTextFile();
        /// <summary>
        /// Decimal 510 is 0x1fe. The values 0x1fc and 0x1fd are not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(510)]
        bool CanInsertTemplate();
        [DispId(0x228), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDownloadResults();
        [DispId(0x229), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsContactReactionsNoSolnComb();
        /// <summary>
        /// The value 0x22a is skipped between the previous member and this one.
        /// </summary>
        [DispId(0x22b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMagFlux();
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMagField();
        [DispId(0x22d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMagForce();
        [DispId(0x22e), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsJobManagementActive();
        /// <summary>
        /// The values 0x22f to 0x231 are not used. Further on, 0x234 is skipped as well.
        /// </summary>
        [DispId(0x232), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertElectricPotential();
        [DispId(0x233), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanStopSolve();
        [DispId(0x235), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertInductanceResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x236)]
        bool CanInsertFluxLink();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x237)]
        bool CanTrackSolution();
        [DispId(0x238), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertErrorStress();
        [DispId(0x239), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertThermalError();
        /// <summary>
        /// Decimal 570 is 0x23a. It fills the value between 0x239 and 0x23b without a gap.
        /// </summary>
        [DispId(570), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertCurrentDensity();
        /// <summary>
        /// The lower-case first letter is kept as declared. Binding through the vtable or by DispId
        /// does not depend on the name, but C# callers must use this exact casing.
        /// </summary>
        [DispId(0x23b), MethodImpl(MethodImplOptions.InternalCall)]
        bool canToggleContourVectorGraphics();
        [DispId(0x23c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertReactionTable();
        /// <summary>
        /// The values 0x23d and 0x23e are not used.
        /// </summary>
        [DispId(0x23f), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsAsyncJobSolving();
        [DispId(0x240), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMembraneStress();
        [DispId(0x241), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertBendingStress();
        [DispId(0x242), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanChangeUnits();
        [DispId(0x243), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFluid116FlowRate();
        /// <summary>
        /// The DispIds jump from 0x243 to 0x259, so the values between them are unassigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x259)]
        bool CanInsertTotalVelocity();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25a)]
        bool CanInsertDirectionalVelocity();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25b)]
        bool CanInsertTotalAcceleration();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25c)]
        bool CanInsertDirectionalAcceleration();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25d)]
        bool CanInsertErrorMagnetic();
        [DispId(0x25e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertElasticEnergy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25f)]
        bool CanReadMelmedexResultFile();
        /// <summary>
        /// DispIds 7 to 15 are declared here, after 0x25f, not beside 1 to 6. Their vtable slots
        /// come after CanReadMelmedexResultFile, so this block must stay in this position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        bool CanSolveForContextMenu();
        /// <summary>
        /// This block of DispIds 8 to 15 continues the small numbers that stopped at 6 near the top
        /// of the interface. It does not follow the vtable position of its neighbours.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        bool CanRetrieveResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        bool CanInsertGenPlaneStrain();
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertResponsePSDProbe();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertCustomResult();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertLinearizedStressResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        bool CanGenerateAdaptiveMesh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        bool CanImportFromTextFile();
        /// <summary>
        /// After this last member of the low block, the DispIds resume at 0x260, one past the 0x25f
        /// used before the block. The numbering of the high run is therefore unbroken apart from
        /// the inserted block.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        bool CanCalculateCurrentResultsForAysnc();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x260)]
        bool CanInsertElementalCSYS();
        [DispId(0x261), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertNodalCSYS();
        /// <summary>
        /// Decimal 610 is 0x262. It sits between 0x261 and 0x263.
        /// </summary>
        [DispId(610), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertNormalGasketPressure();
        [DispId(0x263), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertShearGasketPressure();
        [DispId(0x264), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertDAResult();
        [DispId(0x265), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInterruptSolve();
        [DispId(0x266), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCreateContourResultFromResult();
        [DispId(0x267), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertForceAndMomentProbeResult();
        /// <summary>
        /// The value 0x268 is not used, so this member follows 0x267 with one value skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x269)]
        bool CanInsertCampbellDiagram();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26a)]
        bool IsSuppressableSolTreeItemActive();
        [DispId(0x26b), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsActiveSuppressableSolTreeItemSuppressed();
        /// <summary>
        /// Decimal 620 is 0x26c. It lies between 0x26b and 0x26d.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(620)]
        bool CanInsertShellMembraneBendingStress140();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26d)]
        bool CanConvertToPathResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26e)]
        bool CanInsertFractureTool();
        /// <summary>
        /// The [In] int is copied to native code as a 32-bit signed value and is not copied back.
        /// This file does not define which values are valid. A value the native side rejects
        /// surfaces as whatever result or exception that side produces.
        /// </summary>
        [DispId(0x26f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFractureResults([In] int resultType);
        [DispId(0x270), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertDamageVariable();
        [DispId(0x271), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMaximumPreviousStrainEnergy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x272)]
        bool CanInsertMaxFailureCriteria();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x273)]
        bool CanInsertFiberTensileFailure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x274)]
        bool CanInsertFiberCompressiveFailure();
        [DispId(0x275), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMatrixTensileFailure();
        /// <summary>
        /// Decimal 630 is 0x276. It fills the value between 0x275 and 0x277.
        /// </summary>
        [DispId(630), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMatrixCompressiveFailure();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x277)]
        bool CanInsertDamageStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x278)]
        bool CanInsertFiberTensileDamageVariable();
        [DispId(0x279), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFiberCompressiveDamageVariable();
        [DispId(0x27a), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMatrixTensileDamageVariable();
        [DispId(0x27b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertMatrixCompressiveDamageVariable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27c)]
        bool CanInsertShearDamageVariable();
        [DispId(0x27d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertEnergyDissipatedPerUnitVolume();
        [DispId(0x27e), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDisconnectRSMJob();
        /// <summary>
        /// The values 0xe4 and 0xe5 are declared here, after 0x27e, not next to 0xe3. This member
        /// and the next therefore take the vtable slots that follow CanDisconnectRSMJob. Moving
        /// them beside their numeric neighbours would shift every slot after the point they leave.
        /// </summary>
        [DispId(0xe4), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAddContactCNDResultTracker();
        [DispId(0xe5), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCalculateTrackerResults();
        /// <summary>
        /// The value 0x283 is declared before 0x27f through 0x282, which come next. Vtable callers
        /// see this order, while late-bound callers see only the numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x283)]
        bool CanCalculateSelectedTrackerResult();
        [DispId(0x27f), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertCompositeFailureTool();
        /// <summary>
        /// Decimal 640 is 0x280. It continues from 0x27f on the previous member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(640)]
        bool CanPromoteToCompositeFailureCriteria();
        /// <summary>
        /// The uint parameter crosses as an unsigned 32-bit value. A value above int.MaxValue
        /// passes unchanged instead of turning negative.
        /// </summary>
        [DispId(0x281), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsSuppressableSolTreeItem([In] uint dsidVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x282)]
        bool CanInsertCompositeCriticalLayerResults();
        /// <summary>
        /// The value 0x29d appears here, between 0x282 and 0x284. Its numeric neighbours, 0x29c and
        /// 0x29e, are declared much later, so its slot and its DispId point to different places in
        /// the list.
        /// </summary>
        [DispId(0x29d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertCompositeSamplingPointResults();
        [DispId(0x284), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertResponsePSDTool();
        [DispId(0x285), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertResponsePSDProbe2();
        [DispId(0x286), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertExpansionSettings();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x287)]
        bool CanInsertBoltLoadReactionResult();
        /// <summary>
        /// The value 0x13d continues the run that ended at 0x13c near the middle of the interface.
        /// Its vtable slot, though, is here, between 0x287 and 0x288.
        /// </summary>
        [DispId(0x13d), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertContactHeatFlux();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x288)]
        bool CanInsertTopoOptResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x289)]
        bool CanInsertAcousticPressureResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28a)]
        bool CanAcousticTotalVelocityResult();
        [DispId(0x28b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanAcousticDirectionalVelocityResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28c)]
        bool CanInsertAcousticKineticEnergy();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28d)]
        bool CanInsertAcousticPotentialEnergy();
        /// <summary>
        /// Like CanInsertFractureResults, this takes a one-way 32-bit signed int. Only the native
        /// side decides which values lead to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28e)]
        bool CanAddResultPlotTracker([In] int resultType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x28f)]
        bool CanInsertAcousticFarFieldResult();
        [DispId(0x290), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertAcousticUnweightedSPLResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x291)]
        bool CanInsertAcousticWeightedSPLResult();
        [DispId(0x292), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertAcousticUnweightedFrequencyBandSPLResult();
        [DispId(0x293), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertAcousticWeightedFrequencyBandSPLResult();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x294)]
        bool CanAddLSDYNAResultTracker();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x295)]
        bool CanCreateResultsAtAllSets();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x296)]
        bool CanInsertAcousticTransmissionLoss();
        [DispId(0x297), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertAcousticAbsorptionCoefficient();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x298)]
        bool CanInsertAcousticReturnLoss();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x299)]
        bool CanInsertAcousticHarmonicToolResults();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29a)]
        bool CanResumePlotTrackersInRepository();
        [DispId(0x29b), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanPauseResultTrackers();
        /// <summary>
        /// The probeType argument is copied in as a 32-bit signed int and is not returned.
        /// </summary>
        [DispId(0x29c), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertFractureProbeResults([In] int probeType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29e)]
        bool CanInsertDiffuseSoundAcousticTransmissionLoss();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29f)]
        bool CanInsertEquivalentRadiatedPower();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a0)]
        bool CanInsertEquivalentRadiatedPowerLevel();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a1)]
        bool CanInsertLattOptResults();
        [DispId(0x2a2), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertVolume();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a3)]
        bool CanInsertVolumeProbe();
        [DispId(0x2a4), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertEquivalentRadiatedPowerWat();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a5)]
        bool CanInsertEquivalentRadiatedPowerLevelWat();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a6)]
        bool CanExportToSoundPro();
        [DispId(0x2a7), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSolutionAccumulatedEquivalentPlasticStrain();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a8)]
        bool CanInsertAcousticFarFieldSoundPowerLevelWat();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a9)]
        bool CanInsertAcousticFarFieldSPLMicWat();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2aa)]
        bool CanExportToWAVFile();
        [DispId(0x2ab), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertSTLSmoothing();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2ac)]
        bool CanInsertTopoCriterion();
        /// <summary>
        /// The lower-case first letter is kept as declared. C# callers must use this exact casing,
        /// even though the name does not affect the slot or the DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2ad)]
        bool isSimulationTypeExplicit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2ae)]
        bool CanInsertElectricProbeResults();
        /// <summary>
        /// The value 0x2b0 is declared before 0x2af. The vtable order here is 0x2b0, 0x2b1, 0x2af,
        /// 0x2b2, not numeric order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b0)]
        bool CanInsertScriptDefinedResult();
        [DispId(0x2b1), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertLinePressure();
        /// <summary>
        /// The value 0x2af is placed after 0x2b1, so its slot follows CanInsertLinePressure.
        /// Swapping it with its numeric neighbours would change which native method vtable callers
        /// reach.
        /// </summary>
        [DispId(0x2af), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanShowKNMS();
        [DispId(0x2b2), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanInsertExtraMesh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b3)]
        bool CanExportToSoundProBeta();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b4)]
        bool CanExportToWAVFileBeta();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b5)]
        bool CanRelinkResultFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b6)]
        bool CanReloadResultFile();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b7)]
        bool IsSimulationTypeSubstructureGeneration();
        /// <summary>
        /// As the last declared member, this takes the highest vtable slot. A member declared after
        /// it would need a matching native slot at the same position. Inserting one anywhere
        /// earlier would shift every later slot, and vtable callers would reach the wrong native
        /// methods.
        /// </summary>
        [DispId(0x2b8), MethodImpl(MethodImplOptions.InternalCall)]
        bool CanCheckDCSJobStatus();
    }
}
