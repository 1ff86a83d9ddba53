using UnitsNet;

namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a target volume constraint
    /// </summary>
    public class TargetVolume : GeometryConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetVolume"/> class
        /// </summary>
        /// <param name="volume">The target volume, must be positive.</param>
        public TargetVolume(Volume volume)
        {
            // Volume carries its own unit, so the target is independent of the units used by the
            // caller. The documented rule is a positive value.
            Volume = volume;
        }

        /// <summary>
        /// Gets the target volume of the design
        /// </summary>
        public Volume Volume { get; private set; }
    }
}
