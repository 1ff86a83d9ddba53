namespace OblaLio.PersistenceMapInterfaces
{
    /// <summary>
    /// An entity's id in a persistence map: its value and the version index it was made in.
    /// </summary>
    public interface IMonikerHolder
    {
        int Value { get; }

        int VersionIndex { get; }

        bool Equals(IMonikerHolder otherObj);
    }
}
