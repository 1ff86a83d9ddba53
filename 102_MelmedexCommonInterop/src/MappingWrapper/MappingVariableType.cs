namespace Melmedex.Common.Interop.MappingWrapper
{
	/// <summary>
	/// Ordinals are shared with native code, so append new variable types only at the end.
	/// </summary>
	public enum MappingVariableType
	{
    /// <summary>
    /// Zero is the unknown type and is never a real transfer quantity.
    /// </summary>
    MappingTransferUnknown,

    /// <summary>
    /// Thermal temperature
    /// </summary>
    MappingTransferTemperature,

    /// <summary>
    /// Convection coefficient
    /// </summary>
    MappingTransferConvectionCoefficient,

    /// <summary>
    /// Heat Generation rate
    /// </summary>
    MappingTransferHeatGeneration,

    /// <summary>
    /// Heat Flux density
    /// </summary>
    MappingTransferHeatFlux,

    /// <summary>
    /// Force density
    /// </summary>
    MappingTransferForceDensity,

    /// <summary>
    /// Pressure
    /// </summary>
    MappingTransferPressure,

    /// <summary>
    /// Displacements
    /// </summary>
    MappingTransferDisplacements,

    /// <summary>
    /// Thickness
    /// </summary>
    MappingTransferThickness,

    /// <summary>
    /// Heat rate
    /// </summary>
    MappingTransferHeatRate,

    /// <summary>
    /// Force
    /// </summary>
    MappingTransferForce,

    /// <summary>
    /// Velocity
    /// </summary>
    MappingTransferVelocity,

    /// <summary>
    /// Rotation
    /// </summary>
    MappingTransferRotation,

    /// <summary>
    /// Displacements + Rotation
    /// </summary>
    MappingTransferDisplacementAndRotation,

    /// <summary>
    /// Stress
    /// </summary>
    MappingTransferStress,

    /// <summary>
    /// Strain
    /// </summary>
    MappingTransferStrain,

    /// <summary>
    /// Metal Fraction
    /// </summary>
    MappingTransferMetalFraction
	}
}
