namespace OblaLio
{
    /// <summary>
    /// None is the zero default.
    /// </summary>
    public enum ShareTopologyType
    {
        None,
        Share,
        Merge,
        Groups,
        Mixed,
        // Spellings of an ordinary component that shares no topology.
        Normal = None,
        SharedNo = None,
        Default = None
    }
}
