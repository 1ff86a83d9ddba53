namespace OblaLio.Api.V22
{
    /// <summary>
    /// How a part's bodies share their topology, as V23's.
    /// </summary>
    public enum ShareTopologyType
    {
        None = 0,
        Share = 1,
        Merge = 2,
        Groups = 3
    }
}
