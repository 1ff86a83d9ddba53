namespace Apollo.Engine.TopologyOptimization.Constraints.Solution
{
    /// <summary>
    /// Defines a compliance increase constraint
    /// </summary>
    public class PercentComplianceIncrease : SolutionConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PercentComplianceIncrease"/> class
        /// </summary>
        /// <param name="percentIncrease">The percent compliance to allow a design to increase
        /// from its maximum stiffness design, must be between 0 and 1</param>
        public PercentComplianceIncrease(double percentIncrease)
        {
            // The documented range is 0 to 1, so 0.2 means a 20% increase, not 20. This
            // constructor keeps whatever value it is given.
            PercentIncrease = percentIncrease;
        }

        /// <summary>
        /// Gets the percent compliance increase
        /// </summary>
        public double PercentIncrease { get; private set; }
    }
}
