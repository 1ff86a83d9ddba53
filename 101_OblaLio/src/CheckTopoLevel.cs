namespace OblaLio
{
    /// <summary>
    /// The topology level at which a <see cref="CheckMessage"/> issue was found: one face, or some
    /// set of topologies.
    /// </summary>
    public enum CheckTopoLevel
    {
        Face,
        Some,
    }
}
