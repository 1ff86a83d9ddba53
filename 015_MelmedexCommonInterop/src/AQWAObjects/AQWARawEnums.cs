/*
 * Declares integer enumerations whose members all have hand-written numbers, so an enum's meaning
 * as an int comes from the number, not from the member's position. None of them is marked with the
 * Flags attribute. Several follow shared patterns: combination members numbered in sequence rather
 * than as bit unions, -1 sentinels that leave 0 as the default, numbering that skips 0 or leaves
 * gaps, and members that share a value.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Combination members are consecutive numbers, not bit flags. AQWAResAG_I (0) OR AQWAResAG_D
    /// (1) gives 1, which is AQWAResAG_D rather than AQWAResAG_I_D (3). A combination must
    /// therefore be picked as its own member, never built with bitwise OR. AQWAResAG_None is -1, so
    /// default(KAQWAResultAirGap) is AQWAResAG_I, not None.
    /// </summary>
    public enum KAQWAResultAirGap
        {
            AQWAResAG_None = -1,
            AQWAResAG_I = 0,
            AQWAResAG_D = 1,
            AQWAResAG_R = 2,
            AQWAResAG_I_D = 3,
            AQWAResAG_I_R = 4,
            AQWAResAG_D_R = 5,
            AQWAResAG_I_D_R = 6,
            /// <summary>
            /// The _SO members start at 7 and there is no member for _SO alone.
            /// </summary>
            AQWAResAG_I_SO = 7,
            AQWAResAG_D_SO = 8,
            AQWAResAG_R_SO = 9,
            AQWAResAG_I_D_SO = 10,
            AQWAResAG_I_R_SO = 11,
            AQWAResAG_D_R_SO = 12,
            AQWAResAG_I_D_R_SO = 13,
        }

    /// <summary>
    /// Min and Max take the consecutive values 0 and 1, so the pair fits directly as a zero-based
    /// index into a two-element array.
    /// </summary>
    public enum KAQWAResultAirGapArray
        {
            AQWAAGMin = 0,
            AQWAAGMax = 1,
        }

    /// <summary>
    /// Min is 1 here, while AQWAAGMin in KAQWAResultAirGapArray is 0, so these two enums cannot be
    /// swapped by casting through int.
    /// </summary>
    public enum KAQWAResultAirGapTypes
        {
            AQWAResAirGapAtTime = 0,
            AQWAResAirGapMin = 1,
            AQWAResAirGapMax = 2,
        }

    /// <summary>
    /// The axes run 0 to 2 in X, Y, Z order, so an unset value reads as AQWAResDirX.
    /// </summary>
    public enum KAQWAResultDirection
        {
            AQWAResDirX = 0,
            AQWAResDirY = 1,
            AQWAResDirZ = 2,
        }

    public enum KAQWAResultFDSMeasure
        {
            AQWASignificantValue = 0,
            AQWAProbableMaximum = 1,
            AQWAMedianMaximum = 2,
            AQWAExtremeMaximum = 3,
            AQWAFractileMaximum = 4,
        }

    /// <summary>
    /// Numbering starts at 1, so default(KAQWAResultFrequencyDomainStatistics), which is 0, matches
    /// no member, and Enum.IsDefined returns false for it.
    /// </summary>
    public enum KAQWAResultFrequencyDomainStatistics
        {
            AQWA_RFDS_MotionsPos = 1,
            AQWA_RFDS_MotionsVel = 2,
            AQWA_RFDS_MotionsAcc = 3,
            AQWA_RFDS_NodalMotionsPos = 4,
            AQWA_RFDS_NodalMotionsVel = 5,
            AQWA_RFDS_NodalMotionsAcc = 6,
            AQWA_RFDS_Reactions = 7,
            AQWA_RFDS_Tensions = 8,
        }

    /// <summary>
    /// Values fall in separate blocks: 0 to 7, 20 to 34, 300 to 303, 320 to 325 and 330 alone. An
    /// int in a gap, such as 10 or 304, casts without error but matches no member. A range check
    /// like value &lt;= 34 therefore does not by itself prove that a value is named.
    /// </summary>
    public enum KAQWAResultHydrodynamicType
        {
            AQWAHGTHPostion = 0,
            AQWAHGTHVelocity = 1,
            AQWAHGTHAcceleration = 2,
            AQWAHGTHForces = 3,
            AQWAHGTHArticulationForces = 4,
            AQWAHGTHMooringForces = 5,
            AQWAHGTHTimeStepError = 6,
            AQWAHGTHFenderForces = 7,
            /// <summary>
            /// Each _Amplitude member is followed by its _Phase member at the next value, for
            /// example 20 and 21, or 31 and 32. So phase equals amplitude plus one for all five
            /// pairs. Parity does not hold, since the pairs from 31 on start on odd numbers.
            /// </summary>
            AQWAHGWaveTotal_Amplitude = 20,
            AQWAHGWaveTotal_Phase = 21,
            AQWAHGFK_Amplitude = 22,
            AQWAHGFK_Phase = 23,
            AQWAHGDiffraction_Amplitude = 24,
            AQWAHGDiffraction_Phase = 25,
            AQWAHGFreeFloatingRAOs_Amplitude = 26,
            AQWAHGFreeFloatingRAOs_Phase = 27,
            AQWAHGSteadyDrift = 28,
            AQWAHGRadiationAddedMass = 29,
            AQWAHGRadiationDamping = 30,
            AQWAHGLinearDragExcitingForce_Amplitude = 31,
            AQWAHGLinearDragExcitingForce_Phase = 32,
            AQWAHGTotalExcitingForce_Amplitude = 33,
            AQWAHGTotalExcitingForce_Phase = 34,
            AQWAHGQTF_Diag_Diff = 300,
            AQWAHGQTF_Diag_Sum = 301,
            AQWAHGQTF_Matrix_Diff = 302,
            AQWAHGQTF_Matrix_Sum = 303,
            AQWAHGSFBM_NoOfStations = 320,
            AQWAHGSFBM_Stations = 321,
            AQWAHGMassDistribution = 322,
            AQWAHGSFBM_Static = 323,
            AQWAHGSFBM_RAO = 324,
            AQWAHGSFBM_Envelope = 325,
            AQWAHGSPF_RAO = 330,
        }

    /// <summary>
    /// Numbering starts at 1, jumps from 19 to 31 and 32, and ends with AQWANotHSLastElementNo at
    /// 41. So 0, 20 to 30 and 33 to 40 are not members, and 0 is also the default value.
    /// </summary>
    public enum KAQWAResultHydrostatics
        {
            AQWAHSActualDisplacedVolume = 1,
            AQWAHSEquivalentDisplacedVolume = 2,
            AQWAHSPrincipalAxisAngle = 3,
            AQWAHSWaterPlaneArea = 4,
            AQWAHSCoGToCoB = 5,
            AQWAHSCentreOfFloatation = 6,
            AQWAHSCoBtoMetaCentre = 7,
            AQWAHSPrincipal2ndMofArea = 8,
            AQWAHSMetacentricHt = 9,
            AQWAHSRestoringMoment = 10,
            AQWAHSSpecifiedGM = 11,
            AQWAHSCentreOfBuoyancy = 12,
            AQWAHSCentreOfGravity = 13,
            AQWAHSHeaveStiffness = 14,
            AQWAHSRollStiffness = 15,
            AQWAHSPitchStiffness = 16,
            AQWAHSOutOfBalanceForces = 17,
            AQWAHSOutOfBalanceMoments = 18,
            AQWAHSCoGExcInternalTanks = 19,
            AQWAHSPanelDisplacedVolume = 31,
            AQWAHSPanelCentreOfBuoyancy = 32,
            AQWANotHSLastElementNo = 41,
        }

    public enum KAQWAResultStrPressure
        {
            AQWAResIncident = 0,
            AQWAResDiffracted = 1,
            AQWAResRadiation = 2,
            AQWAResHydrostatic = 3,
        }

    /// <summary>
    /// The single-letter members at 0 to 3 share their numbers with the four KAQWAResultStrPressure
    /// members in declaration order. From 4 upward the combinations are numbered in sequence, not
    /// as bit unions. None is -1, so the default is AQWAResSPAmpI.
    /// </summary>
    public enum KAQWAResultStrPressureAmp
        {
            AQWAResSPAmpNone = -1,
            AQWAResSPAmpI = 0,
            AQWAResSPAmpD = 1,
            AQWAResSPAmpR = 2,
            AQWAResSPAmpH = 3,
            AQWAResSPAmpI_D = 4,
            AQWAResSPAmpI_R = 5,
            AQWAResSPAmpI_H = 6,
            AQWAResSPAmpD_R = 7,
            AQWAResSPAmpD_H = 8,
            AQWAResSPAmpH_R = 9,
            AQWAResSPAmpI_D_R = 10,
            AQWAResSPAmpI_D_H = 11,
            AQWAResSPAmpI_R_H = 12,
            AQWAResSPAmpR_H_D = 13,
            AQWAResSPAmpI_D_R_H = 14,
        }

    /// <summary>
    /// Numbers -1 to 6 match KAQWAResultAirGap member for member, for example AQWAResWMAmpI_D and
    /// AQWAResAG_I_D are both 3. This enum has no _SO members.
    /// </summary>
    public enum KAQWAResultWtrMovementAmp
        {
            AQWAResWMAmpNone = -1,
            AQWAResWMAmpI = 0,
            AQWAResWMAmpD = 1,
            AQWAResWMAmpR = 2,
            AQWAResWMAmpI_D = 3,
            AQWAResWMAmpI_R = 4,
            AQWAResWMAmpD_R = 5,
            AQWAResWMAmpI_D_R = 6,
        }

    /// <summary>
    /// Numbers -1 to 6 line up with KAQWAResultWtrMovementAmp. From 7, AQWAResWPTimeSO alone takes
    /// 7, and each _SO combination sits one above its KAQWAResultAirGap counterpart:
    /// AQWAResWPTimeI_SO is 8 where AQWAResAG_I_SO is 7. Casting between the two enums through int
    /// therefore changes the meaning.
    /// </summary>
    public enum KAQWAResultWtrPressure
        {
            AQWAResWPTimeNone = -1,
            AQWAResWPTimeI = 0,
            AQWAResWPTimeD = 1,
            AQWAResWPTimeR = 2,
            AQWAResWPTimeI_D = 3,
            AQWAResWPTimeI_R = 4,
            AQWAResWPTimeD_R = 5,
            AQWAResWPTimeI_D_R = 6,
            AQWAResWPTimeSO = 7,
            AQWAResWPTimeI_SO = 8,
            AQWAResWPTimeD_SO = 9,
            AQWAResWPTimeR_SO = 10,
            AQWAResWPTimeI_D_SO = 11,
            AQWAResWPTimeI_R_SO = 12,
            AQWAResWPTimeD_R_SO = 13,
            AQWAResWPTimeI_D_R_SO = 14,
        }

    /// <summary>
    /// AQWANoResults is 0, so a status that was never assigned reads as no results.
    /// </summary>
    public enum KAQWAResultsStatus
        {
            AQWANoResults = 0,
            AQWAStaticResults = 1,
            AQWALineResults = 2,
            AQWATimeResults = 3,
            AQWAFerResults = 4,
            AQWALibriumResults = 5,
        }

    public enum KAQWARotationUnit
        {
            AQWArad = 0,
            AQWAdeg = 1,
        }

    public enum KAQWASeabedSurfaceType
        {
            AQWASeabedSmooth = 0,
            AQWASeabedSand = 1,
            AQWASeabedClay = 2,
            AQWASeabedManual = 3,
        }

    public enum KAQWASeagridResolution
        {
            AQWASeagridCoarse = 0,
            AQWASeagridMedium = 1,
            AQWASeagridFine = 2,
        }

    /// <summary>
    /// Each member's value equals the number in its name, so casting to int gives the step count
    /// directly; SequenceSteps24 becomes 24. Only these nine counts are named, and 0, the default,
    /// is not one of them.
    /// </summary>
    public enum KAQWASequenceSteps
        {
            SequenceSteps12 = 12,
            SequenceSteps15 = 15,
            SequenceSteps18 = 18,
            SequenceSteps24 = 24,
            SequenceSteps30 = 30,
            SequenceSteps36 = 36,
            SequenceSteps40 = 40,
            SequenceSteps60 = 60,
            SequenceSteps72 = 72,
        }

    public enum KAQWASizingType
        {
            ElementSize = 0,
            NoOfDivisions = 1,
            SphereOfInfluence = 2,
        }

    public enum KAQWASolveSize
        {
            KSolveSmall = 0,
            KSolveMedium = 1,
            KSolveLarge = 2,
        }

    public enum KAQWASolverUnitSystem
        {
            AQWASolverUnit_SI_kg_m = 0,
            AQWASolverUnit_SI_tonne_m = 1,
            AQWASolverUnit_SI_kg_mm = 2,
            AQWASolverUnit_Im_lb_ft = 3,
            AQWASolverUnit_Im_slug_ft = 4,
            AQWASolverUnit_Im_slinch_in = 5,
            AQWASolverUnit_Im_kslug_ft = 6,
        }

    /// <summary>
    /// Values rise in wide steps from 60000 to 99800 and none is 0. The default is therefore
    /// unnamed, and ints between members, such as 60001, cast silently to unnamed values.
    /// </summary>
    public enum KAQWASpecialElementId
        {
            SpecialElementIdLine = 60000,
            SpecialElementIdTether = 91600,
            SpecialElementIdPointForce = 92400,
            SpecialElementIdPart = 94400,
            SpecialElementIdDisc = 95100,
            SpecialElementIdBuoy = 95500,
            SpecialElementIdJoint = 95600,
            SpecialElementIdFender = 96200,
            SpecialElementIdCable = 97000,
            SpecialElementIdPMas = 98000,
            SpecialElementIdNode = 99800,
        }

    /// <summary>
    /// Each value equals the stage number in its name, from 1 to 6. 0 is not a member.
    /// </summary>
    public enum KAQWAStageList
        {
            AQWAStage1 = 1,
            AQWAStage2 = 2,
            AQWAStage3 = 3,
            AQWAStage4 = 4,
            AQWAStage5 = 5,
            AQWAStage6 = 6,
        }

    public enum KAQWAStartingPosition
        {
            AQWASPAuto = 0,
            AQWASPManual = 1,
            AQWASPAutoUpstream = 2,
            AQWASPAutoUpstreamEQ = 3,
        }

    public enum KAQWAStartingPositionsDefinition
        {
            AQWAStartingPositionsAbsolute = 0,
            AQWAStartingPositionsRelative = 1,
            AQWAStartingPositionsFromPoint = 2,
        }

    public enum KAQWAStateType
        {
            KNoState = 0,
            KVisibility = 1,
            KActivity = 2,
            KDiffracting = 3,
            KAnalysisSpecific = 4,
        }

    /// <summary>
    /// The Null member is 0, so an unassigned initial position type reads as
    /// AQWAStructInitialPosition_Null.
    /// </summary>
    public enum KAQWAStructInitialPositionType
        {
            AQWAStructInitialPosition_Null = 0,
            AQWAStructInitialPosition_Artic = 1,
            AQWAStructInitialPosition_DefPos = 2,
        }

    public enum KAQWASubmerged
        {
            AQWASubAuto = 0,
            AQWASubManualOn = 1,
            AQWASubManualOff = 2,
        }

    /// <summary>
    /// AQWAPressureAndMotion (3) equals AQWAMotion (1) OR AQWAPressure (2), so bitwise tests agree
    /// with these three values. AQWAInternalTankPressure is 4, and no member combines it with the
    /// others.
    /// </summary>
    public enum KAQWASupportedResults
        {
            AQWANone = 0,
            AQWAMotion = 1,
            AQWAPressure = 2,
            AQWAPressureAndMotion = 3,
            AQWAInternalTankPressure = 4,
        }

    /// <summary>
    /// The program-controlled choice is 0 for the first group of surfaces but 5 for internal tanks,
    /// so the default value is AQWASurfaceProgramControlled.
    /// </summary>
    public enum KAQWASurfaceType
        {
            AQWASurfaceProgramControlled = 0,
            AQWASurfaceNonDiffracting = 1,
            AQWASurfaceDiffracting = 2,
            AQWAInternalTankNonDiffracting = 3,
            AQWAInternalTankDiffracting = 4,
            AQWAInternalTankProgramControlled = 5,
        }

    /// <summary>
    /// DualPlane (3) equals ZXPlane (1) OR ZYPlane (2), and NoSymmetry is 0, so these values also
    /// behave consistently under bitwise tests.
    /// </summary>
    public enum KAQWASymmetry
        {
            NoSymmetry = 0,
            ZXPlane = 1,
            ZYPlane = 2,
            DualPlane = 3,
        }

    public enum KAQWATDPDisplayAt
        {
            AQWATDPSingleStep = 0,
            AQWATDPMultipleSteps = 1,
        }

    public enum KAQWATDSShownAs
        {
            AQWATDSAsPDF = 0,
            AQWATDSAsCDF = 1,
        }

    public enum KAQWATDSStepRange
        {
            AQWATDSAllSteps = 0,
            AQWATDSSpecifiedSteps = 1,
        }

    /// <summary>
    /// Members for different tables reuse the same numbers. AQWATableCol_CUDepth,
    /// AQWATableCol_DCDirection, AQWATableCol_IWFrequency, AQWATableCol_PMMass and others are all
    /// 1. A value alone cannot tell which table it belongs to, and Enum.ToString or Enum.GetName on
    /// a shared value may return any of the names that share it. 0 is not a member.
    /// </summary>
    public enum KAQWATableColumn
        {
            AQWATableCol_CUDepth = 1,
            AQWATableCol_CUVelocity = 2,
            AQWATableCol_CUDirection = 3,
            AQWATableCol_DCDirection = 1,
            AQWATableCol_IWFrequency = 1,
            AQWATableCol_IWSpecOrd = 2,
            AQWATableCol_IWTime = 1,
            AQWATableCol_IWHeight = 2,
            /// <summary>
            /// The PM members run without gaps from 1 to 16, the widest range of any group here.
            /// </summary>
            AQWATableCol_PMMass = 1,
            AQWATableCol_PMXStart = 2,
            AQWATableCol_PMYStart = 3,
            AQWATableCol_PMZStart = 4,
            AQWATableCol_PMXCoG = 5,
            AQWATableCol_PMYCoG = 6,
            AQWATableCol_PMZCoG = 7,
            AQWATableCol_PMXEnd = 8,
            AQWATableCol_PMYEnd = 9,
            AQWATableCol_PMZEnd = 10,
            AQWATableCol_PMIxx = 11,
            AQWATableCol_PMIxy = 12,
            AQWATableCol_PMIxz = 13,
            AQWATableCol_PMIyy = 14,
            AQWATableCol_PMIyz = 15,
            AQWATableCol_PMIzz = 16,
            AQWATableCol_SFTime = 1,
            /// <summary>
            /// The wind members form two sets that reuse 1 to 3, the same way the IW members above
            /// form two sets reusing 1 and 2.
            /// </summary>
            AQWATableCol_Wind_Frequency = 1,
            AQWATableCol_Wind_SpecOrd = 2,
            AQWATableCol_Wind_Time = 1,
            AQWATableCol_Wind_Velocity = 2,
            AQWATableCol_Wind_Direction = 3,
        }

    /// <summary>
    /// None is 0 in both this enum and KAQWATableULimit, so an unset limit reads as none. Their
    /// other members share numbers but differ in meaning: AQWA_LL_Zero and AQWA_UL_Depth are both
    /// 1.
    /// </summary>
    public enum KAQWATableLLimit
        {
            AQWA_LL_None = 0,
            AQWA_LL_Zero = 1,
            AQWA_LL_MinusPi = 2,
            AQWA_LL_Small = 3,
        }

    public enum KAQWATableRow
        {
            AQWATableRow_IWDirection = 1,
            AQWATableRow_IWSubWeight = 2,
        }

    public enum KAQWATableStyle
        {
            AQWAFDTableDataBaseFreqs = 0,
            AQWAFDTableAllFreqs = 1,
        }

    public enum KAQWATableULimit
        {
            AQWA_UL_None = 0,
            AQWA_UL_Depth = 1,
            AQWA_UL_PlusPi = 2,
            AQWA_UL_One = 3,
        }

    public enum KAQWATetherConstraint
        {
            AQWATetherSprings = 0,
            AQWATetherEncastre = 1,
        }

    public enum KAQWATetherNodeConstraint
        {
            AQWATetherTROC = 0,
            AQWATetherTLAC = 1,
            AQWATetherTROV = 2,
            AQWATetherTLAV = 3,
        }

    /// <summary>
    /// Values 0 to 33 are contiguous. The node groups run X, Y, RX, RY, except position, which also
    /// has Z, giving 0 to 4, 5 to 8 and 9 to 12, with tension at 13. Each L member is repeated as a
    /// U member five values higher: 14 to 18 become 19 to 23, and 24 to 28 become 29 to 33.
    /// </summary>
    public enum KAQWATetherResult
        {
            AqwaTetherResultNodePosX = 0,
            AqwaTetherResultNodePosY = 1,
            AqwaTetherResultNodePosZ = 2,
            AqwaTetherResultNodePosRX = 3,
            AqwaTetherResultNodePosRY = 4,
            AqwaTetherResultNodeVelX = 5,
            AqwaTetherResultNodeVelY = 6,
            AqwaTetherResultNodeVelRX = 7,
            AqwaTetherResultNodeVelRY = 8,
            AqwaTetherResultNodeAccX = 9,
            AqwaTetherResultNodeAccY = 10,
            AqwaTetherResultNodeAccRX = 11,
            AqwaTetherResultNodeAccRY = 12,
            AqwaTetherResultNodeTension = 13,
            AqwaTetherResultWallTensionL = 14,
            AqwaTetherResultShearForceXL = 15,
            AqwaTetherResultShearForceYL = 16,
            AqwaTetherResultBendingMomentXL = 17,
            AqwaTetherResultBendingMomentYL = 18,
            AqwaTetherResultWallTensionU = 19,
            AqwaTetherResultShearForceXU = 20,
            AqwaTetherResultShearForceYU = 21,
            AqwaTetherResultBendingMomentXU = 22,
            AqwaTetherResultBendingMomentYU = 23,
            AqwaTetherResultShearStressL = 24,
            AqwaTetherResultMaxBendingL = 25,
            AqwaTetherResultMinBendingL = 26,
            AqwaTetherResultVonMisesL = 27,
            AqwaTetherResultYBendingL = 28,
            AqwaTetherResultShearStressU = 29,
            AqwaTetherResultMaxBendingU = 30,
            AqwaTetherResultMinBendingU = 31,
            AqwaTetherResultVonMisesU = 32,
            AqwaTetherResultYBendingU = 33,
        }

    /// <summary>
    /// The only member is 0, so every default value of this type is AQWAs.
    /// </summary>
    public enum KAQWATimeUnit
        {
            AQWAs = 0,
        }

    public enum KAQWATubeContents
        {
            AQWATubeSealed = 0,
            AQWATubeOpen = 1,
        }

    public enum KAQWATubeEndClosure
        {
            AQWATubeEndBothOpen = 0,
            AQWATubeEndBothClosed = 1,
            AQWATubeEndAOnlyClosed = 2,
            AQWATubeEndBOnlyClosed = 3,
        }

    /// <summary>
    /// NoUnits is -1 and the other members run without gaps from 0 to 71, making 73 members in all.
    /// The default value is Distance, not NoUnits.
    /// </summary>
    public enum KAQWAType
        {
            NoUnits = -1,
            Distance = 0,
            Area = 1,
            Volume = 2,
            Acceleration = 3,
            Density = 4,
            Rotation = 5,
            Velocity = 6,
            AngularFreq = 7,
            Mass = 8,
            MomentOfInertia = 9,
            SecondMomentOfArea = 10,
            Force = 11,
            Motion_RAO_TRA = 12,
            Motion_RAO_ROT = 13,
            RadDamp_TRA_TRA = 14,
            RadDamp_TRA_ROT = 15,
            RadDamp_ROT_TRA = 16,
            RadDamp_ROT_ROT = 17,
            AddMass_TRA_TRA = 18,
            AddMass_TRA_ROT = 19,
            AddMass_ROT_TRA = 20,
            AddMass_ROT_ROT = 21,
            SteadyDrift_TRA = 22,
            Pressure = 23,
            Moment = 24,
            RestoringMoment = 25,
            HydStiff_TRA_TRA = 26,
            HydStiff_TRA_ROT = 27,
            HydStiff_ROT_TRA = 28,
            HydStiff_ROT_ROT = 29,
            FK_DIFF_TRA = 30,
            FK_DIFF_ROT = 31,
            Time = 32,
            MassPerUnitLength = 33,
            Stiffness = 34,
            QTF_TRA = 35,
            QTF_ROT = 36,
            RotationalVelocity = 37,
            RotationalAcceleration = 38,
            TranslationalWindCurrentCoefficient = 39,
            RotationalWindCurrentCoefficient = 40,
            BendingStiffness = 41,
            POLY_CARD_COEFF_A = 42,
            POLY_CARD_COEFF_B = 43,
            POLY_CARD_COEFF_C = 44,
            POLY_CARD_COEFF_D = 45,
            POLY_CARD_COEFF_E = 46,
            WaveAmpSpecOrdinate = 47,
            WaveAmpSpecOrdinatePerd = 48,
            SpectralDensity_TRA = 49,
            ForceSpectralDensity_TRA = 50,
            VelSpectralDensity_TRA = 51,
            AccSpectralDensity_TRA = 52,
            TransferFunction_TRA = 53,
            SpectralDensity_ROT = 54,
            ForceSpectralDensity_ROT = 55,
            VelSpectralDensity_ROT = 56,
            AccSpectralDensity_ROT = 57,
            TransferFunction_ROT = 58,
            Force_RAO_TRA = 59,
            Force_RAO_ROT = 60,
            QuadraticRotationalDamping = 61,
            InertiaPerUnitLength = 62,
            SteadyDrift_ROT = 63,
            TetherImpactFactor = 64,
            MorisonDrag_TRA_TRA = 65,
            MorisonDrag_TRA_ROT = 66,
            MorisonDrag_ROT_TRA = 67,
            MorisonDrag_ROT_ROT = 68,
            YawRateDragCoefficient = 69,
            Stress = 70,
            PhaseAngle = 71,
        }

    public enum KAQWATypeOfResultPostn
        {
            AQWAPanel = 0,
            AQWABeam = 1,
            AQWAAbstract = 2,
            AQWAWater = 3,
            AQWAWBBeam = 4,
        }

    /// <summary>
    /// AQWANoAffect is 0, so an unset update type reads as having no effect.
    /// </summary>
    public enum KAQWAUpdateType
        {
            AQWANoAffect = 0,
            AQWAAffectsMesh = 1,
            AQWAAffectsAnalysisAll = 2,
            AQWAAffectsAnalysisCurrent = 3,
            AQWAAffectsStabilityAndTimeResponse = 4,
            AQWAAffectsAllHydroResponse = 5,
            AQWAAffectsFrequencyAndTimeResponse = 6,
            AQWAAffectsTimeResponse = 7,
            AQWAAffectsParentGraph = 8,
        }

    /// <summary>
    /// DoesNotDraw is -1 while NotVisible and Visible are 0 and 1. An int taken from a bool-like 0
    /// or 1 therefore lands on NotVisible or Visible, and the default is NotVisible.
    /// </summary>
    public enum KAQWAVisibility
        {
            DoesNotDraw = -1,
            NotVisible = 0,
            Visible = 1,
        }

    public enum KAQWAWaveAdditional
        {
            AQWAWaveAddNone = 0,
            AQWAWaveAddSingle = 1,
            AQWAWaveAddRange = 2,
        }

    /// <summary>
    /// AQWAWaveRangeAll is 0, the H members take 1 to 3 and the Q members 4 to 7. So a Q member's
    /// number is its value minus 3, for example AQWAWaveRangeQ2 is 5.
    /// </summary>
    public enum KAQWAWaveRange
        {
            AQWAWaveRangeAll = 0,
            AQWAWaveRangeH1 = 1,
            AQWAWaveRangeH2 = 2,
            AQWAWaveRangeH3 = 3,
            AQWAWaveRangeQ1 = 4,
            AQWAWaveRangeQ2 = 5,
            AQWAWaveRangeQ3 = 6,
            AQWAWaveRangeQ4 = 7,
        }

    public enum KAQWAWinchType
        {
            AQWAWinchConstant = 0,
            AQWAWinchTime = 1,
        }

    /// <summary>
    /// The two None variants take 0 and 1, ahead of the other spectra at 2 to 6. The default is
    /// AQWAWNoneConstant.
    /// </summary>
    public enum KAQWAWindSpectra
        {
            AQWAWNoneConstant = 0,
            AQWAWNoneTime = 1,
            AQWAWOchiandShin = 2,
            AQWAWAPI = 3,
            AQWAWNPD = 4,
            AQWAWISO = 5,
            AQWAWUserDefined = 6,
        }

    /// <summary>
    /// AQWAWSSNotDefined is -1, so the default value is AQWAWSSInitial rather than not defined.
    /// </summary>
    public enum KAQWAWindSteadyState
        {
            AQWAWSSNotDefined = -1,
            AQWAWSSInitial = 0,
            AQWAWSSAverage = 1,
            AQWAWSSManual = 2,
        }

    /// <summary>
    /// The six axes take 1 to 6 as single values, not bit positions, so a value selects only one.
    /// AQWADeactivateX (1) OR AQWADeactivateY (2) gives 3, which is AQWADeactivateZ.
    /// </summary>
    public enum KAQWA_DACF
        {
            AQWADeactivateNone = 0,
            AQWADeactivateX = 1,
            AQWADeactivateY = 2,
            AQWADeactivateZ = 3,
            AQWADeactivateRX = 4,
            AQWADeactivateRY = 5,
            AQWADeactivateRZ = 6,
        }
}
