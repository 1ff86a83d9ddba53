namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a volume reduction constraint
    /// </summary>
    public class PercentVolumeReduction : GeometryConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PercentVolumeReduction"/> class
        /// </summary>
        /// <param name="percentReduction">The percent volume reduction, must be between 0 and 1</param>
        public PercentVolumeReduction(double percentReduction)
        {
            // The value is a fraction of the volume, so 0.3 means removing 30%, leaving 70% of the
            // volume.
            PercentReduction = percentReduction;
        }

        /// <summary>
        /// Gets the percent volume reduction
        /// </summary>
        public double PercentReduction { get; private set; }
    }
}
