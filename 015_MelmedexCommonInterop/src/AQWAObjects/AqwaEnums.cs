/*
 * Declares the int-backed enumerations used by this namespace for units, program choice,
 * initialisation kinds, wave, wind, current, mesh, joint and load settings, and result-type codes.
 * None of them carries a Flags attribute, so each value is a single choice, not a bit set. Most
 * members take their value from position, counting up from zero; a few enums set explicit starts
 * of -2, -1, 1, 200 or 310. Because values follow declaration order, inserting, removing or
 * reordering a member renumbers every later member for any code that stores, casts or passes these
 * as integers.
 */
namespace Melmedex.Common.Interop.AQWAObjects {

    /// <summary>
    /// Values run AQWAkm=0 to AQWAInch=5, and default(KAQWALengthUnit) is AQWAkm, so an unset field
    /// holds that member rather than an invalid value.
    /// </summary>
    public enum KAQWALengthUnit { AQWAkm, AQWAm, AQWAcm, AQWAmm, AQWAFeet, AQWAInch }

    /// <summary>
    /// Eight members, AQWAg=0 to AQWAslinch=7; casting an int outside 0..7 still compiles and
    /// yields an unnamed value, which Enum.IsDefined can reject.
    /// </summary>
    public enum KAQWAMassUnit { AQWAg, AQWAkg, AQWAtonnes, AQWAlb, AQWAton_UK, AQWAslug, AQWAkslug, AQWAslinch }

    /// <summary>
    /// Values run 0 to 7 in declared order, and the default is MechnicalUnit_m_kg_N_s_V_A.
    /// </summary>
    public enum KAQWAMechanicalUnits { MechnicalUnit_m_kg_N_s_V_A, MechnicalUnit_cm_g_dyne_s_V_A, MechnicalUnit_mm_kg_N_s_mV_mA, MechnicalUnit_mm_t_N_s_mV_mA, MechnicalUnit_mm_dat_N_s_mV_mA, MechnicalUnit_um_kg_uN_s_V_mA, MechnicalUnit_ft_lbm_lbf_F_s_V_A, MechnicalUnit_in_lbm_lbf_F_s_V_A }

