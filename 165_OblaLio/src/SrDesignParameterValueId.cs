/*
 * Assigns integer identifiers to design parameter values: a base value and its X, Y and Z parts,
 * then velocity, convection, radiation, topology optimization, fidelity, flow, heat and bearing
 * values. The later block gives extra names that reuse earlier numbers, so every spelling of one
 * value converts to the same integer and the same stored number.
 */
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public enum SrDesignParameterValueId
    {
        /// <summary>
        /// Numbering starts at zero and goes up by one: Value is 0, X 1, Y 2, Z 3, and Fidelity is
        /// 20.
        /// </summary>
        Value,
        X,
        Y,
        Z,
        RotationalVelocityOriginX,
        RotationalVelocityOriginY,
        RotationalVelocityOriginZ,
        Velocity,
        FilmCoefficient,
        AmbientTemp,
        Emissivity,
        FarfieldTemp,
        TopoOptTargetVolume,
        TopoOptPercentReduction,
        TopoOptMaximumThickness,
        TopoOptPullDirection,
        TopoOptSolutionComplianceIncrease,
        TopoOptSolutionTargetFrequency,
        TopoOptInflation,
        TopoOptIterations,
        Fidelity,

        // Values the design parameter forms and data read, after the members above so that
        // stored numbers keep their meaning.
        FlowX,
        /// <summary>
        /// Counting on from Fidelity at 20, FlowX is 21 and FlowMassFlowRate 22, up to
        /// BearingOriginZ at 34. Putting a new member anywhere above this point would shift every
        /// number below it.
        /// </summary>
        FlowMassFlowRate,
        RadiantHeatFlux,
        HeatGeneration,
        TimeSteps,
        ExclusionThickness,
        BeadingIntensity,
        BearingForceMagnitude,
        BearingForceX,
        BearingForceY,
        BearingForceZ,
        BearingOriginX,
        BearingOriginY,
        BearingOriginZ,

        // Other spellings of the members above.
        Default = Value,
        /// <summary>
        /// An alias has no number of its own, so VectorBcMagnitude, Default and Value are all 0.
        /// Casting 0 back gives one value that all three names compare equal to.
        /// </summary>
        VectorBcMagnitude = Value,
        VectorBcX = X,
        VectorBcY = Y,
        VectorBcZ = Z,
        /// <summary>
        /// Several aliases can share a target. For example, FullConvectionCoefficient and
        /// HeatTransferCoefficient both equal FilmCoefficient (8).
        /// </summary>
        SwirlInletVelocity = Velocity,
        FullConvectionCoefficient = FilmCoefficient,
        HeatTransferCoefficient = FilmCoefficient,
        FullConvectionTemperature = AmbientTemp,
        AmbientTemperature = AmbientTemp,
        FarfieldEmissivity = Emissivity,
        RadiationEmissivity = Emissivity,
        FarfieldTemperature = FarfieldTemp,
        RadiationSinkTemperature = FarfieldTemp,
        TopoOptTargetVolumeValue = TopoOptTargetVolume,
        TopoOptVolumeReduction = TopoOptPercentReduction,
        TopoOptVolumeReductionValue = TopoOptPercentReduction,
        TopoOptMaximumThicknessValue = TopoOptMaximumThickness,
        PullDirection = TopoOptPullDirection,
        TopoOptPercentCompliance = TopoOptSolutionComplianceIncrease,
        TopoOptComplianceIncreaseValue = TopoOptSolutionComplianceIncrease,
        TopoOptTargetFrequency = TopoOptSolutionTargetFrequency,
        TopoOptTargetFrequencyValue = TopoOptSolutionTargetFrequency,
        TopoOptBcInflation = TopoOptInflation,
        TopoOptBcInflationSizeValue = TopoOptInflation,
        TopoOptMaxIteration = TopoOptIterations,
        TopoOptMaxIterationValue = TopoOptIterations,
        SolverFidelity = Fidelity,
        SolverOptionFidelity = Fidelity
    }
}
