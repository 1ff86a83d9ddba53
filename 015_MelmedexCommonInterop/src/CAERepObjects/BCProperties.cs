/*
 * Enumerations describing boundary-condition properties. They cover how a condition's data is
 * viewed (constant, tabular or function), which coordinate system applies, which load-variable
 * component is meant, the condition kind itself, and what a value varies over. Some members have
 * explicit numbers, and the rest take the previous value plus one under C# rules. AnsBCType
 * depends almost entirely on that implicit counting, so the position of each member decides its
 * number.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{

    /// <summary>
    /// BCDataViewFunction has no explicit value, so it takes 2, one after BCDataViewTabular.
    /// </summary>
    public enum AnsBCDataViewType
    {
        BCDataViewConstant = 0,
        BCDataViewTabular = 1,
        BCDataViewFunction
    }

    /// <summary>
    /// BCTypeEndCount takes 2 implicitly, which equals the number of real coordinate-system kinds
    /// before it. It can serve as a count or an exclusive bound.
    /// </summary>
    public enum AnsBCCSType
    {
        BCOrientationCS = 0,
        BCPrimaryVarCS = 1,
        BCTypeEndCount,
    }

    /// <summary>
    /// Values are assigned explicitly and run without gaps from 0 to 79. Reordering lines therefore
    /// leaves the numbers unchanged, but a new member needs its own unused number.
    /// </summary>
    public enum AnsBCLVType
    {
        BCLVStatic = 0,
        BCLVScalar = 1,
        BCLVComponentX = 2,
        BCLVComponentY = 3,
        BCLVComponentZ = 4,
        BCLVRotationX = 5,
        BCLVRotationY = 6,
        BCLVRotationZ = 7,
        BCLVPretension = 8,
        BCLVScalar2 = 9,
        BCLVAdjuster = 10,
        BCLVCalculatedScalar = 11,
        BCLVComponentXY = 12,
        BCLVComponentXZ = 13,
        BCLVComponentYZ = 14,
        BCLVComponentXYZ = 15,
        BCLVBushingPerUnitXFx = 16,
        BCLVBushingPerUnitXFy = 17,
        BCLVBushingPerUnitXFz = 18,
        BCLVBushingPerUnitXMx = 19,
        BCLVBushingPerUnitXMy = 20,
        BCLVBushingPerUnitXMz = 21,
        BCLVBushingPerUnitYFy = 22,
        BCLVBushingPerUnitYFz = 23,
        BCLVBushingPerUnitYMx = 24,
        BCLVBushingPerUnitYMy = 25,
        BCLVBushingPerUnitYMz = 26,
        BCLVBushingPerUnitZFz = 27,
        BCLVBushingPerUnitZMx = 28,
        BCLVBushingPerUnitZMy = 29,
        BCLVBushingPerUnitZMz = 30,
        BCLVBushingPerUnitThxMx = 31,
        BCLVBushingPerUnitThxMy = 32,
        BCLVBushingPerUnitThxMz = 33,
        BCLVBushingPerUnitThyMy = 34,
        BCLVBushingPerUnitThyMz = 35,
        BCLVBushingPerUnitThzMz = 36,
        BCLVBearingK11 = 37,
        BCLVBearingK22 = 38,
        BCLVBearingK12 = 39,
        BCLVBearingK21 = 40,
        BCLVBearingC11 = 41,
        BCLVBearingC22 = 42,
        BCLVBearingC12 = 43,
        BCLVBearingC21 = 44,
        BCLVPhase = 45,
        BCLVPhaseX = 46,
        BCLVPhaseY = 47,
        BCLVPhaseZ = 48,
        /// <summary>
        /// Imaginary parts follow in a block: the scalar at 49, then the X, Y and Z components at
        /// 50, 51 and 52.
        /// </summary>
        BCLVScalarImag = 49,
        BCLVComponentXImag = 50,
        BCLVComponentYImag = 51,
        BCLVComponentZImag = 52,
        /// <summary>
        /// Each transfer-admittance quantity takes two consecutive numbers, real then imaginary.
        /// For example, Y11 is 53 and 54, and Y12 is 55 and 56.
        /// </summary>
        BCLVTransferAdmittanceY11Real = 53,
        BCLVTransferAdmittanceY11Imag = 54,
        BCLVTransferAdmittanceY12Real = 55,
        BCLVTransferAdmittanceY12Imag = 56,
        BCLVTransferAdmittanceAlpha1Real = 57,
        BCLVTransferAdmittanceAlpha1Imag = 58,
        BCLVTransferAdmittanceY21Real = 59,
        BCLVTransferAdmittanceY21Imag = 60,
        BCLVTransferAdmittanceY22Real = 61,
        BCLVTransferAdmittanceY22Imag = 62,
        BCLVTransferAdmittanceAlpha2Real = 63,
        BCLVTransferAdmittanceAlpha2Imag = 64,
        BCLVTransferAdmittanceHoleRadius = 65,
        BCLVTransferAdmittanceGridPeriod = 66,
        BCLVTransferAdmittanceStructureThickness = 67,
        BCLVTransferAdmittanceMassDensity = 68,
        BCLVTransferAdmittanceDynamicViscosity = 69,
        BCLVTransferAdmittanceRatioOfInnerAndOuterRadius = 70,
        BCLVNormalStiffnessFactor = 71,
        BCLVNormalStiffnessValue = 72,
        BCLVNormalStiffnessValue2 = 73,
        BCLVLowReducedFrequencyThicknessOfLayer = 74,
        BCLVLowReducedFrequencyWidthOfRectangle = 75,
        BCLVLowReducedFrequencyHeightOfRectangle = 76,
        BCLVLowReducedFrequencyRadiusOfCircle = 77,
        BCLVCyclicHarmonicIndex = 78,
        /// <summary>
        /// At 79 this is the highest value. The enum has no End or count member, so any bound must
        /// be taken from this value.
        /// </summary>
        BCLVCyclicSectorNumber = 79,
    }

    /// <summary>
    /// Counting starts at kBCTypeUnknown = 0 and increases by one per line, except for the single
    /// explicit value further down. Inserting or removing a line shifts the number of every later
    /// member.
    /// </summary>
    public enum AnsBCType
    {
        kBCTypeUnknown = 0,
        kBCPressure,
        kBCVectorPressure,
        kBCTemperature,
        kBCForce,
        kBCRemoteForce,
        kBCHydrostaticPressure,
        kBCVoltage,
        kBCFluxParallel,
        kBCCurrent,
        kBCCylinderBearingLoad,
        /// <summary>
        /// The explicit 11 agrees with the implicit count: Unknown is 0 and CylinderBearingLoad is
        /// 10. If a member is inserted above this line, this one stays at 11 while its new
        /// predecessor also becomes 11. C# accepts duplicate enum values without an error.
        /// </summary>
        kBCPretensionBoltLoad = 11,
        kBCSupport,
        kBCFrictionlessSupport,
        kBCCompressionOnly,
        kBCCylinderFixedSupport,
        kBCSimpleSupport,
        kBCElasticSupport,
        kBCLinePressure,
        kBCDisplacement,
        kBCRemoteDisplacement,
        kBCMoment,
        kBCHeatFlux,
        kBCConvection,
        kBCPerfectlyInsulated,
        kBCHeatFlow,
        kBCHeatGeneration,
        kBCRadiation,
        kBCRotation,
        /// <summary>
        /// Counting on from the pinned 11 gives kBCSupport 12, kBCFrictionlessSupport 13 and so on
        /// down the list, so kBCFixedSupport is 29.
        /// </summary>
        kBCFixedSupport,
        kBCRotationalVelocity,
        kBCAcceleration,
        kBCJCDisplacement,
        kBCJCRotation,
        kBCJCRotationalVelocity,
        kBCJCAcceleration,
        kBCJCRotationalAcceleration,
        kBCJCVelocity,
        kBCJCForce,
        kBCJCMoment,
        kBCFSIFlag,
        kBCCFXPressure,
        kBCNormalToDisplacement,
        kBCCFXTemperature,
        kBCCFXConvection,
        kBCPointMass,
        kBCPSDAcceleration,
        kBCPSDGAcceleration,
        kBCPSDDisplacement,
        kBCPSDVelocity,
        kBCExternalPressure,
        kBCExternalTemperature,
        kBCExternalConvection,
        kBCBodyTemperature,
        kBCVelocity,
        kBCNormalToVelocity,
        kBCRSAcceleration,
        kBCRSGAcceleration,
        kBCRSDisplacement,
        kBCRSVelocity,
        kBCTransmit,
        kBCVectorLinePressure,
        kBCExternalHeatGeneration,
        kBCExternalHeatFlux,
        kBCExternalForceDensity,
        kBCCylindricalDisplacement,
        kBCCylindricalVelocity,
        kBCExternalElementOrientation,
        kBCExternalYarnAngle,
        kBCExternalWarpWeftRatio,
        kBCExternalFiberRatio,
        kBCMassFlowRate,
        kBCDetonationPoint,
        /// <summary>
        /// This member takes 73 in the implicit sequence, 62 lines after the pinned value of 11.
        /// </summary>
        lBCShellThickness,
        kBCExternalDisplacement,
        kBCPipePressure,
        kBCPipeTemperature,
        kBCExternalLayeredSection,
        kBCNonLinearSpringStiffness,
        kBCExternalForce,
        kBCNonLinearBushingStiffness,
        kBCExternalVelocity,
        kBCExternalStress,
        kBCExternalStrain,
        kBCExternalPressureNodal,
        kBCExternalStressNodal,
        kBCExternalStrainNodal,
        kBCRotatingForce,
        kBCNonlinearAdaptivity,
        kBCBearing,
        kBCExternalMetalFraction,
        kBCSpring,
        kBCAcousticPressure,
        kBCAcousticImpedanceBoundary,
        kBCAcousticAbsorptionSurface,
        kBCAcousticRadiationBoundary,
        kBCAcousticAbsorbingElement,
        kBCAcousticFreeSurface,
        kBCAcousticConstraintEquation,
        kBCAcousticImpedanceSheet,
        kBCAcousticStaticPressure,
        kBCAcousticPort,
        kBCAcousticThermoViscousBLIBoundary,
        kBCAcousticRigidWall,
        kBCAcousticMassSource,
        kBCAcousticSurfaceVelocity,
        kBCAcousticEquivalentSourceSurface,
        kBCAcousticFarFieldMesh,
        kBCAcousticTransferAdmittanceMatrix_PerforatedPlate,
        kBCAcousticDiffuseSound,
        kBCRotationalAcceleration,
        kBCAcousticWaveSource,
        kBCAcousticIncidentWave,
        kBCTopoConstVonMisesMaxStress,
        kBCTopoConstDisplacement,
        kBCTopoConstForce,
        kBCAcousticSymmetryPlane,
        kBCElementControls,
        kBCAcousticTransferAdmittanceMatrix_SquareGridStructure,
        kBCAcousticTransferAdmittanceMatrix_HexagonalGridStructure,
        kBCAcousticLowReducedFrequency_ThinLayer,
        kBCAcousticLowReducedFrequency_RectangularTube,
        kBCAcousticLowReducedFrequency_CircularTube,
        kBCExternalPlies,
        kBCBodyControl,
        kBCTopoConstTemperature,
        kBCTopoConstCompliance,
        kBCElectricCharge,
        kBCSurfaceChargeDensity,
        kBCVolumeChargeDensity,
        kBCExternalKnockdown,
        kBCLimitBoundary,
        kBCCFDPressure,
        kBCAcousticMassSourceRate,
        kBCAcousticSurfaceAcceleration,
        /// <summary>
        /// As the last member, kBCExternalConvectionNodal takes 135. Appending new members after it
        /// is the only change that keeps every existing number unchanged.
        /// </summary>
        kBCExternalConvectionNodal
    }

    /// <summary>
    /// Values 0 to 4 are explicit and contiguous, with no count or End member after them.
    /// </summary>
    public enum AnsBCVariationType
    {
        kVariationTime = 0,
        kVariationStep = 1,
        kVariationSpatial = 2,
        kVariationFrequency = 3,
        kVariationNonCyclic = 4
    }
}
