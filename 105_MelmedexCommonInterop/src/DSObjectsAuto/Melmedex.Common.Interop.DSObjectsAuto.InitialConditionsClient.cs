/*
 * Declares kDispId_InitialConditions, a single enum whose explicit values range from 10 to 99 with
 * several unused stretches: 13 and 14, 27 to 30, 32 to 40, 42 to 50, and 86 to 94. Because every
 * member carries its own value, those gaps stay fixed when members are inserted. A member's
 * position in the declaration therefore says nothing about its number.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // InitialConditions enums
    public enum kDispId_InitialConditions
    {
        DISPID_InitialConditionsInitialTemperatureType = 10,
        DISPID_InitialConditionsInitialTemperatureValue = 11,
        DISPID_InitialConditionsTemperatureUnits = 12,
        /// <summary>
        /// Values 13 and 14 are skipped, so the environment members begin at 15.
        /// </summary>
        DISPID_InitialConditionsICEnvironment = 15,
        DISPID_InitialConditionsICEnvironmentTime = 16,
        DISPID_InitialConditionsPrestressMode = 17,
        DISPID_InitialConditionsPrestressTime = 18,
        DISPID_InitialConditionsPrestressTimeStepFactor = 19,
        DISPID_InitialConditionsSuppressed = 20,
        DISPID_InitialConditionsComments = 21,
        DISPID_InitialConditionsAddComment = 22,
        DISPID_InitialConditionsFigures = 23,
        DISPID_InitialConditionsAddFigure = 24,
        DISPID_InitialConditionsImages = 25,
        DISPID_InitialConditionsAddImage = 26,
        /// <summary>
        /// This member and the next sit alone at 31 and 41. The values 27 to 30, 32 to 40 and 42 to
        /// 50 around them are unassigned.
        /// </summary>
        DISPID_InitialConditionsModalMechanicalPreStressICEnvironment = 31,
        DISPID_InitialConditionsMechanicalPSDModalICEnvironment = 41,
        /// <summary>
        /// From 51 onward, the values run without a gap up to 85, including the PreStress members
        /// whose names lack the InitialConditions prefix.
        /// </summary>
        DISPID_InitialConditionsTransientMechanicalMechanicalICType = 51,
        DISPID_InitialConditionsGeometryDefineBy = 52,
        DISPID_InitialConditionsComponentSelection = 53,
        DISPID_InitialConditionsGeometrySelection = 54,
        DISPID_InitialConditionsTransientMechanicalInitialConditionsMag = 55,
        DISPID_InitialConditionsTransientMechanicalInitialConditionsX = 56,
        DISPID_InitialConditionsTransientMechanicalInitialConditionsY = 57,
        DISPID_InitialConditionsTransientMechanicalInitialConditionsZ = 58,
        DISPID_InitialConditionsTransientMechanicalMechanicalICEnvironment = 59,
        DISPID_InitialConditionsTransientMechanicalVectorDefineBy = 60,
        DISPID_InitialConditionsCoordinateSystemSelection = 61,
        DISPID_InitialConditionsTransientMechanicalVectorDirection = 62,
        DISPID_InitialConditionsInitialConditionsData = 63,
        /// <summary>
        /// These three members use the singular InitialCondition prefix, unlike most members here.
        /// Only the names differ: their values 64 to 66 follow directly on from 63.
        /// </summary>
        DISPID_InitialConditionUnitTypeByDispid = 64,
        DISPID_InitialConditionUnitStringByDispid = 65,
        DISPID_InitialConditionParamNameByDispid = 66,
        DISPID_InitialConditionUpdateBasedOnComponent = 67,
        DISPID_InitialConditionsMechanicalRSModalICEnvironment = 68,
        DISPID_InitialConditionsMechanicalHarmonicModalICEnvironment = 69,
        DISPID_PreStressStateTimeOrStep = 70,
        DISPID_PreStressUserInputTimeValue = 71,
        DISPID_PreStressUserInputLoadStep = 72,
        DISPID_PreStressStateReportedLoadStep = 73,
        DISPID_PreStressStateReportedSubStep = 74,
        DISPID_PreStressStateReportedTime = 75,
        DISPID_InitialConditionsAddCommandEditor = 76,
        DISPID_PreStressContactStatus = 77,
        DISPID_InitialConditionsTransientMechanicalMSUPICEnvironment = 78,
        DISPID_InitialConditionsTransientMechanicalMSUPModalPreStressEnvironment = 79,
        DISPID_InitialConditionsMSUPHarmonicModalPreStressEnvironment = 80,
        DISPID_InitialConditionsMechanicalHarmonicPreStressICEnvironment = 81,
        DISPID_PreStressNewtonRaphsonOption = 82,
        DISPID_InitialConditionsPressureInitialisation = 83,
        DISPID_InitialConditionsMechanicalPSDModalPreStressEnvironment = 84,
        DISPID_InitialConditionsMechanicalRSModalPreStressEnvironment = 85,
        /// <summary>
        /// The drop test members and ReferenceTemperature resume at 95 and close the enum at 99,
        /// leaving 86 to 94 unassigned.
        /// </summary>
        DISPID_InitialConditionsMechanicalDropHeight = 95,
        DISPID_InitialConditionsMechanicalImpactVelocity = 96,
        DISPID_InitialConditionsMechanicalDropDirection = 97,
        DISPID_InitialConditionsMechanicalDropTestDefineBy = 98,
        DISPID_InitialConditionsReferenceTemperature = 99,
    }
}
