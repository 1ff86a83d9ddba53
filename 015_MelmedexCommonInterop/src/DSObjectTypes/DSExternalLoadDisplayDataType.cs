/*
 * Data kinds for displaying external loads; Undefined is 0.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadDisplayDataType
    {
        kDisplayTypeUndefined = 0,
        /// <summary>
        /// Pinned at 6, so 1 to 5 are unassigned and the later members count on from here:
        /// Temperature is 7, Stress 14, MetalFraction 20.
        /// </summary>
        kDisplayTypeConvectionCoefficient = 6,
        kDisplayTypeTemperature,
        kDisplayTypeDisplacement,
        kDisplayTypeRotation,
        kDisplayTypeRotationPrincipals,
        kDisplayTypeForce,
        kDisplayTypePressure,
        kDisplayTypeVelocity,
        kDisplayTypeStress,
        kDisplayTypeStrain,
        kDisplayTypeHeatFlux,
        kDisplayTypeHeatGeneration,
        kDisplayTypeThickness,
        kDisplayTypeForceDensity,
        kDisplayTypeMetalFraction

    }
}