    /// <summary>
    /// Every member is numbered implicitly by position from KOnProjectResume=0, so each member's
    /// integer equals the count of members declared before it. Adding a member anywhere except the
    /// end shifts every later number, while appending leaves existing numbers unchanged. Graph,
    /// wind, wave, cable, result and input kinds all share this single numbering, so an integer
    /// alone does not show its group without a lookup by member.
    /// </summary>
    public enum KAQWAInit { KOnProjectResume, KPartAxesInit, KJointAxesInitTarget, KFenderAxesInit, KFenderContactAxesInit, KAdditionalStiffnessMatrix, KDampingMatrix, KAddedMassMatrix, KGraphDiffFK_Phase_Freq, KGraphDiffFK_Phase_Dir, KGraphDiffFK_Phase_FreqDir, KGraphDiffFK_ForceMoment_Freq, KGraphDiffFK_ForceMoment_Dir, KGraphDiffFK_ForceMoment_FreqDir, KGraphDiff_Phase_Freq, KGraphDiff_Phase_Dir, KGraphDiff_Phase_FreqDir, KGraphDiff_ForceMoment_Freq, KGraphDiff_ForceMoment_Dir, KGraphDiff_ForceMoment_FreqDir, KGraphFK_Phase_Freq, KGraphFK_Phase_Dir, KGraphFK_Phase_FreqDir, KGraphFK_ForceMoment_Freq, KGraphFK_ForceMoment_Dir, KGraphFK_ForceMoment_FreqDir, KGraphRAO_Phase_Freq, KGraphRAO_Phase_Dir, KGraphRAO_Phase_FreqDir, KGraphRAO_DistanceRotation_Freq, KGraphRAO_DistanceRotation_Dir, KGraphRAO_DistanceRotation_FreqDir, KGraphRadDamp_ForceMoment_Freq, KGraphAddMass_ForceMoment_Freq, KGraphSteadyDrift_ForceMoment_Freq, KGraphSteadyDrift_ForceMoment_Dir, KGraphSteadyDrift_ForceMoment_FreqDir, KGraphAbsQTF_ForceMoment_Freq, KGraphAbsQTF_ForceMoment_FreqFreq, KGraphAbsQTF_Phase_Freq, KGraphAbsQTF_Phase_FreqFreq, KGraphDiffQTF_ForceMoment_Freq, KGraphDiffQTF_ForceMoment_FreqFreq, KGraphDiffQTF_Phase_Freq, KGraphDiffQTF_Phase_FreqFreq, KGraphSFBMStatic_All, KGraphSFBMStatic_Z, KGraphSFBMRAO_Phase_FreqDir, KGraphSFBMRAO_Phase_FreqPos, KGraphSFBMRAO_Phase_DirPos, KGraphSFBMRAO_ForceMoment_FreqDir, KGraphSFBMRAO_ForceMoment_FreqPos, KGraphSFBMRAO_ForceMoment_DirPos, KGraphSFBMRAO_Phase_Freq, KGraphSFBMRAO_Phase_Pos, KGraphSFBMRAO_Phase_Dir, KGraphSFBMRAO_ForceMoment_Freq, KGraphSFBMRAO_ForceMoment_Pos, KGraphSFBMRAO_ForceMoment_Dir, KGraphSplittingForces_ForceMoment_Freq, KGraphSplittingForces_ForceMoment_Dir, KGraphSplittingForces_ForceMoment_FreqDir, KGraphSplittingForces_Phase_Freq, KGraphSplittingForces_Phase_Dir, KGraphSplittingForces_Phase_FreqDir, KGraphPosition_ActualResponse, KGraphPosition_LowFrequencyResponse, KGraphPosition_WaveFrequencyResponse, KGraphPosition_RAOBasedResponse, KGraphVelocity_ActualResponse, KGraphVelocity_LowFrequencyResponse, KGraphVelocity_WaveFrequencyResponse, KGraphVelocity_RAOBasedResponse, KGraphAcceleration_ActualResponse, KGraphAcceleration_LowFrequencyResponse, KGraphAcceleration_WaveFrequencyResponse, KGraphAcceleration_RAOBasedResponse, KGraphForce_AllForces, KGraphForce_MooringOnly, KGraphForce_ArticulationOnly, KGraphForce_GyroscopicOnly, KGraphForce_DiffractionOnly, KGraphForce_LinearDampingOnly, KGraphForce_MorisionDragOnly, KGraphForce_DriftOnly, KGraphForce_FKOnly, KGraphForce_GravityOnly, KGraphForce_CurrentDragOnly, KGraphForce_WaveInertiaOnly, KGraphForce_HydrostaticOnly, KGraphForce_WindOnly, KGraphForce_SlamOnly, KGraphForce_PointOnly, KGraphForce_YawDragOnly, KGraphForce_SlenderBodyOnly, KGraphForce_RadiationOnly, KGraphForce_FluidMomentumOnly, KGraphForce_FluidGyroscopicOnly, KGraphForce_ExternalOnly, KGraphForce_LWaveDriftDampingOnly, KGraphArticulation, KGraphCable_Forces, KGraphCable_SectionTension, KGraphTimeStepError, KToTempFile, KToFile, KFromFile, KWindConstant, KWindTimeImport, KWindTimeBlank, KWindOchiShin, KWindAPI, KWindNPD, KWindISO, KWindUser, KWaveJonswapHs, KWaveJonswapAlpha, KWavePiersonMoskowitz, KWaveTimeImport, KWaveUserSpectrum, KStrFrcBlank, KStrFrcFile, KCableStrStrLinear, KCableStrStrPolynominal, KCableStrStrSteelWire, KCableStrStrCatenary, KCableStrPntLinear, KCableStrPntPolynominal, KCableStrPntSteelWire, KCableStrPntCatenary, KCableJointBuoyancy, KCableJointClumpWt, KWindForceCoefficientMatrix, KCurrentForceCoefficientMatrix, KConnectionStiffnessMatrix, KConnectionPtGeom, KConnectionPtPart, KCableSection, KJointDefault, KFenderDefault, KPointForceDefault, KWaveRegularDefault, KGraphFender_Forces, KJointAxesInitContact, KWaveGauss, KGraphRAO_Drag_Phase_Freq, KGraphRAO_Drag_Phase_Dir, KGraphRAO_Drag_Phase_FreqDir, KGraphRAO_Drag_DistanceRotation_Freq, KGraphRAO_Drag_DistanceRotation_Dir, KGraphRAO_Drag_DistanceRotation_FreqDir, KGraphTubeDrag_Phase_Freq, KGraphTubeDrag_Phase_Dir, KGraphTubeDrag_Phase_FreqDir, KGraphTubeDrag_ForceMoment_Freq, KGraphTubeDrag_ForceMoment_Dir, KGraphTubeDrag_ForceMoment_FreqDir, KGraphTotalForceDrag_Phase_Freq, KGraphTotalForceDrag_Phase_Dir, KGraphTotalForceDrag_Phase_FreqDir, KGraphTotalForceDrag_ForceMoment_Freq, KGraphTotalForceDrag_ForceMoment_Dir, KGraphTotalForceDrag_ForceMoment_FreqDir, KIrregularWaveGroup, KCurrentVarying, KCableFailureInit, KCableWinchInit, KCablePntPntLinear, KGraphFer_Spectra, KGraphFer_MotionRAO, KGraphFer_ForceResponse, KGraphFer_PositionResponse, KGraphFer_VelocityResponse, KGraphFer_AccelerationResponse, KGraphFer_ConstraintReaction, KGraphFer_MooringRAO, KGraphFer_TransferFunction, KGraphFer_FenderRAO, KResultsPressuresMotions, KGraphLib_IterationStepError, KResultsTimeHistoryMotions, KResultsIterationMotions, KStartingPositions, KResultsAnimation, KResultsFerStatistics, KFixedPtForStartPos, KJointForStartPos, KGraph2D, KGraph3D, KGraphForce_RollDampingOnly, KResultsStabModes, KGraphWaveSurfaceElevation, KAxesForLineBody, KTetherSection, KCableStrPntTether, KGraphTether_NodePos, KGraphTether_NodeVel, KGraphTether_NodeAcc, KGraphTether_NodalTension, KGraphTether_WallTension, KGraphTether_ShearStress, KGraphTether_MaxBending, KGraphTether_MinBending, KGraphTether_VonMises, KGraphTether_YBending, KResultsTimeStatistics, KWaveFrequencyInit, KCurrentConstant, KCurrentNonDim, KMorisonHullDragMatrix, KDeactivatedFreedom, KResultsHydrostatics, KPointMass, KPointBuoyancy, KDisc, KMeshSizing, KMeshInfCtrl, KMeshPinchCtrl, KComment, KFigure, KCurrentGenerated, KNonLinearRollDampingInit, KYawRateDragInit, KLineBodyDataInit, KBeamSectionInit, KGraphFender_Motions, KGraphTether_SectionTension, KGraphTether_ElementSFBM, KGraphTether_AttachmentSFBM, KGraphTether_AttachmentTension, KIrregWaveGroupInit, KWaveDirectionInit, KDistributedMass, KDistributedMassFile, KBodyInitDiffractingSurface, KBodyInitNonDiffractingSurface, KBodyInitVLID, KBodyInitILID, KBodyInitTUBE, KBodyInitSTUB, KInternalTank, KPreSolvePythonScript, KPostSolvePythonScript, KResultsInternalTankPressures, KResultsTimeDomainPressures, KInputDiffFK_ForceMoment, KInputDiffFK_Phase, KInputDiff_ForceMoment, KInputDiff_Phase, KInputFK_ForceMoment, KInputFK_Phase, KInputRAO_DistanceRotation, KInputRAO_Phase, KInputRAO_Drag_DistanceRotation, KInputRAO_Drag_Phase, KInputTubeDrag_ForceMoment, KInputTubeDrag_Phase, KInputTotalForceDrag_ForceMoment, KInputTotalForceDrag_Phase, KInputRadDamp_ForceMoment, KInputAddMass_ForceMoment, KInputSFBMStatic_All, KInputSFBMRAO_ForceMoment, KInputSFBMRAO_Phase, KInputSplittingForces_ForceMoment, KInputSplittingForces_Phase, KInputSteadyDrift_ForceMoment, KInputAbsQTF_ForceMoment, KInputAbsQTF_Phase, KInputDiffQTF_ForceMoment, KInputDiffQTF_Phase, KWaveOchiHubble, KWaveBretschneider, KWaveTMA, KGraphForce_ManeuveringForce, KConnectionsInit }

