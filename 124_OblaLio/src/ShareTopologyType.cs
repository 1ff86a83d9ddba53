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
        Default = None,
        // The share prep tool's spellings: Shared is Share; a component whose bodies keep shared internal
        // faces is a type of its own, after Mixed.
        Shared = Share,
        InternalFaces = 5,
        SharedNo = None
    }
}
