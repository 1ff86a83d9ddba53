/*
 * Numeric vocabularies for load variations: a top-level option, sub-options, load types and the
 * variable kinds that describe a load's data. A key struct pairs a variable kind with an index,
 * and a COM interface names all four enums in one method signature. Values inside each enum are
 * grouped by explicit Begin numbers, and the unnumbered members after a Begin count up from it by
 * one. The numbers are therefore fixed by position, and inserting, removing or reordering a member
 * shifts every later unnumbered value in its run.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.LoadVariationEnums
{
    /// <summary>
    /// This is an imported COM interface derived directly from IUnknown, so calls go through its
    /// vtable and not through IDispatch. Its one method takes a parameter of each of the four enum
    /// types, which ties all four enums to this interface's signature. The implementation is
    /// supplied by the COM object behind the interface, and the runtime routes the call.
    /// </summary>
    [ComImport]
    [Guid("72b7433f-ad54-4814-97b1-b95e8c75ddcb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILOADVARIATIONENUMS_DUMMY
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(eLoadVariationOption _BIDL_NAME_0000, eLoadVariationSubOption _BIDL_NAME_0001, eLoadVariationType _BIDL_NAME_0002, eLoadVariationVariableType _BIDL_NAME_0003);
    }

    /// <summary>
    /// The variable kind comes first, then an unsigned index. The enum has C#'s default int
    /// underlying type, so with sequential layout the struct holds two 4-byte fields in that order.
    /// </summary>
    public struct LoadVariationVariableKey
    {
        public eLoadVariationVariableType eType;
        public uint uiIndex;
    }

    /// <summary>
    /// Undefined is 0, so a zeroed or default value means no option, and ConvectionCoeff is 1.
    /// </summary>
    public enum eLoadVariationOption
    {
        kLoadVariationOptionUndefined,
        kLoadVariationOptionConvectionCoeff
    }

    /// <summary>
    /// The implicit numbering gives Undefined 0, ConvectionBegin 1, FILM 2, SURF 3, BULK 4, DIFF 5,
    /// ConvectionEnd 6 and SubOptionEnd 7. The convection members therefore lie strictly between 1
    /// and 6.
    /// </summary>
    public enum eLoadVariationSubOption
    {
        kLoadVariationSubOptionUndefined,
        kLoadVariationSubOptionConvectionBegin,
        kLoadVariationSubOptionConvectionFILM,
        kLoadVariationSubOptionConvectionSURF,
        kLoadVariationSubOptionConvectionBULK,
        kLoadVariationSubOptionConvectionDIFF,
        kLoadVariationSubOptionConvectionEnd,
        kLoadVariationSubOptionEnd
    }

    /// <summary>
    /// Each physics group starts at an explicit Begin value, and its members follow at Begin+1,
    /// Begin+2 and so on up to its End marker. C# accepts duplicate enum values without error, so a
    /// group may only grow until its End reaches the next explicit Begin.
    /// </summary>
    public enum eLoadVariationType
    {
        /// <summary>
        /// These five members take 0 to 4 and sit below the first Begin at 100.
        /// </summary>
        kLoadVariationUndefined,
        kLoadVariationStructural,
        kLoadVariationThermal,
        kLoadVariationCFX,
        kLoadVariationPointMass,
        /// <summary>
        /// Trace: Pressure is 101, Force 102, Displacement 105, Stress 115, StrainNodal 119, and
        /// StructuralEnd lands on 120.
        /// </summary>
        kLoadVariationStructuralBegin = 100,
        kLoadVariationPressure,
        kLoadVariationForce,
        kLoadVariationHydrostaticPressure,
        kLoadVariationLinePressure,
        kLoadVariationDisplacement,
        kLoadVariationMoment,
        kLoadVariationElasticSupport,
        kLoadVariationPretensionBoltLoad,
        kLoadVariationRotationalVelocity,
        kLoadVariationAcceleration,
        kLoadVariationRotation,
        kLoadVariationVelocity,
        kLoadVariationRotationalAcceleration,
        kLoadVariationForceDensity,
        kLoadVariationStress,
        kLoadVariationStrain,
        kLoadVariationPressureNodal,
        kLoadVariationStressNodal,
        kLoadVariationStrainNodal,
        kLoadVariationStructuralEnd,
        kLoadVariationThermalBegin = 200,
        kLoadVariationHeatFlux,
        kLoadVariationHeatFlow,
        kLoadVariationTemperature,
        kLoadVariationRadiation,
        kLoadVariationHeatGeneration,
        kLoadVariationConvectionCoefficient,
        kLoadVariationConvectionCoefficientNodal,
        kLoadVariationThermalEnd,
        /// <summary>
        /// The Emag group runs Voltage 301 and Current 302, with EmagEnd 303. The next Begin, for
        /// PSD, is 500, so numbers 400 to 499 are unused by this enum.
        /// </summary>
        kLoadVariationEmagBegin = 300,
        kLoadVariationVoltage,
        kLoadVariationCurrent,
        kLoadVariationEmagEnd,
        kLoadVariationPSDBegin = 500,
        kLoadVariationPSDGAcceleration,
        kLoadVariationPSDAcceleration,
        kLoadVariationPSDDisplacement,
        kLoadVariationPSDVelocity,
        kLoadVariationPSDEnd,
        kLoadVariationExternalBegin = 600,
        kLoadVariationExternal,
        kLoadVariationExternalElementOrientation,
        kLoadVariationMetalFraction,
        kLoadVariationKnockdown,
        kLoadVariationExternalEnd,
        kLoadVariationRSBegin = 700,
        kLoadVariationRSGAcceleration,
        kLoadVariationRSAcceleration,
        kLoadVariationRSDisplacement,
        kLoadVariationRSVelocity,
        kLoadVariationRSEnd,
        kLoadVariationFluidBegin = 800,
        kLoadVariationMassFlowRate,
        kLoadVariationFluidEnd,
        kLoadVariationShellThicknessBegin = 850,
        kLoadVariationShellThickness,
        kLoadVariationShellThicknessEnd,
        kLoadVariationExternalEnhancedModelBegin = 860,
        kLoadVariationExternalLayeredSection,
        kLoadVariationExternaLayeredSectionOffset,
        kLoadVariationExternalEnhancedModelEnd,
        kLoadVariationNonlinearStiffnessBegin = 870,
        kLoadVariationSpringNonlinStiffness,
        kLoadVariationBushingNonlinStiffness,
        kLoadVariationNonlinearStiffnessEnd,
        kLoadVariationRotatingForceBegin = 880,
        kLoadVariationRotatingForce,
        kLoadVariationRotatingForceEnd,
        kLoadVariationNonlinearAdaptivityBegin = 890,
        kLoadVariationNonlinearAdaptivity,
        kLoadVariationNonlinearAdaptivityEnd,
        kLoadVariationBearingBegin = 900,
        kLoadVariationBearing,
        kLoadVariationBearingEnd,
        /// <summary>
        /// The Acoustic group runs from Pressure 911 to SurfaceAcceleration 919, with AcousticEnd
        /// 920, which leaves room up to 949 before TopologyOptimizationBegin.
        /// </summary>
        kLoadVariationAcousticBegin = 910,
        kLoadVariationAcousticPressure,
        kLoadVariationAcousticImpedanceBoundary,
        kLoadVariationAcousticAbsorptionSurface,
        kLoadVariationAcousticMassSource,
        kLoadVariationAcousticSurfaceVelocity,
        kLoadVariationAcousticTransferAdmittanceMatrix,
        kLoadVariationAcousticLowReducedFrequency,
        kLoadVariationAcousticMassSourceRate,
        kLoadVariationAcousticSurfaceAcceleration,
        kLoadVariationAcousticEnd,
        kLoadVariationTopologyOptimizationBegin = 950,
        kLoadVariationTopoConstraintGlobalStress,
        kLoadVariationTopoConstraintDisplacement,
        kLoadVariationTopoConstraintForce,
        kLoadVariationTopoConstraintTemperature,
        kLoadVariationTopoConstraintCompliance,
        kLoadVariationTopologyOptimizationEnd,
        kLoadVariationElementControlsBegin = 960,
        kLoadVariationElementControls,
        kLoadVariationElementControlsEnd,
        kLoadVariationImportedBegin = 970,
        kLoadVariationImportedPlies,
        kLoadVariationImportedEnd,
        /// <summary>
        /// Charge members take 981 to 983, and ElectricChargeLoadsEnd is 984. kLoadVariationEnd is
        /// set explicitly to 985, so one more member here would push ElectricChargeLoadsEnd onto
        /// 985 and give it the same value as kLoadVariationEnd.
        /// </summary>
        kLoadVariationElectricChargeLoadsBegin = 980,
        kLoadVariationElectricCharge,
        kLoadVariationSurfaceChargeDensity,
        kLoadVariationVolumeChargeDensity,
        kLoadVariationElectricChargeLoadsEnd,
        kLoadVariationEnd = 985
    }

    /// <summary>
    /// The groups use the same Begin/End numbering as eLoadVariationType, but the ranges nest. The
    /// Structural through Index groups all lie inside DependentsBegin 150 and DependentsEnd 678,
    /// while RS and every later group sit above 678.
    /// </summary>
    public enum eLoadVariationVariableType
    {
        kLoadVariationVariableUndefined,
        /// <summary>
        /// Trace: Time is 11, Z 14, RefId 22, NodeId0 23, NodeId19 42, CyclicSectorNumber 48 and
        /// IndependentsEnd 49. NodeIdN therefore equals 23 + N for N from 0 to 19.
        /// </summary>
        kLoadVariationVariableIndependentsBegin = 10,
        kLoadVariationVariableTime,
        kLoadVariationVariableX,
        kLoadVariationVariableY,
        kLoadVariationVariableZ,
        kLoadVariationVariableSector,
        kLoadVariationVariableFrequency,
        kLoadVariationVariableStep,
        kLoadVariationVariablePhaseAngle,
        kLoadVariationVariableEntityId,
        kLoadVariationVariableElementFace,
        kLoadVariationVariableElementType,
        kLoadVariationVariableRefId,
        kLoadVariationVariableNodeId0,
        kLoadVariationVariableNodeId1,
        kLoadVariationVariableNodeId2,
        kLoadVariationVariableNodeId3,
        kLoadVariationVariableNodeId4,
        kLoadVariationVariableNodeId5,
        kLoadVariationVariableNodeId6,
        kLoadVariationVariableNodeId7,
        kLoadVariationVariableNodeId8,
        kLoadVariationVariableNodeId9,
        kLoadVariationVariableNodeId10,
        kLoadVariationVariableNodeId11,
        kLoadVariationVariableNodeId12,
        kLoadVariationVariableNodeId13,
        kLoadVariationVariableNodeId14,
        kLoadVariationVariableNodeId15,
        kLoadVariationVariableNodeId16,
        kLoadVariationVariableNodeId17,
        kLoadVariationVariableNodeId18,
        kLoadVariationVariableNodeId19,
        kLoadVariationVariablePathLength,
        kLoadVariationVariableNormalizedPathLength,
        kLoadVariationVariableExtLayeredSectionID,
        kLoadVariationVariableIndex,
        kLoadVariationVariableCyclicHarmonicIndex,
        kLoadVariationVariableCyclicSectorNumber,
        kLoadVariationVariableIndependentsEnd,
        /// <summary>
        /// ComponentX to Offset take 151 to 155. This group has no End marker of its own, so the
        /// next explicit Begin, 200, closes it.
        /// </summary>
        kLoadVariationVariableDependentsBegin = 150,
        kLoadVariationVariableComponentX,
        kLoadVariationVariableComponentY,
        kLoadVariationVariableComponentZ,
        kLoadVariationVariableScale,
        kLoadVariationVariableOffset,
        /// <summary>
        /// Trace: Acceleration is 201, Force 203, Mass 214, MaxLimitZ 223 and StructuralEnd 224.
        /// </summary>
        kLoadVariationVariableStructuralBegin = 200,
        kLoadVariationVariableAcceleration,
        kLoadVariationVariableDisplacement,
        kLoadVariationVariableForce,
        kLoadVariationVariableMoment,
        kLoadVariationVariablePressure,
        kLoadVariationVariableRotation,
        kLoadVariationVariableRotationalVelocity,
        kLoadVariationVariableVelocity,
        kLoadVariationVariableForceIntensity,
        kLoadVariationVariableFoundationStiffness,
        kLoadVariationVariableDamping,
        kLoadVariationVariableFriction,
        kLoadVariationVariableRotationalAcceleration,
        kLoadVariationVariableMass,
        kLoadVariationVariableEnergy,
        kLoadVariationVariableMinLimit,
        kLoadVariationVariableMaxLimit,
        kLoadVariationVariableMinLimitX,
        kLoadVariationVariableMaxLimitX,
        kLoadVariationVariableMinLimitY,
        kLoadVariationVariableMaxLimitY,
        kLoadVariationVariableMinLimitZ,
        kLoadVariationVariableMaxLimitZ,
        kLoadVariationVariableStructuralEnd,
        kLoadVariationVariableThermalBegin = 300,
        kLoadVariationVariableTemperature,
        kLoadVariationVariableConvectionCoefficient,
        kLoadVariationVariableBulkTemperature,
        kLoadVariationVariableHeatFlow,
        kLoadVariationVariableHeatGenerationRate,
        kLoadVariationVariableHeatFlux,
        kLoadVariationVariableEmissivity,
        kLoadVariationVariableCapacitance,
        kLoadVariationVariableThermalCompliance,
        kLoadVariationVariableThermalEnd,
        kLoadVariationVariableEMagBegin = 400,
        kLoadVariationVariableVoltage,
        kLoadVariationVariableCurrent,
        kLoadVariationVariableEMagEnd,
        kLoadVariationVariableFluidBegin = 500,
        kLoadVariationVariableFluidDensity,
        kLoadVariationVariableMassFlowRate,
        kLoadVariationVariableFluidEnd,
        kLoadVariationVariablePSDBegin = 550,
        kLoadVariationVariablePSDGAcceleration,
        kLoadVariationVariablePSDAcceleration,
        kLoadVariationVariablePSDDisplacement,
        kLoadVariationVariablePSDVelocity,
        kLoadVariationVariablePSDEnd,
        kLoadVariationVariableBoltBegin = 575,
        kLoadVariationVariableBoltLoadDefineBy,
        kLoadVariationVariablePreload,
        kLoadVariationVariablePreadjustment,
        kLoadVariationVariableBoltIncrement,
        kLoadVariationVariableBoltEnd,
        /// <summary>
        /// Trace: RealValue is 601, ExternalTemperature 609, RealValueX 610, RealValueZ2 618 and
        /// ExternalEnd 619.
        /// </summary>
        kLoadVariationVariableExternalBegin = 600,
        kLoadVariationVariableExternalRealValue,
        kLoadVariationVariableExternalRealVectorI,
        kLoadVariationVariableExternalRealVectorJ,
        kLoadVariationVariableExternalRealVectorK,
        kLoadVariationVariableExternalImagValue,
        kLoadVariationVariableExternalImagVectorI,
        kLoadVariationVariableExternalImagVectorJ,
        kLoadVariationVariableExternalImagVectorK,
        kLoadVariationVariableExternalTemperature,
        kLoadVariationVariableExternalRealValueX,
        kLoadVariationVariableExternalRealValueY,
        kLoadVariationVariableExternalRealValueZ,
        kLoadVariationVariableExternalImagValueX,
        kLoadVariationVariableExternalImagValueY,
        kLoadVariationVariableExternalImagValueZ,
        kLoadVariationVariableExternalRealValueX2,
        kLoadVariationVariableExternalRealValueY2,
        kLoadVariationVariableExternalRealValueZ2,
        kLoadVariationVariableExternalEnd,
        kLoadVariationVariableExternalEnhancedModelBegin = 650,
        kLoadVariationVariableMaterialID,
        kLoadVariationVariableExtLayeredSectionOffset,
        kLoadVariationVariablePliesLayer,
        kLoadVariationVariablePliesMaterial,
        kLoadVariationVariablePliesThickness,
        kLoadVariationVariablePliesTheta,
        kLoadVariationVariableExternalEnhancedModelEnd,
        /// <summary>
        /// DependentDataIndex is 676 and IndexEnd 677. DependentsEnd follows at 678, so it depends
        /// on every member counted up from 675. Adding a member here moves DependentsEnd.
        /// </summary>
        kLoadVariationVariableIndexBegin = 675,
        kLoadVariationVariableDependentDataIndex,
        kLoadVariationVariableIndexEnd,
        kLoadVariationVariableDependentsEnd,
        kLoadVariationVariableRSBegin = 700,
        kLoadVariationVariableRSGAcceleration,
        kLoadVariationVariableRSAcceleration,
        kLoadVariationVariableRSDisplacement,
        kLoadVariationVariableRSVelocity,
        kLoadVariationVariableRSEnd,
        kLoadVariationVariableTopoConstraintBegin = 725,
        kLoadVariationVariableTopoConstraintGlobalStress,
        kLoadVariationVariableTopoConstraintEnd,
        /// <summary>
        /// This group has no Begin member. ShellThickness is fixed at 750, and ShellThicknessEnd
        /// 751, NonlinearStiffnessBegin 752, SpringNonLinStiffness 753, BushingNonlinStiffness 754
        /// and NonlinearStiffnessEnd 755 all follow implicitly. Inserting a member here shifts the
        /// whole nonlinear-stiffness group.
        /// </summary>
        kLoadVariationVariableShellThickness = 750,
        kLoadVariationVariableShellThicknessEnd,
        kLoadVariationVariableNonlinearStiffnessBegin,
        kLoadVariationVariableSpringNonLinStiffness,
        kLoadVariationVariableBushingNonlinStiffness,
        kLoadVariationVariableNonlinearStiffnessEnd,
        kLoadVariationVariableRotatingForceBegin = 760,
        kLoadVariationVariableUnbalancedMass,
        kLoadVariationVariableUnbalancedForce,
        kLoadVariationVariableSynchronousRatio,
        kLoadVariationVariableAxisLocationX,
        kLoadVariationVariableAxisLocationY,
        kLoadVariationVariableAxisLocationZ,
        kLoadVariationVariableAxisComponentX,
        kLoadVariationVariableAxisComponentY,
        kLoadVariationVariableAxisComponentZ,
        kLoadVariationVariableRotatingRadius,
        kLoadVariationVariableRotatingForceEnd,
        kLoadVariationVariableBearingPropertiesBegin = 775,
        /// <summary>
        /// The eight bearing members take 776 to 783 in the order shown: K11, K22, K12, K21, then
        /// C11, C22, C12, C21. BearingPropertiesEnd is 784.
        /// </summary>
        kLoadVariationVariableBearingStiffnessK11,
        kLoadVariationVariableBearingStiffnessK22,
        kLoadVariationVariableBearingStiffnessK12,
        kLoadVariationVariableBearingStiffnessK21,
        kLoadVariationVariableBearingDampingC11,
        kLoadVariationVariableBearingDampingC22,
        kLoadVariationVariableBearingDampingC12,
        kLoadVariationVariableBearingDampingC21,
        kLoadVariationVariableBearingPropertiesEnd,
        kLoadVariationVariableNonlinearAdaptivityBegin = 800,
        kLoadVariationVariableNonlinearAdaptivity,
        kLoadVariationVariableNonlinearAdaptivityEnd,
        /// <summary>
        /// Trace: Resistance is 842, the admittance entries run from Y11Real 846 to
        /// RatioOfInnerAndOuterRadius 863, MassSourceRate is 868 and AcousticPropertiesEnd 869.
        /// </summary>
        kLoadVariationVariableAcousticPropertiesBegin = 841,
        kLoadVariationVariableAcousticResistance,
        kLoadVariationVariableAcousticReactance,
        kLoadVariationVariableAcousticAbsorptionCoefficient,
        kLoadVariationVariableAcousticMassSource,
        kLoadVariationVariableAcousticTransferAdmittanceY11Real,
        kLoadVariationVariableAcousticTransferAdmittanceY11Imag,
        kLoadVariationVariableAcousticTransferAdmittanceY12Real,
        kLoadVariationVariableAcousticTransferAdmittanceY12Imag,
        kLoadVariationVariableAcousticTransferAdmittanceAlpha1Real,
        kLoadVariationVariableAcousticTransferAdmittanceAlpha1Imag,
        kLoadVariationVariableAcousticTransferAdmittanceY21Real,
        kLoadVariationVariableAcousticTransferAdmittanceY21Imag,
        kLoadVariationVariableAcousticTransferAdmittanceY22Real,
        kLoadVariationVariableAcousticTransferAdmittanceY22Imag,
        kLoadVariationVariableAcousticTransferAdmittanceAlpha2Real,
        kLoadVariationVariableAcousticTransferAdmittanceAlpha2Imag,
        kLoadVariationVariableAcousticTransferAdmittanceHoleRadius,
        kLoadVariationVariableAcousticTransferAdmittanceGridPeriod,
        kLoadVariationVariableAcousticTransferAdmittanceStructureThickness,
        kLoadVariationVariableAcousticTransferAdmittanceMassDensity,
        kLoadVariationVariableAcousticTransferAdmittanceDynamicViscosity,
        kLoadVariationVariableAcousticTransferAdmittanceRatioOfInnerAndOuterRadius,
        kLoadVariationVariableAcousticLowReducedFrequencyThicknessOfLayer,
        kLoadVariationVariableAcousticLowReducedFrequencyWidthOfRectangle,
        kLoadVariationVariableAcousticLowReducedFrequencyHeightOfRectangle,
        kLoadVariationVariableAcousticLowReducedFrequencyRadiusOfCircle,
        kLoadVariationVariableAcousticMassSourceRate,
        kLoadVariationVariableAcousticPropertiesEnd,
        kLoadVariationVariableElementControlsBegin = 900,
        kLoadVariationVariableNormalStiffnessFactor,
        kLoadVariationVariableNormalStiffnessValueTractionBasedModel,
        kLoadVariationVariableNormalStiffnessValueForceBasedModel,
        kLoadVariationVariableElementControlsEnd,
        /// <summary>
        /// Trace: BeamTimeStepSafetyFactor is 1001 through ArtificialViscosityForShells 1008,
        /// BodyControlsEnd 1009, and the implicit kLoadVariationVariableEnd 1010. One more body
        /// control would move VariableEnd to 1011, the value GraphUndefined already holds.
        /// </summary>
        kLoadVariationVariableBodyControlsBegin = 1000,
        kLoadVariationVariableBeamTimeStepSafetyFactor,
        kLoadVariationVariableShellSublayers,
        kLoadVariationVariableShellShearCorrectionFactor,
        kLoadVariationVariablePusoStabilityCoeff,
        kLoadVariationVariableStiffnessCoeff,
        kLoadVariationVariableViscousCoeff,
        kLoadVariationVariableViscousCoeffFB,
        kLoadVariationVariableArtificialViscosityForShells,
        kLoadVariationVariableBodyControlsEnd,
        kLoadVariationVariableEnd,
        /// <summary>
        /// These two values are explicit, but they match what implicit counting would give after
        /// VariableEnd. GraphEnd follows at 1013.
        /// </summary>
        kLoadVariationVariableGraphUndefined = 1011,
        kLoadVariationVariableGraphPSDFittedValue = 1012,
        kLoadVariationVariableGraphEnd,
        /// <summary>
        /// Behavior is fixed at 1014, and the members after it run from Value 1015 to
        /// ElementCentroidZ 1027. kLoadVariationVariableEnd (1010) is therefore not the largest
        /// value in this enum.
        /// </summary>
        kLoadVariationVariableBehavior = 1014,
        kLoadVariationVariableValue,
        kLoadVariationVariableRotationX,
        kLoadVariationVariableRotationY,
        kLoadVariationVariableRotationZ,
        kLoadVariationVariableLocationX,
        kLoadVariationVariableLocationY,
        kLoadVariationVariableLocationZ,
        kLoadVariationVariableElectricCharge,
        kLoadVariationVariableSurfaceChargeDensity,
        kLoadVariationVariableVolumeChargeDensity,
        kLoadVariationVariableElementCentroidX,
        kLoadVariationVariableElementCentroidY,
        kLoadVariationVariableElementCentroidZ
    }
}