    /// <summary>
    /// AQWALine=0 through AQWAWave=5; the default is AQWALine.
    /// </summary>
    public enum KAQWAProgramName { AQWALine, AQWALibrum, AQWAFer, AQWANaut, AQWADrift, AQWAWave }

    /// <summary>
    /// Values run 0..6, and combined states are members of their own: AQWAGreenState (2) |
    /// AQWAYellowState (4) gives 6, which is AQWABlackState, not AQWAYellowAndGreenState (3), so a
    /// combined state must be picked by name.
    /// </summary>
    public enum KAQWAIconState { AQWANoStateIcon, AQWABlueState, AQWAGreenState, AQWAYellowAndGreenState, AQWAYellowState, AQWAOrangeState, AQWABlackState }

    /// <summary>
    /// AQWANoPickMode=0 is the default, mesh modes take 1..3 and geometry modes 4..8, so a range
    /// test such as value &gt;= AQWAGeometryVertex matches only geometry modes while this order
    /// holds.
    /// </summary>
    public enum KAQWAPickMode { AQWANoPickMode, AQWAMeshNode, AQWAMeshEdge, AQWAMeshElement, AQWAGeometryVertex, AQWAGeometryLine, AQWAGeometrySurface, AQWAGeometryBody, AQWAGeometryPart }

