namespace OblaLio.Commands
{
    /// <summary>
    /// Value type: copies are independent, and default(IntersectOptions) leaves both flags false
    /// with IntersectTargetOnly.
    /// </summary>
    public struct IntersectOptions
    {
        public enum IntersectOperationType
        {
            IntersectTargetOnly,
            IntersectBothWays,
            SubtractFromTarget,
            // The script generators' spellings of the operation that makes all regions (target and
            // tools both split): V23 SplitBodies, V17 CREATE_REGIONS.
            SplitBodies = IntersectBothWays,
            CREATE_REGIONS = IntersectBothWays
        }
        public IntersectOperationType Operation;
        public bool TwoWaySurfaceIntersection;
        public bool KeepToolBodies;
        public bool extendIntersections;
        /// <summary>
        /// A C# struct constructor must assign every field, so Operation and extendIntersections
        /// get fixed defaults here instead of parameters.
        /// </summary>
        public IntersectOptions(bool keepToolBodies, bool twoWaySurfaceIntersection)
        {
            Operation = IntersectOperationType.IntersectTargetOnly;
            KeepToolBodies = keepToolBodies;
            TwoWaySurfaceIntersection = twoWaySurfaceIntersection;
            extendIntersections = false;
        }
    }
}
