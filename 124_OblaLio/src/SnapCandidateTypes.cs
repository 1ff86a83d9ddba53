namespace OblaLio
{
    /// <summary>
    /// ParallelPlanes is the zero default.
    /// </summary>
    public enum SnapCandidateTypes
    {
        ParallelPlanes,
        AllPlanes,
        WithAxis,
        WithAxisAndPlanes,
        /// <summary>Every candidate: WithAxisAndPlanes rejects none (082 SnapHelper).</summary>
        All = WithAxisAndPlanes,
        // A handle's snap kinds (144 Tool), combined with |: planar faces are the all-planes pick (1), the
        // other candidates the with-axis pick (2), so both together give WithAxisAndPlanes (3).
        PlanarFaces = AllPlanes,
        Vertices = WithAxis,
        // The move tool's spelling: datum candidates are the axes and the planes.
        Datum = WithAxisAndPlanes
    };
}