    /// <summary>
    /// Setting AQWANoDistribution to -1 makes the rest start at zero: Unit=0, Trapz=1, Manual=2,
    /// Circle=3. The default is therefore AQWAUnit, and the no-distribution case has to be assigned
    /// explicitly.
    /// </summary>
    public enum KAQWADistributionType { AQWANoDistribution = -1, AQWAUnit, AQWATrapz, AQWAManual, AQWACircle }

    /// <summary>
    /// AQWAMeshTotal is last with value 7, which equals the count of the seven members before it;
    /// adding a member ahead of it raises it by one.
    /// </summary>
    public enum KAQWAMeshProperty { AQWAMeshDiffracting, AQWAMeshNonDiffracting, AQWAMeshLineBody, AQWAMeshFieldPoint, AQWAMeshLidDiffracting, AQWAMeshTankDiffracting, AQWAMeshTankNonDiffracting, AQWAMeshTotal }

    /// <summary>
    /// Three members, 0..2, with AutomaticMeshing as the default.
    /// </summary>
    public enum KAQWAMesherType { AutomaticMeshing, SurfaceOnly_ICEM, Combined_DSMesher }

    /// <summary>
    /// AQWAPreAnalysisCheckOK is 0 and also the default, while every error member is positive, from
    /// AQWANumberOfDirectionsError=1 to AQWAInvalidNumberOfCores=23, so a test against zero
    /// separates success from every named error.
    /// </summary>
    public enum KAQWAPreAnalysisCheck { AQWAPreAnalysisCheckOK, AQWANumberOfDirectionsError, AQWANumberOfFrequencyError, AQWAFrequencyRangeError, AQWANoStructuresSelectedError, AQWATooManyIrregularWavesError, AQWAInappropriateIrregularWavesError, AQWATooManyRegularWavesError, AQWAInappropriateRegularWavesError, AQWATooManyStiffnessMatrix, AQWATooManyAddedMassMatrix, AQWATooManyAddedDampingMatrix, AQWATooManyCurrentsError, AQWATooManyWindsError, AQWATooManyCurrentCoefficients, AQWATooManyWindCoefficients, AQWATooManyDirectionsInCoefficients, AQWAFenderJoiningSameStructError, AQWAFenderFloatingOmniError, AQWAFenderFloatingHorizPlaneError, AQWAConnectionNotGreenState, AQWAAnalysisNotReady, AQWAGeometryParametersIncorrect, AQWAInvalidNumberOfCores }

    /// <summary>
    /// KRRTRelative=0 is the default.
    /// </summary>
    public enum KResultReferenceType { KRRTRelative, KRRTAbsolute }

    /// <summary>
    /// Values 0..2; the default is KAQWAWindVelocityTypeFixedHeight.
    /// </summary>
    public enum KAQWAWindVelocityType { KAQWAWindVelocityTypeFixedHeight, KAQWAWindVelocityTypeSeaSurface, KAQWAWindVelocityTypeSurfaceSeaAndFixed }

    /// <summary>
    /// KAQWACurrentProfileConstant=0 is the default.
    /// </summary>
    public enum KAQWACurrentProfile { KAQWACurrentProfileConstant, KAQWACurrentProfileVaryingLinear, KAQWACurrentProfileVaryingInputFile }

    public enum KAQWAWindVelSeasurf { KAQWAgiven, KAQWAcalculated }

    /// <summary>
    /// KAQWAWindNone is last at 4, so default(KAQWAWindType) is KAQWAWindJonswapHs and the no-wind
    /// case must be set explicitly.
    /// </summary>
    public enum KAQWAWindType { KAQWAWindJonswapHs, KAQWAWindJonswapAlpha, KAQWAWindPiersonMoskowitz, KAQWAWindUser, KAQWAWindNone }

    /// <summary>
    /// PhaseZero=0, PhaseNinety=1, PhaseCustom=2, PhaseSequence=3; the integer is the position, not
    /// the angle in the name.
    /// </summary>
    public enum KAQWAPhasePosition { PhaseZero, PhaseNinety, PhaseCustom, PhaseSequence }

