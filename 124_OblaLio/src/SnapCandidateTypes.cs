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
        All = WithAxisAndPlanes
    };
}
