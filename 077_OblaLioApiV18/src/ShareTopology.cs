namespace OblaLio.Api.V18
{
    /// <summary>
    /// How the bodies of a part share their topology (as V13's ShareTopology; the values are those
    /// of the program's ShareTopologyType).
    /// </summary>
    public enum ShareTopology
    {
        None = 0,
        Share = 1,
        Merge = 2
    }
}