    /// <summary>
    /// KAQWAWaveRegularModified=0 is the default.
    /// </summary>
    public enum KAQWAWaveType { KAQWAWaveRegularModified, KAQWAWaveRegularAiry, KAQWAWaveImportFile }

    /// <summary>
    /// AQWARWStokes2nd=0 is the default, and AQWARWAiry is 1.
    /// </summary>
    public enum KAQWARegWaveType { AQWARWStokes2nd, AQWARWAiry }

    /// <summary>
    /// KAQWARunConditionDidNotRunYet is last at 2, so an unset field holds
    /// KAQWARunConditionGenerateOnly (0), not the did-not-run member.
    /// </summary>
    public enum KAQWARunCondition { KAQWARunConditionGenerateOnly, KAQWARunConditionAnalyse, KAQWARunConditionDidNotRunYet }

    public enum KAQWAAnalysisMode { KAQWAAnalysisModeBatch, KAQWAAnalysisModeInteractive }

    /// <summary>
    /// AQWAPLTVersionUndef=0 is the default; the others are 1, 2 and 3 by position, so
    /// AQWAPLTVersion179 has the integer 2, not 179.
    /// </summary>
    public enum KAQWAPLTVersion { AQWAPLTVersionUndef, AQWAPLTVersion120, AQWAPLTVersion179, AQWAPLTVersion190 }

    /// <summary>
    /// The both-formats case is its own member, 2; Binary (0) | Text (1) gives 1, which is Text,
    /// not TextAndBinary.
    /// </summary>
    public enum KAQWAStatisticsFileOption { KAQWAStatisticsFileBinary, KAQWAStatisticsFileText, KAQWAStatisticsFileTextAndBinary }

    /// <summary>
    /// KAQWATimeDomainMethodFFT=0 is the default.
    /// </summary>
    public enum KAQWATimeDomainMethod { KAQWATimeDomainMethodFFT, KAQWATimeDomainMethodRungeKutta }

    /// <summary>
    /// Values run Free=0, Lock=1, Include=2.
    /// </summary>
    public enum KAQWATimeDomainArticulation { KAQWATimeDomainArticulationFree, KAQWATimeDomainArticulationLock, KAQWATimeDomainArticulationInclude }

    /// <summary>
    /// Exclude=0 is the default, so cable dynamics are left out unless set.
    /// </summary>
    public enum KAQWATimeDomainCableDynamics { KAQWATimeDomainCableDynamicsExclude, KAQWATimeDomainCableDynamicsInclude }

    /// <summary>
    /// Numbering starts at 1: IncludeBilgeOnly=1, IncludeSimpleCoeffOnly=2, Include=3.
    /// default(KAQWANLDamping) is 0, which names no member. Here 1 | 2 gives 3,
    /// AQWANLDampingInclude, even though the type has no Flags attribute.
    /// </summary>
    public enum KAQWANLDamping { AQWANLDampingIncludeBilgeOnly = 1, AQWANLDampingIncludeSimpleCoeffOnly, AQWANLDampingInclude }

    public enum KAQWANLBilgeType { AQWANLVortexShedding, AQWANLBilgeKeel }

    /// <summary>
    /// AQWALongCrested=0 is the default.
    /// </summary>
    public enum KAQWAIWSpreadingFunction { AQWALongCrested, AQWACosN, AQWACarpet }

    public enum KAQWARNDDType { AQWADefinedByLineBody, AQWAReynoldsDependent }

    /// <summary>
    /// Values are Programcontrolled=0, StartOnly=1, FinishOnly=2, UserDefined=3.
    /// </summary>
    public enum KAQWAIWRangeControl { AQWAIWRangeProgramcontrolled, AQWAIWRangeUserDefined_StartOnly, AQWAIWRangeUserDefined_FinishOnly, AQWAIWRangeUserDefined }

    /// <summary>
    /// Nine members, 0..8. KAQWAIWCrossSwellSpectrum puts AQWAIWXNone first, so AQWAIWXJonswapHs
    /// there is 1 while AQWAIWJonswapHs here is 0; a direct int cast between the two types shifts
    /// by one.
    /// </summary>
    public enum KAQWAIWType { AQWAIWJonswapHs, AQWAIWJonswapAlpha, AQWAIWPiersonMoskowitz, AQWAIWUserTH, AQWAIWUserSpectra1D, AQWAIWGauss, AQWAIWOchiHubble, AQWAIWBretschneider, AQWAIWTMA }

