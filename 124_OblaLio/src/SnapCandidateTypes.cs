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
        WithAxisAndPlanes
    };
}
