using UnitsNet;

namespace Apollo.Engine.TopologyOptimization.Constraints.Solution
{
    /// <summary>
    /// Defines a frequency constraint
    /// </summary>
    public class TargetFrequency : SolutionConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TargetFrequency"/> class
        /// </summary>
        /// <param name="frequency">The target frequency. The final design must have only its first
        /// frequency greater than this specified frequency.</param>
        public TargetFrequency(Frequency frequency)
        {
            // Frequency is a UnitsNet value type, so it cannot be null and keeps its own unit; 50
            // Hz and 0.05 kHz describe the same target.
            Frequency = frequency;
        }

        /// <summary>
        /// Gets the target frequency
        /// </summary>
        public Frequency Frequency { get; private set; }
    }
}