    /// <summary>
    /// AQWAIWXNone=0 is the default, and AQWAIWXGaussian is 4.
    /// </summary>
    public enum KAQWAIWCrossSwellSpectrum { AQWAIWXNone, AQWAIWXJonswapHs, AQWAIWXJonswapAlpha, AQWAIWXPiersonMoskowitz, AQWAIWXGaussian }

    /// <summary>
    /// Unit=0, Trapz=1, Manual=2, the same integers as AQWAUnit, AQWATrapz and AQWAManual in
    /// KAQWADistributionType, because that type begins at -1.
    /// </summary>
    public enum KAQWAIWSubDirectionWeighting { AQWASubWeightsUnit, AQWASubWeightsTrapz, AQWASubWeightsManual }

    /// <summary>
    /// This type, KAQWAIWGRampingMethod and KAQWARWRampingMethod share the order
    /// ProgramControlled=0, UserDefined=1, None=2, so members in the same position hold the same
    /// integer.
    /// </summary>
    public enum KAQWAIWRampingMethod { AQWAIWProgramControlled, AQWAIWUserDefined, AQWAIWNone }

    public enum KAQWAIWGRampingMethod { AQWAIWGProgramControlled, AQWAIWGUserDefined, AQWAIWGNone }

    public enum KAQWARWRampingMethod { AQWARWProgramControlled, AQWARWUserDefined, AQWARWNone }

    /// <summary>
    /// AQWAMassI=0 is the default.
    /// </summary>
    public enum KAQWAMassInertiaDefinition { AQWAMassI, AQWAMassK }

    /// <summary>
    /// AQWALineGeomUnknown is -1, so RECT=0 and the rest count up to MESH=11; the default is RECT,
    /// not Unknown.
    /// </summary>
    public enum KAQWALineGeomType { AQWALineGeomUnknown = -1, AQWALineGeomRECT, AQWALineGeomCHAN, AQWALineGeomZ, AQWALineGeomI, AQWALineGeomL, AQWALineGeomT, AQWALineGeomHATS, AQWALineGeomHREC, AQWALineGeomCSOLID, AQWALineGeomCTUBE, AQWALineGeomASEC, AQWALineGeomMESH }

    /// <summary>
    /// AQWAMassPoint=0 is the default.
    /// </summary>
    public enum KAQWAMassType { AQWAMassPoint, AQWAMassDistributed }

    /// <summary>
    /// HTypeNone=-2 and HTypeInvalid=-1 push HDFWaveExcitement to 0, which makes it the default.
    /// The members ending in Phase come after HTRTetherSFBM, so each one is numerically far from
    /// the member it shares a name with.
    /// </summary>
    public enum KAQWAHDFType { HTypeNone = -2, HTypeInvalid = -1, HDFWaveExcitement, HDFFroudeKrylov, HDFDiffraction, HDFRAO, HDFRadiationDamping, HDFAddedMass, HDFSteadyDrift, HDFQTFAbsolute, HDFQTFDifference, HDFSFBMStatic, HDFSFBMRAO, HDFSplittingForces, HTRPosition, HTRVelocity, HTRAcceleration, HTRForce, HTRArticulation, HTRCable, HTRTimeStepError, HTRFenderForce, HDFRAOPlusDrag, HDFLinearDragExcitingForce, HDFTotalExcitingForce, HDFLinearizedDragDamping, HFerWaveSpectra, HFerMotionRAO, HFerForceSpectra, HFerPosSpectra, HFerVelSpectra, HFerAccSpectra, HFerArticulation, HFerCable, HFerTransFn, HFerFender, HTRWaveSurfaceElevation, HFerSignificantMotions, HTRTetherPos, HTRTetherVel, HTRTetherAcc, HTRTetherTension, HTRTetherStress, HTRIterationStepError, HTRFenderMotion, HTRTetherSFBM, HDFWaveExcitementPhase, HDFFroudeKrylovPhase, HDFDiffractionPhase, HDFRAOPhase, HDFQTFAbsolutePhase, HDFQTFDifferencePhase, HDFSFBMRAOPhase, HDFSplittingForcesPhase, HDFRAOPlusDragPhase, HDFLinearDragExcitingForcePhase, HDFTotalExcitingForcePhase }

