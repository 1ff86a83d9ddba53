namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for repairing a body after its geometry changed. All options are on unless a
    /// caller turns them off.
    /// </summary>
    public class RepairOptions
    {
        /// <summary>
        /// Whether faces that share no topology are checked against each other for intersections.
        /// </summary>
        public bool CheckRemoteFaceFaceIntersections { get; set; } = true;

        /// <summary>
        /// Whether self-intersections found in the body are repaired.
        /// </summary>
        public bool RepairSelfIntersections { get; set; } = true;

        /// <summary>
        /// Whether the faces next to the repaired ones may be changed too.
        /// </summary>
        public bool ModifyAdjacentFaces { get; set; } = true;

        /// <summary>
        /// Whether repaired faces may be merged with the faces next to them.
        /// </summary>
        public bool MergeWithAdjacentFaces { get; set; } = true;
    }
}
