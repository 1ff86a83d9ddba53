namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Splits a gap into a part along the projection direction and a part across it; both values
    /// are stored exactly as passed.
    /// </summary>
    public class ProjectedGap
    {
        /// <summary>
        /// The distance in the direction of the projection result.
        /// </summary>
        public readonly double ParallelDistance;

        /// <summary>
        /// The distance in the direction perpendicular to the projection result.
        /// </summary>
        public readonly double PerpendicularDistance;

        /// <summary>
        /// Creates an instance of <see cref="ProjectedGap"/>
        /// </summary>
        /// <param name="parallelDistance">The parallelDistance in the direction of the projection</param>
        /// <param name="perpendicularDistance">The perpendicularDistance perpendicular to the projection</param>
        internal ProjectedGap(double parallelDistance, double perpendicularDistance)
        {
            this.ParallelDistance = parallelDistance;
            this.PerpendicularDistance = perpendicularDistance;
        }
    }
}
