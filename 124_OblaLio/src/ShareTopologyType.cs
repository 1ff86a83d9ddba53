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
        Mixed
    }
}