    /// <summary>
    /// The same -2/-1 scheme puts HDFSubX at 0, so it is the default. Subtypes for several result
    /// families share this one numbering.
    /// </summary>
    public enum KAQWAHDFSubType { HSubTypeNone = -2, HSubTypeInvalid = -1, HDFSubX, HDFSubY, HDFSubZ, HDFSubRX, HDFSubRY, HDFSubRZ, HDFSubFarField, HDFSubNearField, HDFSubReal, HDFSubImaginary, HDFSubCombined, HDFSubZOnly, HDFSubAll, HTRSubActualResponse, HTRSubLowFrequencyResponse, HTRSubWaveFrequencyResponse, HTRSubRAOBasedResponse, HTRSubAllForces, HTRSubMooringOnly, HTRSubArticulationOnly, HTRSubGyroscopicOnly, HTRSubDiffractionOnly, HTRSubLinearDampingOnly, HTRSubMorisionDragOnly, HTRSubDriftOnly, HTRSubFKOnly, HTRSubGravityOnly, HTRSubCurrentDragOnly, HTRSubWaveInertiaOnly, HTRSubHydrostaticOnly, HTRSubWindOnly, HTRSubSlamOnly, HTRSubPointOnly, HTRSubYawDragOnly, HTRSubSlenderBodyOnly, HTRSubRadiationOnly, HTRSubFluidMomentumOnly, HTRSubFluidGyroscopicOnly, HTRSubLWaveDriftDampingOnly, HTRSubExternalOnly, HTRSubCableForce, HTRSubCableSectionTension, HTRSubFenderForce, HTRSubRollDampingOnly, HTRSubTetherNodalTension, HTRSubTetherWallTension, HTRSubTetherShearStress, HTRSubTetherMaxBending, HTRSubTetherMinBending, HTRSubTetherVonMises, HTRSubTetherYBending, HTRSubTetherSectionTension, HTRSubTetherElementSFBM, HTRSubTetherAttachmentSFBM, HTRSubTetherAttachmentTension, HTRSubManeuveringForce }

    /// <summary>
    /// HDFCompX through HDFCompRZ take 0..5, and HDFCompTension is 6; the default is HDFCompX.
    /// </summary>
    public enum KAQWAHDFComponent { HCompNone = -2, HCompInvalid = -1, HDFCompX, HDFCompY, HDFCompZ, HDFCompRX, HDFCompRY, HDFCompRZ, HDFCompTension, HDFCompAnchorUplift, HDFCompLaidLength, HDFFenderTotalForce, HDFFenderCompression, HDFFenderElasticForce, HDFFenderDampingForce, HDFFenderFrictionForce, HDFFenderHorizontalMovement, HDFFenderUpwardMovement, HDFCompArticLocalX, HDFCompArticLocalY, HDFCompArticLocalZ, HDFCompArticLocalRX, HDFCompArticLocalRY, HDFCompArticLocalRZ, HDFCompShipLocalX, HDFCompShipLocalY, HDFCompShipLocalZ, HDFCompShipLocalRX, HDFCompShipLocalRY, HDFCompShipLocalRZ, HDFCompResultant }

    /// <summary>
    /// HNullResultBasis2D=-1, so HDvsFrequency=0 is the default and HRvsFrequency is 4.
    /// </summary>
    public enum KAQWAHDFResultBasis2D { HNullResultBasis2D = -1, HDvsFrequency, HDvsDirection, HDvsPosition, HRvsTime, HRvsFrequency }

    /// <summary>
    /// HNullResultBasis3D=-1, so HDvsFreqDir=0 is the default and HDvsPosnFreq is 3.
    /// </summary>
    public enum KAQWAHDFResultBasis3D { HNullResultBasis3D = -1, HDvsFreqDir, HDvsFreqFreq, HDvsPosnDir, HDvsPosnFreq }

    public enum KAQWAOUDisplayType { KOUModel, KOUMesh, KOUProperties }

    /// <summary>
    /// AQWAJBallAndSocket=0 is the default, and AQWAJRigid is 3.
    /// </summary>
    public enum KAQWAJointType { AQWAJBallAndSocket, AQWAJUniversal, AQWAJHinged, AQWAJRigid }

    public enum KAQWAJointConnectionType { AQWAJointStrStr, AQWAJointAnchorStr }

    /// <summary>
    /// AQWAJointForcesInGlobal=0 is the default.
    /// </summary>
    public enum KAQWAJointForcesAxes { AQWAJointForcesInGlobal, AQWAJointForcesInLocalArtic, AQWAJointForcesInLSA }

    public enum KAQWANeutralAxisPosDef { AQWANeutralAxisCoG, AQWANeutralAxisManual }

    public enum KAQWANeutralAxis { AQWANeutralAxisX, AQWANeutralAxisY, AQWANeutralAxisZ }

    /// <summary>
    /// AQWALocal=0 and AQWAGlobal=1.
    /// </summary>
    public enum KAQWALocalGlobal { AQWALocal, AQWAGlobal }

    public enum KAQWALineType { AQWALineTube, AQWALineStub }

