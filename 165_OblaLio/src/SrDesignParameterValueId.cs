using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    /// <summary>
    /// Names which value of a special-results object is read or written as a design parameter;
    /// members have implicit values, so order matters wherever a value is stored as a number.
    /// </summary>
    public enum SrDesignParameterValueId
    {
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
        /// <summary>
        /// TopoOpt entries line up with the topology optimization settings such as TargetVolume and
        /// PullDirection.
        /// </summary>
        TopoOptTargetVolume,
        TopoOptPercentReduction,
        TopoOptMaximumThickness,
        TopoOptPullDirection,
        TopoOptSolutionComplianceIncrease,
        TopoOptSolutionTargetFrequency,
        TopoOptInflation,
        TopoOptIterations,
        Fidelity
    }
}