    /// <summary>
    /// AQWAWtrMovement is set to 200, so the next members count up through
    /// AQWAStrPanelPressureAmp=207. AQWAItankPanelPressureReal restarts at 310, and Imag is 311.
    /// Zero and the integers 208..309 name no member, so default(KAQWAMeshResultType) is not a
    /// member.
    /// </summary>
    public enum KAQWAMeshResultType { AQWAWtrMovement = 200, AQWAWtrAmplitude, AQWAStrMovement, AQWAStrAirGap, AQWAStrNodalPressure, AQWAStrPanelPressure, AQWAStrNodalPressureAmp, AQWAStrPanelPressureAmp, AQWAItankPanelPressureReal = 310, AQWAItankPanelPressureImag }

    /// <summary>
    /// Numbering starts at 1 and alternates Abs and Rel, so Abs members are odd (1, 3, 5) and Rel
    /// members are even (2, 4, 6). The default value 0 names no member.
    /// </summary>
    public enum KAQWANodePosResultType { AQWAResRAOBasedAbs = 1, AQWAResRAOBasedRel, AQWAResEqmAbs, AQWAResEqmRel, AQWAResT_HAbs, AQWAResT_HRel }

    /// <summary>
    /// PressureInterpolated=0 is the default, and PressureStructureMotion is 4.
    /// </summary>
    public enum KAQWAPressureContourType { PressureInterpolated, PressurePanel, PressureSurfaceElevation, PressureAirGap, PressureStructureMotion }

    public enum KAQWAPressureMeasure { PressureHead, PressureForceOverArea }

    /// <summary>
    /// Values run PressureAmplitude=0 to PressureMax=3.
    /// </summary>
    public enum KAQWAPressureResultType { PressureAmplitude, PressurePhase, PressureMin, PressureMax }

    public enum KAQWAPressureElementsAs { PressureElemsDimmed, PressureElemsOpaque }

    /// <summary>
    /// AQWAPLMagDir=0 is the default.
    /// </summary>
    public enum KAQWAPointLoadDefinition { AQWAPLMagDir, AQWAPLVector }

    public enum KAQWAPointLoadDirectionAxes { AQWAPLGlobal, AQWAPLStructure }

    public enum KAQWAPointLoadBehaviour { AQWAPLDirConstant, AQWAPLDirStructure }

    /// <summary>
    /// AQWAPointDefVertex=0 is the default.
    /// </summary>
    public enum KAQWAPointDefinition { AQWAPointDefVertex, AQWAPointDefDirect }

    public enum KAQWAPulleyFrictionType { AQWAPulleyBearing, AQWAPulleySliding }

    /// <summary>
    /// With AssimSame=0, SymmSame=1, AssimOppo=2 and SymmOppo=3, Symm members are odd and Oppo
    /// members are 2 or above, so bit 0 and bit 1 follow the two halves of each name while this
    /// order holds.
    /// </summary>
    public enum KAQWAResonancePeriodSymmetry { KAQWAResonancePeriodAssimSame, KAQWAResonancePeriodSymmSame, KAQWAResonancePeriodAssimOppo, KAQWAResonancePeriodSymmOppo }

    /// <summary>
    /// Starts at 1: AQWALibriumMMVE=1, AQWALibriumMERR=2. The default value 0 names no member.
    /// </summary>
    public enum KAQWALibriumLimit { AQWALibriumMMVE = 1, AQWALibriumMERR }

    /// <summary>
    /// AQWACoresSerial=0 is the default, and AQWACoresProgramControlled is 2.
    /// </summary>
    public enum KAQWARequestedCoresType { AQWACoresSerial, AQWACoresManual, AQWACoresProgramControlled }

    /// <summary>
    /// Values run 0..3, and NoHighlight is the default.
    /// </summary>
    public enum KAQWALegacyHighlightType { KAQWALegacyHighlightType_NoHighlight, KAQWALegacyHighlightType_NoHighlightForce, KAQWALegacyHighlightType_OverHighlight, KAQWALegacyHighlightType_ClickedHighlight }

    /// <summary>
    /// This type and KAQWAPostSolveOperation use the same order, None=0, RunPythonScript=1,
    /// RunCustom=2, so same-position members share integers and both default to None.
    /// </summary>
    public enum KAQWAPreSolveOperation { AQWAPreSolveNone, AQWAPreSolveRunPythonScript, AQWAPreSolveRunCustom }

    public enum KAQWAPostSolveOperation { AQWAPostSolveNone, AQWAPostSolveRunPythonScript, AQWAPostSolveRunCustom }
}
